using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;

namespace App.Core.Import;

/// <summary>
/// Options for committing an <see cref="ExcelImportPreview"/> into the database.
/// </summary>
public sealed class ExcelImportCommit
{
    /// <summary>
    /// Defaults to an empty preview so a commit built without one never holds a null Preview.
    /// </summary>
    public ExcelImportPreview Preview { get; set; } = new();

    /// <summary>Create new Well + Reports OR merge into existing?</summary>
    public ExcelImportMode Mode { get; set; }

    /// <summary>For Merge: target Well.</summary>
    public Guid? WellId { get; set; }

    /// <summary>Cost-propagation behaviour: should new material codes get added to Products catalog?</summary>
    public bool AddCatalogProducts { get; set; }

    /// <summary>For Merge: if true, new report numbers create new reports; if false, only fill in missing ones.</summary>
    public bool CreateNewReports { get; set; }

    /// <summary>Optional override for the report date.</summary>
    public DateOnly? ReportDateOverride { get; set; }

    /// <summary>Report numbers the user explicitly confirmed for replacement.</summary>
    public HashSet<int> ConfirmedReplacements { get; set; } = new();
}

/// <summary>Summary of an existing report: number, date and lock state.</summary>
public sealed record ExcelExistingReport(int Number, DateOnly Date, bool Locked);

/// <summary>
/// Reports the well written to and the ids of the reports committed, with any warnings raised along
/// the way.
/// </summary>
public sealed record ExcelCommitResult(
    Guid WellId,
    IReadOnlyList<Guid> ReportIds,
    IReadOnlyList<string> Warnings);

/// <summary>Result of committing a Well Exchange preview into the database.</summary>
public sealed record WellExchangeImportOutcome(
    bool        Success,
    Well?       Well,
    int         ReportCount,
    string      SourceFormat,
    string?     Error);

/// <summary>Result of an Excel export.</summary>
public sealed record WellExchangeExportOutcome(
    bool        Success,
    string?     Error);
