/*
 * Binds the page to its view model and initializes the model both when shown as an overlay and on
 * appearing, showing failures on appearing as an alert.
 */
using System;
using System.Threading.Tasks;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class FluidDatabasePage : ContentPage, IOverlayContentPage
{
    public FluidDatabasePage(FluidDatabaseViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(
        System.Collections.Generic.IDictionary<string, object?>? query = null)
    {
        if (BindingContext is FluidDatabaseViewModel vm)
            await vm.InitializeAsync();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // As async void, this handler has no caller to receive exceptions, so they are caught and
        // shown here.
        try { await OnOverlayShownAsync(); }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert(UI.Text.FluidDb.Error, ex.Message, UI.Text.Common.Ok);
        }
    }
}
