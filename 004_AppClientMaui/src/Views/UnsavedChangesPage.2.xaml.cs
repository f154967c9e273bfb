/*
 * Hosts an unsaved-changes prompt whose Save, Discard and Cancel buttons run commands on the
 * injected view model, which is initialized each time the page is shown as an overlay.
 */
using App.Client.Maui.ViewModels;
using App.Client.Maui.Services;

namespace App.Client.Maui.Views;

public partial class UnsavedChangesPage :
    ContentPage,
    IOverlayContentPage
{
    private readonly UnsavedChangesViewModel _vm;

    public UnsavedChangesPage(
        UnsavedChangesViewModel vm)
    {
        _vm = vm;

        // This must run before the button assignments below, because it creates BtnSave,
        // BtnDiscard and BtnCancel.
        InitializeComponent();

        BindingContext = vm;

        BtnSave.Command =
            vm.SaveCommand;

        BtnDiscard.Command =
            vm.DiscardCommand;

        BtnCancel.Command =
            vm.CancelCommand;
    }

    public Task OnOverlayShownAsync(
    IDictionary<string, object?>? query = null)
    {
        // The query argument is ignored here.
        _vm.Initialize();
        return Task.CompletedTask;
    }

    private void OnSaveClicked(object sender, EventArgs e)
    {
        _vm.SaveCommand.ExecuteAsync(null);
    }

    private void OnDiscardClicked(object sender, EventArgs e)
    {
        _vm.DiscardCommand.ExecuteAsync(null);
    }

    private void OnCancelClicked(object sender, EventArgs e)
    {
        _vm.CancelCommand.ExecuteAsync(null);
    }
}
