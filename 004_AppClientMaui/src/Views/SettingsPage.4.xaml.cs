/*
 * Code-behind for a settings page shown as a modal overlay. On load it takes the SettingsViewModel
 * from the binding context, loads the local cloud sync pairing state, and then asks the tour
 * service to start a tour for the page. Close-button and backdrop taps both go through CloseAsync,
 * which stops the sync timer when cloud sync is on, pops the modal, and clears the shared
 * IsSettingsOpen flag.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
    private readonly AppTourService _appTourService;
    private readonly UiStateService _uiState;
    /// <summary>
    /// Set only in the Loaded handler; it stays null if the binding context is not a
    /// SettingsViewModel, and CloseAsync then skips stopping the timer.
    /// </summary>
    private SettingsViewModel? _vm;

    public SettingsPage(AppTourService appTourService, UiStateService uiState)
    {
        InitializeComponent();
        _appTourService = appTourService;
        _uiState = uiState;

        Loaded += async (_, _) =>
        {
            if (BindingContext is SettingsViewModel vm)
            {
                _vm = vm;
                await vm.LoadCloudSyncPairingLocalStateAsync();
            }

            // Runs even without a view-model, and only after pairing state has finished loading.
            _appTourService.TryStartForPage(this);
        };
    }

    public async Task CloseAsync()
    {
        // Ferma eventuale timer di sync prima di chiudere
        if (_vm?.EnableCloudSync == true)
            _vm.StopCloudSyncTimerCommand.Execute(null);

        await Navigation.PopModalAsync();
        // Cleared only after the pop completes; if PopModalAsync throws, the flag stays true.
        _uiState.IsSettingsOpen = false;
    }

    /// <summary>
    /// async void because event handlers return void; exceptions from CloseAsync reach no caller.
    /// </summary>
    private async void OnCloseTapped(object? sender, EventArgs e)
    {
        await CloseAsync();
    }

    private async void OnBackdropTapped(object? sender, TappedEventArgs e)
    {
        await CloseAsync();
    }

    private void OnLightThemeTapped(object? sender, TappedEventArgs e)
    {
        // Any other binding context makes ctx null, so the tap does nothing.
        var ctx = BindingContext as SettingsViewModel;
        if (ctx?.SetLightCommand.CanExecute(null) == true)
            ctx.SetLightCommand.Execute(null);
    }

    private void OnDarkThemeTapped(object? sender, TappedEventArgs e)
    {
        var ctx = BindingContext as SettingsViewModel;
        if (ctx?.SetDarkCommand.CanExecute(null) == true)
            ctx.SetDarkCommand.Execute(null);
    }

    private void OnSystemThemeTapped(object? sender, TappedEventArgs e)
    {
        var ctx = BindingContext as SettingsViewModel;
        if (ctx?.SetSystemCommand.CanExecute(null) == true)
            ctx.SetSystemCommand.Execute(null);
    }

    /// <summary>
    /// Chiude il QR Code.
    /// </summary>
    private void OnMobileCloseQr(object? sender, EventArgs e)
    {
        if (BindingContext is SettingsViewModel vm)
            vm.CloseQrCommand.Execute(null);
    }

    private void OnCloseCloudNoSyncPopup(object? sender, EventArgs e)
    {
        if (BindingContext is SettingsViewModel vm)
            vm.CloudNoSyncPopupVisible = false;
    }

}
