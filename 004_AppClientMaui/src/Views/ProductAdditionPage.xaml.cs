/*
 * Shows a ProductAdditionViewModel and calls its Initialize each time the page is shown as an
 * overlay or appears normally.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class ProductAdditionPage : ContentPage, IOverlayContentPage
{
    public ProductAdditionPage(ProductAdditionViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public Task OnOverlayShownAsync(IDictionary<string, object?>? query = null)
    {
        // If the binding context is no longer this view model, initialization is skipped.
        if (BindingContext is ProductAdditionViewModel vm)
            vm.Initialize();
        return Task.CompletedTask;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The task is already complete when returned, so discarding it loses nothing.
        _ = OnOverlayShownAsync();
    }
}
