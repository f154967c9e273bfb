/*
 * Shows handover notes as overlay content: the injected view model becomes the binding context,
 * and its initialize command runs each time the overlay is shown.
 */
#nullable enable
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class HandoverNotesPage : ContentPage, IOverlayContentPage
{
    public HandoverNotesPage(HandoverNotesViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object?>? query = null)
    {
        // The query is ignored, and a binding context of any other type makes showing the overlay
        // do nothing.
        if (BindingContext is HandoverNotesViewModel vm)
            await vm.InitializeCommand.ExecuteAsync(null);
    }
}
