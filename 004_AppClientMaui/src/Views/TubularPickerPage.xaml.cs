/*
 * Hosts a picker page bound to its constructor-supplied view model, and loads that view model's
 * data whenever the page is shown as an overlay.
 */
using App.Client.Maui.ViewModels;
using App.Client.Maui.Services;

namespace App.Client.Maui.Views;

public partial class TubularPickerPage : ContentPage, IOverlayContentPage
{
    public TubularPickerPage(TubularPickerViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // If the binding context is no longer this view model type, showing the overlay loads
        // nothing.
        if (BindingContext is TubularPickerViewModel vm)
        {
            await vm.InitializeAsync();
        }
    }
}
