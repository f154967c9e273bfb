/*
 * Shows a MAUI page bound to the injected view model, and runs that view model's initialize
 * command each time the page is shown as an overlay.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using App.Client.Maui.ViewModels;
using App.Client.Maui.Services;
using VeldaNex.Data;

namespace App.Client.Maui.Views;

public partial class MudAiHubPage : ContentPage, IOverlayContentPage {
    public MudAiHubPage(MudAiHubViewModel vm) {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <summary>
    /// The query is not used; if the binding context has been replaced by another type, nothing is
    /// initialized.
    /// </summary>
    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null) {
        if (BindingContext is MudAiHubViewModel vm)
            await vm.InitializeCommand.ExecuteAsync(null);
    }
}
