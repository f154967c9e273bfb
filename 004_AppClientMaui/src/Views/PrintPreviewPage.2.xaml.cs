/*
 * Print preview page: each time the overlay appears, it refreshes the view model and then loads
 * the view model's preview URL into the web view.
 */
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class PrintPreviewPage : ContentPage, Services.IOverlayContentPage
{
    public PrintPreviewPage(PrintPreviewViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is PrintPreviewViewModel vm)
        {
            await vm.RefreshAsync();

            // A null or blank URL leaves the web view showing whatever source it had before.
            if (!string.IsNullOrWhiteSpace(vm.PreviewUrl))
            {
                CalvorixPreviewWeb.Source = vm.PreviewUrl!;
            }
        }
    }
}
