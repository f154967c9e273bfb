/*
 * Loads every well from the repository into rows that carry an operator, rig and report-count
 * detail line and a flag for the session's active well. Open, export, delete, create and import
 * actions run from an overlay. A change to the filter text rebuilds the visible collection from
 * the full row list and refreshes the status line. The shared `_completing` flag blocks
 * overlapping row commands, and it tells `OnOverlayClosing` whether a close belongs to a finished
 * action or should cancel the pick session. Deleting a well removes it locally, queues a sync
 * delete and starts a sync cycle without awaiting it.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Core.Settings;
using App.Core.Sync;
using App.Infrastructure.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Lists wells for opening, exporting and deleting.
/// </summary>
public partial class WellSelectorViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IWellRepository _wells;
    private readonly IReportRepository _reports;
    private readonly IWellExchangeService _exchange;
    private readonly IReportExportService _export;
    private readonly IAppSettingsStore _settings;
    private readonly ILocalizationService _localization;
    private readonly WellPickSession _session;
    private readonly IShellOverlayService _overlay;
    private readonly OverlayPickerService _picker;
    private readonly ISyncService _sync;
    /// <summary>
    /// Holds every loaded row in name order; `Wells` is always rebuilt from this list by
    /// `ApplyFilter`, so edits go here first.
    /// </summary>
    private readonly List<WellSelectorRowVm> _all = new();
    /// <summary>
    /// True while a command is running; it rejects new row commands and keeps `OnOverlayClosing`
    /// from cancelling the session.
    /// </summary>
    private bool _completing;

    public string HintText => _localization.Get("WellMgr_Hint");

    public string FindPlaceholder => _localization.Get("WellMgr_Find");

    public string ExportLabel => _localization.Get("WellMgr_Export");

    public ObservableCollection<WellSelectorRowVm> Wells { get; } = new();

    [ObservableProperty]
    private string _statusText = "";

    [ObservableProperty]
    private string _filterText = "";

    public WellSelectorViewModel(
        IWellRepository wells,
        IReportRepository reports,
        IWellExchangeService exchange,
        IReportExportService export,
        IAppSettingsStore settings,
        ILocalizationService localization,
        WellPickSession session,
        IShellOverlayService overlay,
        OverlayPickerService picker,
        ISyncService sync)
    {
        _wells = wells;
        _reports = reports;
        _exchange = exchange;
        _export = export;
        _settings = settings;
        _localization = localization;
        _session = session;
        _overlay = overlay;
        _picker = picker;
        _sync = sync;
    }

    public void OnOverlayClosing()
    {
        // A close that happens with no command in progress means the pick was abandoned, so the
        // session is cancelled.
        if (!_completing)
            _session.Cancel();
    }

    public async Task InitializeAsync()
    {
        StatusText = "Loading wells…";
        _all.Clear();
        var wells = await _wells.ListAsync().ConfigureAwait(true);
        // Names are sorted ignoring case, so "alpha" comes before "Beta". Each well's report count
        // is fetched by its own awaited query, one after another.
        foreach (var w in wells.OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase))
        {
            var count = await _wells.ReportCountAsync(w.Id).ConfigureAwait(true);
            var detail = WellSelectorRowVm.BuildDetail(w.Operator, w.Rig, count);
            // `IsActive` is fixed at load time and is what `DeleteWellAsync` checks before it
            // refuses a delete.
            _all.Add(new WellSelectorRowVm(w.Id, w.Name, detail, count, w.Id == _session.ActiveWellId));
        }

        ApplyFilter();
    }

    partial void OnFilterTextChanged(string value)
    {
        ApplyFilter();
    }

    private void ApplyFilter()
    {
        // An empty or whitespace-only filter shows every row. Otherwise a row matches on its name
        // or its detail, so typing an operator, a rig or "3 reports" also finds it.
        var query = FilterText.Trim();
        IEnumerable<WellSelectorRowVm> filtered = _all;
        if (query.Length > 0)
        {
            filtered = _all.Where(w =>
                w.Name.Contains(query, StringComparison.OrdinalIgnoreCase)
                || w.Detail.Contains(query, StringComparison.OrdinalIgnoreCase));
        }

        // The collection is cleared and refilled rather than replaced, so bindings keep the same
        // instance.
        Wells.Clear();
        foreach (var row in filtered)
            Wells.Add(row);

        UpdateStatus();
    }

    private void UpdateStatus()
    {
        // With 5 wells loaded and 2 matching, this reads "2 of 5 wells match."; with none loaded
        // it reads "No wells in the database." whatever the filter is.
        StatusText = _all.Count == 0
            ? "No wells in the database."
            : Wells.Count == _all.Count
                ? $"{_all.Count} well(s). Open switches to that well. Export saves a file and stays here."
                : $"{Wells.Count} of {_all.Count} wells match.";
    }

    [RelayCommand]
    private async Task OpenWellAsync(object? parameter)
    {
        var row = CommandArg.Of<WellSelectorRowVm>(parameter);
        if (row is null || _completing)
            return;

        _completing = true;
        try
        {
            // The session is completed before the overlay is popped, and `_completing` is still
            // true, so a close raised during the pop does not cancel the finished pick.
            await _session.CompleteAsync(new WellListItem(row.Id, row.Name)).ConfigureAwait(true);
            await _overlay.PopAsync().ConfigureAwait(true);
        }
        finally
        {
            _completing = false;
        }
    }

    [RelayCommand]
    private async Task ExportWellAsync(object? parameter)
    {
        var row = CommandArg.Of<WellSelectorRowVm>(parameter);
        if (row is null || _completing)
            return;

        _completing = true;
        try
        {
            // The optional pre-export hook can veto the export by returning false; the finally
            // block still clears the flag.
            if (_session.OnBeforeExportAsync is { } before && !await before())
                return;

            // The well is re-read by id because the row may be stale; a null result means it was
            // deleted since the list loaded.
            var well = await _wells.GetAsync(row.Id).ConfigureAwait(true);
            if (well is null)
            {
                await ShellUi.AlertAsync(
                    _localization.Get("Menu_ExportWell"),
                    "That well is no longer in the database.",
                    "OK").ConfigureAwait(true);
                return;
            }

            await WellReportExport.FromWellListAsync(
                _localization,
                _picker,
                _reports,
                _exchange,
                _export,
                _settings,
                well).ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            // Any failure in the hook, the lookup or the export is shown as an alert and is not
            // rethrown from the command.
            await ShellUi.AlertAsync(
                _localization.Get("Menu_ExportWell"),
                ex.Message,
                "OK").ConfigureAwait(true);
        }
        finally
        {
            _completing = false;
        }
    }

    [RelayCommand]
    private async Task CreateNewWellAsync()
    {
        // The callback is read before the session is cancelled, and `_completing` is set during
        // the pop so the close does not cancel again.
        var create = _session.OnCreateNewAsync;
        _session.Cancel();
        _completing = true;
        try
        {
            await _overlay.PopAsync().ConfigureAwait(true);
            if (create is not null)
                await create().ConfigureAwait(true);
        }
        finally
        {
            _completing = false;
        }
    }

    [RelayCommand]
    private async Task ImportWellAsync()
    {
        // Same order as create: capture the callback, cancel, pop the overlay, then invoke it.
        var import = _session.OnImportWellAsync;
        _session.Cancel();
        _completing = true;
        try
        {
            await _overlay.PopAsync().ConfigureAwait(true);
            if (import is not null)
                await import().ConfigureAwait(true);
        }
        finally
        {
            _completing = false;
        }
    }

    [RelayCommand]
    private async Task DeleteWellAsync(object? parameter)
    {
        var row = CommandArg.Of<WellSelectorRowVm>(parameter);
        if (row is null || _completing)
            return;

        // The active well is refused before any confirmation is shown.
        if (row.IsActive)
        {
            await ShellUi.AlertAsync(
                "Cannot delete active well",
                "The well \"" + row.Name + "\" is currently open. Switch to another well first, then try deleting again.",
                "OK").ConfigureAwait(true);
            return;
        }

        // A count of 1 gives "1 report" and 0 gives "0 reports".
        var reportLabel = row.ReportCount == 1 ? "1 report" : $"{row.ReportCount} reports";

        if (!await _picker.ConfirmAsync(
                "Delete well",
                $"Are you sure you want to delete well \"{row.Name}\" ({reportLabel})?\n\nThis cannot be undone.",
                "Delete",
                "Cancel").ConfigureAwait(true))
        {
            return;
        }

        _completing = true;
        try
        {
            await _wells.DeleteWithReportsAsync(row.Id).ConfigureAwait(true);
            await _sync.QueueWellDeleteSyncAsync(row.Id).ConfigureAwait(true);
            // The sync cycle is started and not awaited, so its failures are not caught by this
            // try block.
            _ = _sync.RunSyncCycleAsync();
            // The row is dropped locally only after the delete and the queueing succeed; if either
            // throws, the row stays listed.
            _all.RemoveAll(w => w.Id == row.Id);
            ApplyFilter();
        }
        catch (Exception ex)
        {
            await ShellUi.AlertAsync("Delete well", ex.Message, "OK")
                .ConfigureAwait(true);
        }
        finally
        {
            _completing = false;
        }
    }

    [RelayCommand]
    private async Task CancelAsync()
    {
        // `_completing` is not set here, so a closing notification raised by this pop cancels the
        // session.
        await _overlay.PopAsync().ConfigureAwait(true);
    }
}

/// <summary>
/// An immutable row snapshot; its values do not update until `InitializeAsync` reloads.
/// </summary>
public sealed record WellSelectorRowVm(
    Guid Id,
    string Name,
    string Detail,
    int ReportCount,
    bool IsActive)
{
    /// <summary>Full row line: operator · rig · report count (unset fields omitted).</summary>
    public string Summary => Detail;

    public static string BuildDetail(string? operatorName, string? rig, int reportCount)
    {
        var reportLabel = reportCount == 1 ? "1 report" : $"{reportCount} reports";
        // Blank parts are skipped. For example, a null operator, rig "Rig 7" and 3 reports give
        // "Rig 7 · 3 reports". The report label is never blank, so the result is never empty.
        var parts = new[] { operatorName, rig, reportLabel }
            .Where(s => !string.IsNullOrWhiteSpace(s));
        return string.Join(" · ", parts);
    }
}
