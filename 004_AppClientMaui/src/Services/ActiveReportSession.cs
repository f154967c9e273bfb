using System;
using System.Threading.Tasks;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

/// <summary>
/// Shell-scoped current context for Work and Reports tabs.
/// </summary>
public sealed class ActiveReportSession
{
    public Well? Well { get; private set; }
    public DailyReport? Report { get; private set; }
    public string OutputFolder { get; set; } = "";

    /// <summary>
    /// Both values must be set. Within this class, SetContext is the only place that assigns them.
    /// </summary>
    public bool HasActiveReport => Well != null && Report != null;
    public bool HasActiveWell => Well != null;

    /// <summary>
    /// These hooks stay null until something assigns them, so callers must null-check before
    /// invoking.
    /// </summary>
    public Func<Task<bool>>? ApplyReportChangesAsync { get; set; }

    /// <summary>
    /// Replaces the well, report and output folder together, so they never come from different
    /// selections.
    /// </summary>
    public void SetContext(Well well, DailyReport report, string outputFolder)
    {
        Well = well;
        Report = report;
        OutputFolder = outputFolder;
    }

    public Func<Task>? ReloadReportTabsAsync { get; set; }

    public Func<Task>? RefreshAfterWellCatalogChangeAsync { get; set; }

    /// <summary>Refreshes the shell after an import, optionally selecting a well and report.</summary>
    public Func<Guid?, Guid?, Task>? RefreshShellAfterImportAsync { get; set; }

    /// <summary>
    /// Prepares for an import; returns false to cancel it.
    /// </summary>
    public Func<Task<bool>>? PrepareForImportAsync { get; set; }

    /// <summary>After Excel import: select a specific well/report.</summary>
    public Func<Guid?, Guid?, Task>? RefreshAfterExcelImportAsync { get; set; }
}
