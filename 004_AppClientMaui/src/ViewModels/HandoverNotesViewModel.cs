/*
 * Shows the active daily report's handover notes for editing, fetches two AI drafts built from the
 * well's full report history (a full recap and a short briefing), and writes the engineer's notes
 * back to the report through the repository. InitializeAsync keeps the full recap in a field that
 * InsertRecap later appends on request. IsReadOnly, taken from the report's lock, stops every
 * write path. Saving happens on Save, before an export, on Close, and on overlay closing unless
 * Close has already saved.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Core.AI;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Export;
using System;
using System.Threading.Tasks;

namespace App.Client.Maui.ViewModels;

public partial class HandoverNotesViewModel(
    IMudAiService ai,
    ActiveReportSession session,
    IReportRepository reports,
    IShellOverlayService overlay) : ObservableObject, IOverlayClosingAware
{
    private readonly IMudAiService _ai = ai;
    private readonly ActiveReportSession _session = session;
    private readonly IReportRepository _reports = reports;
    private readonly IShellOverlayService _overlay = overlay;
    /// <summary>
    /// Set by CloseAsync after it has saved, so the closing hook that runs while the overlay is
    /// popped doesn't save a second time; it is never cleared.
    /// </summary>
    private bool _skipClosingPersist;
    /// <summary>
    /// Stays empty if InitializeAsync returned early or the recap draft failed, and InsertRecap
    /// then does nothing.
    /// </summary>
    private string _fullHandoverRecap = "";

    [ObservableProperty] private string _title = "Handover notes";
    [ObservableProperty] private string _subtitle = "";
    [ObservableProperty] private string _companyManBriefing = "";
    [ObservableProperty] private string _engineerNotes = "";
    [ObservableProperty] private string _statusText = "";
    [ObservableProperty] private bool _isBusy;
    [ObservableProperty] private bool _isReadOnly;

    /// <summary>
    /// Does nothing; saving on close is handled by OnOverlayClosingAsync.
    /// </summary>
    public void OnOverlayClosing() { }

    public async Task OnOverlayClosingAsync()
    {
        if (_skipClosingPersist)
            return;
        await PersistAsync();
    }

    [RelayCommand]
    private async Task InitializeAsync()
    {
        if (!_session.HasActiveReport)
        {
            StatusText = "Select a daily report first.";
            return;
        }

        // The header fields are set before the busy section, so they still show if the history
        // load or an AI call fails.
        var well = _session.Well;
        var report = _session.Report;
        Title = $"Handover — {well.Name}";
        Subtitle = $"Report #{report.ReportNumber} · {report.ReportDate:d} · MD {report.MeasuredDepthFt:0} ft";
        EngineerNotes = report.HandoverNotes ?? "";
        // Locked reports stay read-only, which blocks PersistAsync, InsertRecap and the recap
        // seeding below.
        IsReadOnly = report.IsLocked;

        IsBusy = true;
        StatusText = "Loading company man briefing…";
        try
        {
            // A session hook, when present, applies pending report edits first; if it returns
            // false, loading stops and the finally block still clears IsBusy.
            if (_session.ApplyReportChangesAsync != null &&
                !await _session.ApplyReportChangesAsync())
                return;

            // One history list is fetched and passed to both drafts.
            var history = await _reports.ListFullByWellAsync(well.Id, default);
            var draft = await _ai.DraftAsync(
                MudAiDraftKind.HandoverNotes,
                well,
                report,
                default,
                history);
            // This is stored before the briefing call, so if that call throws, InsertRecap can
            // still use the recap but the notes are not seeded.
            _fullHandoverRecap = draft.Content;

            var briefing = await _ai.DraftAsync(
                MudAiDraftKind.CompanyManBriefing,
                well,
                report,
                default,
                history);
            // A blank briefing falls back to the draft's Notes, then to a fixed message.
            CompanyManBriefing = string.IsNullOrWhiteSpace(briefing.Content)
                ? briefing.Notes ?? "No briefing was generated."
                : briefing.Content;

            // The recap is copied in only when the notes are empty and editable, so text already
            // saved is never overwritten.
            if (!IsReadOnly && string.IsNullOrWhiteSpace(EngineerNotes) && !string.IsNullOrWhiteSpace(draft.Content))
                EngineerNotes = draft.Content;
            StatusText = IsReadOnly
                ? "Report is locked — notes are read-only."
                : "The briefing is a short summary; handover notes retain the full report-to-date recap. Existing notes were preserved. Use Insert full recap to add the complete history.";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    private void InsertRecap()
    {
        if (IsReadOnly || string.IsNullOrWhiteSpace(_fullHandoverRecap))
            return;
        // An ordinal substring check stops a second insertion once the exact recap text is already
        // in the notes.
        if (EngineerNotes.Contains(_fullHandoverRecap, StringComparison.Ordinal))
        {
            StatusText = "The full recap is already included in your notes.";
            return;
        }

        // Trailing whitespace is trimmed and a blank line added, so "Pumps ok  " becomes "Pumps
        // ok", two newlines, then the recap.
        EngineerNotes = string.IsNullOrWhiteSpace(EngineerNotes)
            ? _fullHandoverRecap
            : EngineerNotes.TrimEnd() + Environment.NewLine + Environment.NewLine + _fullHandoverRecap;
        StatusText = "The full report-to-date recap was inserted; existing notes were preserved.";
    }

    [RelayCommand]
    private async Task SaveAsync()
    {
        await PersistAsync();
        // The message is shown only when PersistAsync actually wrote.
        if (_session.HasActiveReport && !IsReadOnly)
            StatusText = "Handover notes saved on this report.";
    }

    private async Task PersistAsync()
    {
        if (!_session.HasActiveReport || IsReadOnly)
            return;
        // The session's in-memory report holds the new notes even if the repository save then
        // throws.
        _session.Report.HandoverNotes = EngineerNotes;
        await _reports.SaveAsync(_session.Report);
    }

    [RelayCommand]
    private async Task ExportPdfAsync() =>
        await ExportAsync("pdf", HandoverNotesExporter.ExportPdf);

    [RelayCommand]
    private async Task ExportWordAsync() =>
        await ExportAsync("docx", HandoverNotesExporter.ExportWord);

    /// <summary>
    /// The exporter receives the well, the report, the briefing, the notes and the path, in that
    /// order.
    /// </summary>
    private async Task ExportAsync(string extension, Action<Well, DailyReport, string, string, string> export)
    {
        if (!_session.HasActiveReport || Shell.Current == null)
            return;
        // Saving first makes the stored report match the exported notes; locked reports export
        // without saving.
        if (!IsReadOnly)
            await SaveAsync();

        var well = _session.Well;
        var report = _session.Report;
        var path = await FileExportHelper.PromptSavePathAsync(
            $"Handover-{well.Name}-R{report.ReportNumber}.{extension}",
            $"Export {extension.ToUpperInvariant()}");
        if (path == null)
            return;
        // The extension check ignores case: "notes.PDF" is kept as is, and "notes" becomes
        // "notes.pdf".
        if (!path.EndsWith("." + extension, StringComparison.OrdinalIgnoreCase))
            path += "." + extension;

        try
        {
            export(well, report, CompanyManBriefing, EngineerNotes, path);
            StatusText = $"Exported {path}";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        await PersistAsync();
        // The flag is set after saving and before the pop, so the closing hook skips its own save.
        _skipClosingPersist = true;
        await _overlay.PopAsync();
    }
}
