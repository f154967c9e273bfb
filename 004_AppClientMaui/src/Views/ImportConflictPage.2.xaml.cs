/*
 * Shows an import-conflict view bound to the view model passed to its constructor, and
 * reinitializes that view model each time the page appears as an overlay.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class ImportConflictPage : ContentPage, IOverlayContentPage
{
    public ImportConflictPage(ImportConflictViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // The query is ignored, and Initialize runs only if the binding context is still an
        // ImportConflictViewModel.
        if (BindingContext is ImportConflictViewModel vm)
            vm.Initialize();
        return Task.CompletedTask;
    }
}
