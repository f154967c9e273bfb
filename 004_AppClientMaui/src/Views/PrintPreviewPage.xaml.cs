/*
 * Shows a print preview: when the page is shown as an overlay, it refreshes its view model and
 * loads the resulting HTML into a web view. Both buttons then run window.print() in that web view
 * and report the result through the view model's status text.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class PrintPreviewPage : ContentPage, IOverlayContentPage
{
    public PrintPreviewPage(PrintPreviewViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is not PrintPreviewViewModel vm)
            return;

        await vm.RefreshAsync();
        // Blank HTML leaves the earlier web view source in place.
        if (!string.IsNullOrWhiteSpace(vm.PreviewHtml))
            CalvorixPreviewWeb.Source = new HtmlWebViewSource { Html = vm.PreviewHtml };
    }

    private async void OnPrintClicked(object sender, EventArgs e) =>
        await OpenPrintDialogAsync("Choose a printer or select Save as PDF in the print dialog.");

    private async void OnExportPdfClicked(object sender, EventArgs e) =>
        await OpenPrintDialogAsync("Choose Save as PDF in the print dialog to save the CALVORIX worksheet.");

    private async Task OpenPrintDialogAsync(string successStatus)
    {
        // Buttons do nothing until OnOverlayShownAsync has loaded HTML.
        if (CalvorixPreviewWeb.Source is not HtmlWebViewSource ||
            BindingContext is not PrintPreviewViewModel vm)
            return;

        try
        {
            await CalvorixPreviewWeb.EvaluateJavaScriptAsync("window.print()");
            vm.StatusText = successStatus;
        }
        catch (Exception ex)
        {
            // Script failures become status text, so they never escape the async void handlers.
            vm.StatusText = $"Print preview could not open the print dialog: {ex.Message}";
        }
    }
}
