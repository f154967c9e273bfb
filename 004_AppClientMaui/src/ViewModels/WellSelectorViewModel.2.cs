/*
 * Shows the stored wells in a picker overlay and sends the user's choice back through a shared
 * WellPickSession. Rows are sorted by name, carry each well's report count and flag the session's
 * active well. Opening a well completes the session. Creating or importing cancels the session,
 * closes the overlay and then runs the session's follow-up callback. Deleting removes the well and
 * its reports, then queues a sync. The isExiting flag stops OnOverlayClosing from cancelling a
 * session that a command is already finishing, and makes OpenWell and DeleteWell ignore taps while
 * one is running.
 */
namespace App.Client.Maui.ViewModels;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Core.Data;
using App.Infrastructure.Sync;
using App.Core.Sync;
using global::Resources;

public partial class WellSelectorViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IWellRepository wells;
    private readonly WellPickSession session;
    private readonly IShellOverlayService overlay;
    private readonly OverlayPickerService picker;
    private readonly ISyncService sync;
    /// <summary>
    /// This is true only while a command is leaving the overlay or deleting a well. Any other
    /// close, including the Cancel command, leaves it false, so that close cancels the session.
    /// </summary>
    private bool isExiting;
    public ObservableCollection<WellSelectorRowVm> Wells { get; } = [];

    [ObservableProperty]
    private string statusText = "载入井列表...";

    public WellSelectorViewModel(
        IWellRepository wells,
        WellPickSession session,
        IShellOverlayService overlay,
        OverlayPickerService picker,
        ISyncService sync)
    {
        this.wells = wells;
        this.session = session;
        this.overlay = overlay;
        this.picker = picker;
        this.sync = sync;
    }

    public void OnOverlayClosing()
    {
        if (!this.isExiting)
        {
            this.session.Cancel();
        }
    }

    public async Task InitializeAsync()
    {
        this.StatusText = "载入井列表...";
        this.Wells.Clear();

        var rows = await this.wells.ListAsync();
        // Names are sorted by ordinal comparison, ignoring case. ReportCountAsync is then awaited
        // for each well in turn, so loading takes one extra query per well.
        foreach (var w in rows.OrderBy(e => e.Name, StringComparer.OrdinalIgnoreCase))
        {
            var reports = await this.wells.ReportCountAsync(w.Id);
            this.Wells.Add(new WellSelectorRowVm(
                w.Id,
                w.Name,
                reports,
                w.Id == this.session.ActiveWellId));
        }

        this.UpdateStatusText();
    }

    private void UpdateStatusText()
    {
        this.StatusText = this.Wells.Count == 0
            ? "暂无井。点右上角“新建井”。"
            : $"{this.Wells.Count} 口井。点击井名选择；点“新建井”先保存当前井。";
    }

    [RelayCommand]
    private async Task OpenWell(object? parameter)
    {
        var row = ContextResolver.ResolveContext<WellSelectorRowVm>(parameter);
        if (row is null || this.isExiting)
        {
            return;
        }

        this.isExiting = true;
        try
        {
            // The session is completed before the overlay is popped. isExiting is still true
            // during the pop, so OnOverlayClosing does not also call Cancel.
            await this.session.CompleteAsync(new WellListItem(row.Id, row.Name));
            await this.overlay.PopAsync();
        }
        finally
        {
            this.isExiting = false;
        }
    }

    [RelayCommand]
    private async Task CreateNewWell()
    {
        // The callback is read before Cancel and is awaited only after the overlay has popped, so
        // the follow-up runs with the selector closed.
        var next = this.session.OnCreateNewAsync;
        this.session.Cancel();
        this.isExiting = true;

        try
        {
            await this.overlay.PopAsync();
            if (next is not null)
            {
                await next();
            }
        }
        finally
        {
            this.isExiting = false;
        }
    }

    [RelayCommand]
    private async Task ImportWell()
    {
        var next = this.session.OnImportWellAsync;
        this.session.Cancel();
        this.isExiting = true;

        try
        {
            await this.overlay.PopAsync();
            if (next is not null)
            {
                await next();
            }
        }
        finally
        {
            this.isExiting = false;
        }
    }

    [RelayCommand]
    private async Task DeleteWell(object? parameter)
    {
        var row = ContextResolver.ResolveContext<WellSelectorRowVm>(parameter);
        if (row is null || this.isExiting)
        {
            return;
        }

        // The active well cannot be deleted. The user gets an alert and nothing is removed.
        if (row.IsActive)
        {
            await ShellDialogs.ShowAlert(
                StringTable.LookupString7023(),
                StringTable.LookupString7024() + row.Name + StringTable.LookupString7025(),
                StringTable.uu());
            return;
        }

        // For a count of 1 the message reads "其下 份 记录". For a count of 3 it reads "其下 3份 记录".
        var countSuffix = row.ReportCount == 1 ? "份" : $"{row.ReportCount}份";
        var confirmed = await this.picker.ConfirmAsync(
            "删除井",
            $"确定删除井“{row.Name}”？\n\n将同时删除其下 {countSuffix} 记录，且此操作无法撤销。",
            "删除",
            "取消");

        if (!confirmed)
        {
            return;
        }

        this.isExiting = true;

        try
        {
            await this.wells.DeleteWithReportsAsync(row.Id);
            await this.sync.QueueWellDeleteSyncAsync(row.Id);
            // The sync cycle is started without being awaited, so its failures never reach the
            // catch below.
            _ = this.sync.RunSyncCycleAsync();

            // The row is matched by Id, not by reference, before it is removed.
            var match = this.Wells.FirstOrDefault(x => x.Id == row.Id);
            if (match is not null)
            {
                this.Wells.Remove(match);
            }

            this.UpdateStatusText();
        }
        catch (Exception ex)
        {
            // If an exception happens before the removal, the row stays in the list and the
            // message is shown to the user.
            await ShellDialogs.ShowAlert("删除井", ex.Message, StringTable.uu());
        }
        finally
        {
            this.isExiting = false;
        }
    }

    [RelayCommand]
    private async Task Cancel()
    {
        // isExiting stays false here, so OnOverlayClosing treats this close as a cancellation.
        await this.overlay.PopAsync();
    }
}
