/*
 * Binds the injected view model and builds several item templates and three content sections in
 * code rather than markup. When the view model reports a newly added inventory product, it scrolls
 * the list to that row. When the page is shown as an overlay, it passes the overlay's query on to
 * the view model's loader. A checked report-kind radio button becomes a command call.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    public WellEditPage(WellEditViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;

        // Tab tiles, inventory and package rows and three sections are built in code.
        BindableLayout.SetItemTemplate(TabStrip, new DataTemplate(CreateTabStripItem));
        InventoryProductsView.ItemTemplate = new DataTemplate(CreateInventoryProductRow);
        BindableLayout.SetItemTemplate(PackageRows, new DataTemplate(CreatePackageRow));
        MudCompanyHost.Content = BuildMudCompanySection();
        LogoHost.Content = BuildLogoSection();
        FooterHost.Content = BuildFooter();

        vm.InventoryProductAdded += ScrollToInventoryProduct;
    }

    private void ScrollToInventoryProduct(InventoryProductRow row)
    {
        // Dispatch queues the scroll to run later on the UI thread, so the list can take in the
        // new row before ScrollTo looks for it.
        Dispatcher.Dispatch(() =>
        {
            InventoryProductsView.ScrollTo(row,
                position: ScrollToPosition.MakeVisible,
                animate: true);
        });
    }

    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // If the binding context is not this view model, nothing is loaded and an already
        // completed task is returned.
        if (BindingContext is not WellEditViewModel vm)
            return Task.CompletedTask;

        return vm.LoadFromOverlayAsync(query);
    }

    private void OnReportKindChecked(object sender, CheckedChangedEventArgs e)
    {
        // CheckedChanged fires on uncheck too, so only the newly checked button is acted on.
        if (!e.Value) return;
        if (sender is not RadioButton rb) return;
        if (rb.Content is not string content) return;
        if (BindingContext is not WellEditViewModel vm) return;

        // Matched by label prefix, so radio text must start with CALVORIX or DMR; other labels change
        // nothing.
        if (content.StartsWith("CALVORIX", StringComparison.OrdinalIgnoreCase))
            vm.SetReportKindCommand.Execute("CALVORIX");
        else if (content.StartsWith("DMR", StringComparison.OrdinalIgnoreCase))
            vm.SetReportKindCommand.Execute("DMR");
    }
}
