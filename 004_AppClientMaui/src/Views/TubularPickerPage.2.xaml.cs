/*
 * Binds the injected picker view model and initializes it whenever the overlay-shown hook runs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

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
        // The query is ignored, and initialization runs only while the binding context is still a
        // picker view model.
        if (BindingContext is TubularPickerViewModel vm)
        {
            await vm.InitializeAsync();
        }
    }
}
