/*
 * Page that binds the view model it is given and runs that view model's initialize command each
 * time the overlay host shows it; the query argument is not used.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class MudAiHubPage : ContentPage, IOverlayContentPage
{
    public MudAiHubPage(MudAiHubViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is MudAiHubViewModel vm)
            await vm.InitializeCommand.ExecuteAsync(null);
    }
}
