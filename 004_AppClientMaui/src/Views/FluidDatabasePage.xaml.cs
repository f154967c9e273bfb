using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

/// <summary>
/// Beheerpagina voor de vloeistofdatabase: een grid met een rij per recept.
/// Kan ook als overlay getoond worden.
/// </summary>
public partial class FluidDatabasePage : ContentPage, IOverlayContentPage
{
    public FluidDatabasePage(FluidDatabaseViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <summary>
    /// Both overlay display and normal appearance load the view model through this method.
    /// </summary>
    public async Task OnOverlayShownAsync(IDictionary<string, object?>? query = null)
    {
        if (BindingContext is FluidDatabaseViewModel vm)
            await vm.InitializeAsync();
    }

    /// <summary>
    /// Async void cannot pass exceptions to a caller, so load failures are caught here and shown as
    /// an alert.
    /// </summary>
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            await OnOverlayShownAsync();
        }
        catch (Exception ex)
        {
            await ShellUi.AlertAsync("Fluid database", ex.Message, "OK");
        }
    }
}
