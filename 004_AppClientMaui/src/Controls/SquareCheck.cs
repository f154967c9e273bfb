/*
 * A tap only flips IsChecked, and the property's change callback then runs Refresh. Taps and bound
 * changes therefore restyle the box the same way. The accent color is looked up on every Refresh
 * instead of being cached.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Controls;

/// Checkbox: 22pt rounded square, accent fill with a
/// white tick when checked, gray outline when unchecked. Tap toggles.
public sealed class SquareCheck : Border
{
    public static readonly BindableProperty IsCheckedProperty =
        BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SquareCheck), false,
            BindingMode.TwoWay,
            propertyChanged: static (b, _, _) => ((SquareCheck)b).Refresh());

    public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

    private readonly Label _tick;

    public SquareCheck()
    {
        // InputTransparent lets taps on the tick reach the border's gesture recognizer.
        _tick = new Label
        {
            Text = "✓",
            FontSize = 14,
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.White,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            InputTransparent = true,
        };
        // Width, height and both minimums are all pinned at 22, so layouts cannot shrink the box.
        WidthRequest = 22;
        HeightRequest = 22;
        MinimumWidthRequest = 22;
        MinimumHeightRequest = 22;
        Padding = 0;
        HorizontalOptions = LayoutOptions.Center;
        VerticalOptions = LayoutOptions.Center;
        StrokeThickness = 1.5;
        StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(3) };
        Content = _tick;

        var tap = new TapGestureRecognizer();
        tap.Tapped += OnTapped;
        GestureRecognizers.Add(tap);
        SemanticProperties.SetDescription(this, null);

        // Refresh runs once here because the change callback does not fire for the default value
        // false.
        Refresh();
    }

    private void Refresh()
    {
        // Uses the MudAccent resource when it exists and is a Color. Otherwise, including when
        // there is no Application, DodgerBlue is used.
        var accent = Application.Current?.Resources.TryGetValue("MudAccent", out var v) == true && v is Color c
            ? c : Colors.DodgerBlue;

        _tick.IsVisible = IsChecked;
        BackgroundColor = IsChecked ? accent : Colors.Transparent;
        Stroke = new SolidColorBrush(IsChecked ? accent : Colors.Gray);
    }

    private void OnTapped(object? sender, TappedEventArgs e)
    {
        IsChecked = !IsChecked;
    }
}
