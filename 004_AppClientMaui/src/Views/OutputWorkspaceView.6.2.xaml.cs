/*
 * Builds a tappable, bordered label in code. Its background and text colors come from one shared
 * multi-value converter, fed by a property of this view and by the item bound to the border. A tap
 * runs a command on this view, with that item as its parameter. Resources are looked up in this
 * view first, then in the application.
 */
using Microsoft.Maui.Controls;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    public OutputWorkspaceView()
    {
        InitializeComponent();
    }

    internal Border CreateMetricBorder()
    {
        var border = new Border();
        border.Style = (Style)FindResource(StringTable.fd());

        // Each color passes the view-level value and the item's own value to the converter, so it
        // updates when either one changes.
        var backgroundBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindResource(StringTable.Gy()),
            ConverterParameter = StringTable.BcA()
        };
        backgroundBinding.Bindings.Add(new Binding(StringTable.Beg(), source: this));
        backgroundBinding.Bindings.Add(new Binding(StringTable.Lk()));
        border.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);

        var tap = new TapGestureRecognizer();
        // The command comes from this view, while the parameter comes from each border's item, so
        // one command serves every border created here.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(StringTable.BeH(), source: this));
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(StringTable.Lk()));
        border.GestureRecognizers.Add(tap);

        var label = new Label();
        label.SetBinding(Label.TextProperty, new Binding(StringTable.aV()));
        label.FontSize = 12d;
        label.HorizontalOptions = LayoutOptions.Center;
        label.VerticalOptions = LayoutOptions.Center;

        // This uses the same converter as the background, with a different parameter to pick the
        // text color.
        var textColorBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindResource(StringTable.Gy()),
            ConverterParameter = StringTable.Bca()
        };
        textColorBinding.Bindings.Add(new Binding(StringTable.Beg(), source: this));
        textColorBinding.Bindings.Add(new Binding(StringTable.Lk()));
        label.SetBinding(Label.TextColorProperty, textColorBinding);

        border.Content = label;
        return border;
    }

    private object FindResource(string key)
    {
        // A key found in this view's resources hides the application entry with the same key.
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        if (Application.Current?.Resources.TryGetValue(key, out value) == true)
        {
            return value;
        }

        // With no match, the casts in CreateMetricBorder receive null rather than a resource.
        return null;
    }
}
