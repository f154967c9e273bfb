/*
 * Code-behind for the recap page: after navigation it hands off to the view model's appearing
 * logic, and it builds row visuals in code. Each row is a bordered label whose background and text
 * colour come from one multi-value converter, fed by a page-level value and the row's own value.
 * Tapping a row runs a page-level command with that row's value. Resources are looked up on the
 * page first, then in application resources.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics.Text;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views;

public partial class RecapPage : ContentPage, IOverlayContentPage
{
    public RecapPage()
    {
        InitializeComponent();
    }

    protected override async void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // Loading runs only when the binding context is a RecapViewModel; any other context skips
        // it.
        if (BindingContext is RecapViewModel vm) await vm.OnAppearingAsync();
    }

    private Border BuildRowContent()
    {
        var border = new Border
        {
            Style = (Style)FindStaticResource(StringTable.fd())
        };

        // Background and text colour use the same converter and the same two inputs, differing
        // only in ConverterParameter.
        var backgroundBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindStaticResource(StringTable.Gy()),
            ConverterParameter = StringTable.BcA()
        };
        // The converter receives values by position, so this page-sourced binding must stay first
        // and the row binding second.
        backgroundBinding.Bindings.Add(new Binding(StringTable.BDz(), source: this));
        backgroundBinding.Bindings.Add(new Binding(StringTable.WG()));
        border.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);

        var tap = new TapGestureRecognizer();
        // The command comes from the page, but its parameter comes from the row's context, so one
        // command serves every row.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(StringTable.BdA(), source: this));
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(StringTable.WG()));
        border.GestureRecognizers.Add(tap);

        var label = new Label
        {
            FontSize = 12d,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        label.SetBinding(Label.TextProperty, new Binding(StringTable.WG()));

        var textColorBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindStaticResource(StringTable.Gy()),
            ConverterParameter = StringTable.Bca()
        };
        textColorBinding.Bindings.Add(new Binding(StringTable.BDz(), source: this));
        textColorBinding.Bindings.Add(new Binding(StringTable.WG()));
        label.SetBinding(Label.TextColorProperty, textColorBinding);

        border.Content = label;
        return border;
    }

    private object FindStaticResource(string key)
    {
        // Page resources override application resources. Null is returned when no dictionary has
        // the key, so the casts above then yield null.
        if (Resources.TryGetValue(key, out var value)) return value;
        return Application.Current != null && Application.Current.Resources.TryGetValue(key, out value) ? value : null;
    }
}
