/*
 * Backs a handover-notes screen for the session's active report: InitializeAsync fills the header,
 * loads saved notes and requests two AI drafts, a shift briefing and a company man briefing, built
 * from the well, the report and the well's recent reports. The engineer edits notes, which
 * SaveNotesAsync writes back to the session report and the repository. Export, close and overlay
 * closing all save first, and every save is skipped when no report is active or the report is
 * locked. InitializeAsync must run before InsertRecap can do anything, because it fills the stored
 * shift briefing.
 */
using System.Diagnostics.CodeAnalysis;
using App.Client.Maui.Services;
using App.Core.AI;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Export;
using Resources;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// ViewModel for the AI-assisted handover notes screen.
/// Loads well/report context, generates company man briefing via AI,
/// allows engineer notes entry, and exports to PDF/Word.
/// </summary>
public partial class HandoverNotesViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly IMudAiService _ai;
    private readonly ActiveReportSession _session;
    private readonly IReportRepository _reports;
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// Set only by CloseAsync after it has saved, so a later OnOverlayClosingAsync call returns
    /// without saving a second time.
    /// </summary>
    private bool _allowClosing;
    /// <summary>
    /// Raw shift briefing from the last successful InitializeAsync; stays empty until then, and
    /// InsertRecap does nothing while it is empty.
    /// </summary>
    private string _shiftBriefing = "";

    public HandoverNotesViewModel(
        IMudAiService ai,
        ActiveReportSession session,
        IReportRepository reports,
        IShellOverlayService overlay)
    {
        _ai = ai;
        _session = session;
        _reports = reports;
        _overlay = overlay;
    }

    public void OnOverlayClosing()
    {
    }

    public async Task OnOverlayClosingAsync()
    {
        // A close started through CloseAsync has already saved; any other close saves here so
        // edits are not lost.
        if (_allowClosing)
            return;

        await SaveNotesAsync();
    }

    [ObservableProperty]
    private string _title = "Handover Notes";

    [ObservableProperty]
    private string _subtitle = "";

    [ObservableProperty]
    private string _companyManBriefing = "";

    [ObservableProperty]
    private string _engineerNotes = "";

    [ObservableProperty]
    private string _statusText = "";

    [ObservableProperty]
    private bool _isBusy;

    /// <summary>True when report is locked (signed or uploaded) — prevents editing.</summary>
    [ObservableProperty]
    private bool _isReadOnly;

    [RelayCommand]
    private async Task InitializeAsync()
    {
        // Without an active report, Well and Report are not read, and no AI request or save
        // happens.
        if (!_session.HasActiveReport)
        {
            StatusText = "No active report. Open a session from the dashboard first.";
            return;
        }

        var well = _session.Well;
        var report = _session.Report;
        Title = $"Handover Notes — {well.Name}";
        Subtitle = $"Report #{report.ReportNumber} | {report.ReportDate:MMM dd, yyyy} | {report.MeasuredDepthFt:N0} ft MD";

        // Load existing handover notes from the report
        EngineerNotes = report.HandoverNotes ?? "";

        // Report is read-only when it is locked (signed or uploaded)
        IsReadOnly = report.IsLocked;

        IsBusy = true;
        StatusText = "Generating AI shift briefing...";

        try
        {
            // Load current report contents before generating shift briefing
            if (_session.ApplyReportChangesAsync is not null)
            {
                // A false result stops initialization before any AI request; the finally block
                // still clears IsBusy.
                var applied = await _session.ApplyReportChangesAsync();
                if (!applied)
                    return;
            }

            // Get recent reports of the well
            var recentReports = await _reports.ListFullByWellAsync(well.Id);

            // Generate shift briefing used for the engineer notes
            var recap = await _ai.DraftAsync(
                MudAiDraftKind.ShiftBriefing,
                well,
                report,
                recentReports: recentReports);

            // Kept separately from EngineerNotes so InsertRecap can add it again after the user
            // has edited or cleared the notes.
            _shiftBriefing = recap.Content;

            // Generate company man briefing
            var result = await _ai.DraftAsync(
                MudAiDraftKind.CompanyManBriefing,
                well,
                report,
                recentReports: recentReports);

            // Falls back in order: Content if it is not blank, then Notes, then the string table
            // text when Notes is null.
            CompanyManBriefing = !string.IsNullOrWhiteSpace(result.Content)
                ? result.Content
                : result.Notes ?? StringTable.LookupString6960();

            // Prefill engineer notes with the shift briefing if not in read-only mode
            if (!IsReadOnly && string.IsNullOrWhiteSpace(EngineerNotes) && !string.IsNullOrWhiteSpace(recap.Content))
            {
                // Only fills an empty editable notes box, so notes already saved on the report are
                // never replaced by the AI text.
                EngineerNotes = recap.Content;
            }

            StatusText = IsReadOnly
                ? "Report is locked. Handover notes are read-only."
                : "Shift briefing generated — see Company Man view for report summary focus.";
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
        if (IsReadOnly || string.IsNullOrWhiteSpace(_shiftBriefing))
            return;

        // Ordinal Contains stops the same briefing from being added twice while it is still
        // present word for word.
        if (EngineerNotes.Contains(_shiftBriefing, StringComparison.Ordinal))
        {
            StatusText = "Briefing already in notes.";
            return;
        }

        // Trailing whitespace is trimmed and one blank line is added, so "Pumped 50 bbl  "
        // followed by the briefing gives "Pumped 50 bbl", an empty line, then the briefing.
        EngineerNotes = string.IsNullOrWhiteSpace(EngineerNotes)
            ? _shiftBriefing
            : EngineerNotes.TrimEnd() + Environment.NewLine + Environment.NewLine + _shiftBriefing;
        StatusText = "Briefing inserted.";
    }

    [RelayCommand]
    private async Task SaveAsync()
    {
        await SaveNotesAsync();
        // Matches the guard in SaveNotesAsync, so the message appears only when a save actually
        // ran.
        if (_session.HasActiveReport && !IsReadOnly)
            StatusText = "Notes saved to report.";
    }

    [RelayCommand]
    private Task ExportPdfAsync()
        => ExportWithPromptAsync("pdf", HandoverNotesExporter.ExportPdf);

    [RelayCommand]
    private Task ExportWordAsync()
        => ExportWithPromptAsync("docx", HandoverNotesExporter.ExportWord);

    private async Task ExportWithPromptAsync(
        string extension,
        Action<Well, DailyReport, string, string, string> exporter)
    {
        if (!_session.HasActiveReport || Shell.Current is null)
            return;

        // Saving first makes the stored report match what is exported; its status text is then
        // replaced by the export result.
        if (!IsReadOnly)
            await SaveAsync();

        var well = _session.Well;
        var report = _session.Report;

        var outputPath = await FileExportHelper.PromptSavePathAsync(
            $"{StringTable.LookupString6952()}{well.Name}{StringTable.BKv()}{report.ReportNumber}{StringTable.WG()}{extension}",
            StringTable.LookupString6953() + extension.ToUpperInvariant());
        // A null path means the prompt returned no path, so nothing is written.
        if (outputPath is null)
            return;

        // The suffix is added only when missing; the check ignores case, so a path already ending
        // in it in another case is kept unchanged.
        if (!outputPath.EndsWith(StringTable.WG() + extension, StringComparison.OrdinalIgnoreCase))
            outputPath = outputPath + StringTable.WG() + extension;

        try
        {
            // Exporter errors are shown in StatusText instead of being rethrown to the command.
            exporter(well, report, CompanyManBriefing, EngineerNotes, outputPath);
            StatusText = $"Exported to {outputPath}";
        }
        catch (Exception ex)
        {
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private async Task CloseAsync()
    {
        await SaveNotesAsync();
        _allowClosing = true;
        await _overlay.PopAsync();
    }

    private async Task SaveNotesAsync()
    {
        if (!_session.HasActiveReport || IsReadOnly)
            return;

        _session.Report.HandoverNotes = EngineerNotes;
        // UpdatedAt is stamped in UTC just before the repository save, together with the new
        // notes.
        _session.Report.UpdatedAt = DateTime.UtcNow;
        await _reports.SaveAsync(_session.Report);
    }
}
