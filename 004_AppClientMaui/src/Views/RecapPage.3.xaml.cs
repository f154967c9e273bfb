/*
 * Handles two button events on the recap page: one builds three PDF recap reports and hands them
 * to the platform share sheet as a single multi-file request, the other offers a "Mud Charts"
 * choice list whose every entry currently shows a "Coming soon." alert.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using VeldaNex.App.Reports;

namespace App.Client.Maui.Views;

public partial class RecapPage : ContentPage, Services.IOverlayContentPage
{
    private async void OnShareClicked(object? sender, EventArgs e)
    {
        // Each report kind gets its own generator; the result's Bytes and DownloadName are then
        // paired for writing to disk.
        var shell = new VeldaNex.App.Reports.RecapPdfReportGenerator(RecapPdfReportGenerator.ReportKind.Shell).Generate();
        var foot = new VeldaNex.App.Reports.RecapPdfReportGenerator(RecapPdfReportGenerator.ReportKind.Footage).Generate();
        var bol  = new VeldaNex.App.Reports.RecapPdfReportGenerator(RecapPdfReportGenerator.ReportKind.FullBol).Generate();

        var files = new[]
        {
            (Bytes: shell.Bytes, DownloadName: shell.DownloadName),
            (Bytes: foot.Bytes,  DownloadName: foot.DownloadName),
            (Bytes: bol.Bytes,   DownloadName: bol.DownloadName)
        };

        // The returned file paths, not the bytes, are what the share request needs.
        var paths = BillingPdfSharing.WriteSharedReportsSubset(files);
        await Share.Default.RequestAsync(new ShareMultipleFilesRequest
        {
            Title = "Share Recap Reports",
            Files = [.. paths.Select(p => new ShareFile(p))]
        });
    }

    private async void OnMudChartsTapped(object? sender, EventArgs e)
    {
        // Item text is the only link between the action sheet and these commands, so texts must
        // stay unique.
        var menu = new MenuFlyout();
        menu.Add(new MenuFlyoutItem { Text = "Daily Cost (AFE / Actual / (Over/Under) AFE)", Command = new Command(() => Dispatcher.Dispatch(async () => await Models.AppInfo.Current.DisplayAlertAsync("Daily Cost", "Coming soon.", "OK"))) });
        menu.Add(new MenuFlyoutItem { Text = "Mud Additions ($ / Day)",                     Command = new Command(() => Dispatcher.Dispatch(async () => await Models.AppInfo.Current.DisplayAlertAsync("Mud Additions", "Coming soon.", "OK"))) });
        menu.Add(new MenuFlyoutItem { Text = "Mud Losses ($ / Day)",                         Command = new Command(() => Dispatcher.Dispatch(async () => await Models.AppInfo.Current.DisplayAlertAsync("Mud Losses", "Coming soon.", "OK"))) });
        FlyoutBase.SetContextFlyout((Button)sender!, menu);
        var choice = await Shell.Current.DisplayActionSheetAsync("Mud Charts", "Cancel", null, menu.OfType<MenuFlyoutItem>().Select(i => i.Text).ToArray());
        // Cancel or a dismissal yields text matching no item, so FirstOrDefault returns null and
        // nothing runs.
        menu.OfType<MenuFlyoutItem>().FirstOrDefault(i => i.Text == choice)?.Command?.Execute(null);
    }
}
