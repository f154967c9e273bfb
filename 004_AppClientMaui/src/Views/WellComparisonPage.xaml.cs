/*
 * Binds the page to its comparison view model and loads that model's data when the page appears or
 * is shown as an overlay, reporting load failures in an alert.
 */
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class WellComparisonPage : ContentPage, IOverlayContentPage
{
    public WellComparisonPage(WellComparisonViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // The query argument is ignored, and nothing loads if the binding context is not this view
        // model.
        if (BindingContext is WellComparisonViewModel vm)
            await vm.InitializeAsync();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // OnAppearing is async void, so failures are caught here and shown instead of escaping.
        try { await OnOverlayShownAsync(null); }
        catch (Exception ex) { await ShellUi.AlertAsync("Well comparison", ex.Message, "OK"); }
    }
}
