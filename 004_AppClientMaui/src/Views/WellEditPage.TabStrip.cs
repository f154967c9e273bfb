/*
 * Builds the view for one tab in a tab strip: a styled border holding a label whose text, colors
 * and tap command bind to the item's value and to the page's view model. Resources are looked up
 * in the page's own dictionary first, then the application's.
 */
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, global::App.Client.Maui.Services.IOverlayContentPage
{
    private object CreateTabStripItem()
    {
        var border = new Border();
        var tapGestureRecognizer = new TapGestureRecognizer();
        var label = new Label();

        border.Style = (Style)FindTabStripResource("MudTabStripItem");

        // The converter gets the page's selected tab and this item's value, with "background" as
        // parameter; the label's color below repeats this with "foreground".
        var backgroundBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindTabStripResource("TabStripAppearanceConverter"),
            ConverterParameter = "background"
        };
        // Source is the page, so SelectedTab comes from the page's BindingContext, while "." is
        // the tab item itself.
        backgroundBinding.Bindings.Add(new Binding("BindingContext.SelectedTab", source: this));
        backgroundBinding.Bindings.Add(new Binding("."));
        border.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);

        tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectTabCommand", source: this));
        // A tap passes the item's own value to the page's SelectTabCommand.
        tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
        border.GestureRecognizers.Add(tapGestureRecognizer);

        label.SetBinding(Label.TextProperty, new Binding("."));
        label.FontSize = 12d;
        label.HorizontalOptions = LayoutOptions.Center;
        label.VerticalOptions = LayoutOptions.Center;

        var foregroundBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindTabStripResource("TabStripAppearanceConverter"),
            ConverterParameter = "foreground"
        };
        foregroundBinding.Bindings.Add(new Binding("BindingContext.SelectedTab", source: this));
        foregroundBinding.Bindings.Add(new Binding("."));
        label.SetBinding(Label.TextColorProperty, foregroundBinding);

        border.Content = label;
        return border;
    }

    private object FindTabStripResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        // Null when neither dictionary has the key, so the casts above yield null.
        return null;
    }
}
