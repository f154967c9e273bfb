/*
 * Binds the injected view model and runs its InitializeAsync when the page appears or is shown as
 * an overlay; when the page appears, any failure is shown as an alert.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class TubularDatabasePage : ContentPage, IOverlayContentPage
{
    public TubularDatabasePage(TubularDatabaseViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // Does nothing if the binding context is no longer this view model.
        if (BindingContext is TubularDatabaseViewModel vm)
            await vm.InitializeAsync();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // OnAppearing is async void, so errors are caught here rather than left unhandled.
        try
        {
            await OnOverlayShownAsync();
        }
        catch (System.Exception ex)
        {
            await Ui.ShellUi.AlertAsync("Tubular database", ex.Message, "OK");
        }
    }
}
