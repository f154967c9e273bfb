/*
 * A small square check box: tapping it flips IsChecked, and every change of IsChecked, including
 * one that arrives through a binding, repaints it through Paint. When checked, the fill and stroke
 * use the app's "DelHeatAccent" colour and a white tick shows; when unchecked, it is transparent
 * with a gray stroke.
 */
using VeldaNex.Client.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Controls;

public sealed class SquareCheck : Border
{
    /// <summary>
    /// Two-way by default, so a tap that flips IsChecked is written back to the bound source.
    /// </summary>
    public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SquareCheck), false,
        BindingMode.TwoWay,
        propertyChanged: static (bindable, _, _) => ((SquareCheck)bindable).Paint());

    /// <summary>
    /// InputTransparent lets taps on the tick reach the border's own tap recognizer.
    /// </summary>
    private readonly Label mark = new()
    {
        Text = "✓",
        FontSize = 14,
        FontAttributes = FontAttributes.Bold,
        TextColor = Colors.White,
        HorizontalOptions = LayoutOptions.Center,
        VerticalOptions = LayoutOptions.Center,
        HorizontalTextAlignment = TextAlignment.Center,
        VerticalTextAlignment = TextAlignment.Center,
        InputTransparent = true
    };

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }

    public SquareCheck()
    {
        WidthRequest = 22;
        HeightRequest = 22;
        MinimumWidthRequest = 22;
        MinimumHeightRequest = 22;
        Padding = 0;
        HorizontalOptions = LayoutOptions.Center;
        VerticalOptions = LayoutOptions.Center;
        StrokeThickness = 1.5;
        StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(3) };
        Content = mark;

        TapGestureRecognizer tap = new();
        tap.Tapped += OnTapped;
        GestureRecognizers.Add(tap);
        SemanticProperties.SetDescription(this, OperatorConsoleLocalization.Check);

        // The changed callback does not fire for the default false, so the unchecked look is
        // painted here once.
        Paint();
    }

    private void Paint()
    {
        // Read on every paint; with no current application, a missing key or a non-Color value,
        // DodgerBlue is used.
        Color accent = Application.Current?.Resources.TryGetValue("DelHeatAccent", out object? color) == true && color is Color delHeatAccent
            ? delHeatAccent
            : Colors.DodgerBlue;
        mark.IsVisible = IsChecked;
        BackgroundColor = IsChecked ? accent : Colors.Transparent;
        Stroke = new SolidColorBrush(IsChecked ? accent : Colors.Gray);
    }

    private void OnTapped(object? sender, TappedEventArgs e)
    {
        // Setting the property triggers the changed callback, which repaints.
        IsChecked = !IsChecked;
    }
}
