/*
 * Acts as overlay content for a host: the host calls SetViewModel to bind an OutputHubViewModel,
 * which hands it an image picker and seeds its rig name and active-well flag from static app
 * state. The close button raises RequestClose for the host to act on, and pan gestures on the
 * outer container are routed through TouchHelper.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class OutputHubPage : ContentPage, IOverlayContentPage
{
    private OutputHubViewModel? _vm;

    public OutputHubPage()
    {
        InitializeComponent();
    }

    // ── IOverlayContentPage ─────────────────────────────────────────────

    public event EventHandler? RequestClose;

    public Action? RequestRefresh { get; set; }

    public void SetViewModel(OutputHubViewModel vm)
    {
        _vm = vm;
        BindingContext = vm;

        // Wire logo/prepare-by pickers
        var picker = new OverlayImagePickerService(
            imageFilter: null,
            description: "Output Hub Image",
            throwOnCancel: false);
        // The view model gets only the picker's PickImageAsync delegate, so it can open pickers
        // without referencing this page.
        vm.WireImagePickers(picker.PickImageAsync);

        // Populate rig name
        vm.RigName = AppShell.CurrentSettings?.RigName ?? string.Empty;

        // Sync active well from connection bar
        vm.HasActiveWell = MainPage.CurrentViewModel?.IsConnected == true
                           && !string.IsNullOrEmpty(MainPage.CurrentWellName);
    }

    private void OnClose(object? sender, EventArgs e)
    {
        // The page passes itself as sender, so the host can tell which overlay asked to close.
        RequestClose?.Invoke(this, EventArgs.Empty);
    }

    // ── Lifecycle ───────────────────────────────────────────────────────

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    // ── Touch routing for OuterContainer ────────────────────────────────

    private TaskCompletionSource<bool>? _touchCompletionSource;

    private void OnOuterContainerPanUpdated(object? sender, PanUpdatedEventArgs e)
    {
        // The ??= makes WireTouch run only on the first pan update, and later updates reuse that
        // wiring; _panToken goes by ref so WireTouch can assign the field.
        _touchCompletionSource ??= Services.TouchHelper.WireTouch((View)OuterContainer, ref _panToken);
        Services.TouchHelper.OnPanUpdated(e);
    }

    private CancellationTokenSource? _panToken;
}
