/*
 * Page code-behind that binds a WellEditViewModel, scrolls to and focuses each inventory product
 * row the view model reports as added, forwards overlay-shown queries to the view model's loader,
 * and turns report-kind radio selections into command calls.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    public WellEditPage(WellEditViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
        vm.InventoryProductAdded += row =>
        {
            // Queued through the dispatcher so scrolling and focusing run on the UI thread.
            Dispatcher.Dispatch(() =>
            {
                // A failing scroll is swallowed so the row's field still gets focus.
                try
                {
                    productList.ScrollTo(row, position: ScrollToPosition.End, animate: true);
                }
                catch
                {
                }

                if (row.XlsDataFrom != null)
                {
                    row.XlsDataFrom.Focus();
                }
            });
        };
    }

    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // Without a WellEditViewModel context a completed task is returned, so callers never await
        // null.
        return (BindingContext as WellEditViewModel)?.LoadFromOverlayAsync(query) ?? Task.CompletedTask;
    }

    /// <summary>
    /// 报表类型 RadioButton 选中事件。RadioButton 不暴露 Command，
    /// 该事件把"用户选中某一项"映射到 SetReportKindCommand。
    /// </summary>
    private void OnReportKindChecked(object? sender, CheckedChangedEventArgs e)
    {
        // Unchecking a button also raises this event; only the newly checked one is handled.
        if (!e.Value)
        {
            return;
        }

        if (sender is not RadioButton rb
            || rb.Content is not string kind
            || BindingContext is not WellEditViewModel vm)
        {
            return;
        }

        // Labels are matched by case-insensitive prefix, and the command gets the table string
        // rather than the full label; labels matching neither prefix are ignored.
        if (kind.StartsWith(global::Resources.StringTable.Bgw(), StringComparison.OrdinalIgnoreCase))
        {
            vm.SetReportKindCommand.Execute(global::Resources.StringTable.Bgw());
        }
        else if (kind.StartsWith(global::Resources.StringTable.BgX(), StringComparison.OrdinalIgnoreCase))
        {
            vm.SetReportKindCommand.Execute(global::Resources.StringTable.BgX());
        }
    }
}
