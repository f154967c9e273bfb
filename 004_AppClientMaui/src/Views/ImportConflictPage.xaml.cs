/*
 * Shows the import conflict view as an overlay page, with its view model passed in by constructor
 * and initialized each time the overlay appears.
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
        // The query argument is unused, and initialization is skipped if the binding context no
        // longer holds the view model.
        if (BindingContext is ImportConflictViewModel vm)
            vm.Initialize();
        return Task.CompletedTask;
    }
}
