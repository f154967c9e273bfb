/*
 * Holds the plain data that an Excel import passes around: cells and sheets read from a workbook,
 * field mappings a reviewer can edit, one preview per sheet grouped into a preview for the whole
 * file, the provenance kept with an imported report, and the mapped result. A sheet finds its
 * cells by address. A field mapping tells bound views when its destination, unit or value changes.
 * The file preview decides from its sheet previews whether automatic import may be offered.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Import;

/// <summary>
/// Neutral workbook representation used to keep Excel resources disposed while mappings
/// and text handling are processed.
/// </summary>
public sealed class ExcelSourceCell
{
    /// <summary>
    /// Cell lookup compares this string exactly and with case, so "A1" and "a1" count as different
    /// addresses.
    /// </summary>
    public string Address { get; set; } = string.Empty;
    public int Row { get; set; }
    public int Column { get; set; }
    public string Value { get; set; } = string.Empty;
    public string Formula { get; set; } = string.Empty;
    public string NumberFormat { get; set; } = string.Empty;
    public string OriginalValue { get; set; } = string.Empty;
    public bool IsError { get; set; }
}

public sealed class ExcelSourceSheet
{
    public string Name { get; set; } = string.Empty;
    public List<ExcelSourceCell> Cells { get; set; } = new();
    public List<string> MergedRanges { get; set; } = new();
    public bool Hidden { get; set; }

    /// <summary>
    /// Scans the list in order and returns the first cell whose address matches, so any later
    /// duplicates are ignored; returns null when there is no match.
    /// </summary>
    public ExcelSourceCell? Cell(string address)
        => Cells.FirstOrDefault(c => c.Address == address);

    /// <summary>
    /// A missing cell and a blank cell both give an empty string, so callers cannot tell them apart
    /// here.
    /// </summary>
    public string Text(string address)
        => Cell(address)?.Value ?? string.Empty;
}

public sealed partial class ExcelFieldMapping : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    public string Cell { get; set; } = string.Empty;

    private string destination = string.Empty;
    public string Destination
    {
        get => destination;
        set { destination = value; Raise(nameof(Destination)); }
    }

    private string sourceUnit = string.Empty;
    public string SourceUnit
    {
        get => sourceUnit;
        set { sourceUnit = value; Raise(nameof(SourceUnit)); }
    }

    private string fieldValue = string.Empty;
    public string Value
    {
        get => fieldValue;
        set { fieldValue = value; Raise(nameof(Value)); }
    }

    public string OriginalValue { get; set; } = string.Empty;
    public string Note { get; set; } = string.Empty;
    public int Part { get; set; } = -1;
    public bool Include { get; set; } = true;

    public ExcelValueTransform Transform { get; set; }

    public List<string> OperandCells { get; set; } = new();

    /// <summary>
    /// Fires even when the new value equals the old one, and also fires for IsCustomFormula so
    /// views bound to it refresh. Only Destination, SourceUnit and Value call this; changes to
    /// Cell, Note, Part, Include, Transform or OperandCells send no notice.
    /// </summary>
    private void Raise(string property)
    {
        PropertyChanged?.Invoke(this, new(property));
        PropertyChanged?.Invoke(this, new(nameof(IsCustomFormula)));
    }
}

/// <summary>
/// Reviewable representation of one imported DAILY sheet before it is converted into a
/// strongly typed DailyReport.
/// </summary>
public sealed class ExcelReportPreview
{
    public ExcelSourceSheet Source { get; set; } = new();
    public bool Selected { get; set; } = true;
    public string Profile { get; set; } = ReportProfiles.Ddr;
    /// <summary>
    /// Starts true, so a new preview blocks automatic import until this flag is cleared.
    /// </summary>
    public bool RequiresMappingReview { get; set; } = true;
    public bool IsSupplement { get; set; }
    public List<ExcelSourceSheet> SupplementalSheets { get; set; } = new();
    public List<ExcelFieldMapping> Fields { get; set; } = new();
    public List<string> Warnings { get; set; } = new();
}

public sealed class ExcelImportPreview
{
    public string FileName { get; set; } = string.Empty;
    /// <summary>
    /// For example, say report A is selected and needs no review, and report B is unselected,
    /// visible, not a supplement and has three fields. B passes the filter in
    /// CanOfferAutomaticImport and then fails All, so the result is false. If B were hidden, the
    /// result would be true.
    /// </summary>
    public List<ExcelReportPreview> Reports { get; set; } = new();

    // Automatic import is only offered when at least one sheet is selected and every selected
    // or importable sheet is selected and needs no mapping review.
    public bool CanOfferAutomaticImport =>
        Reports.Any(c => c.Selected) &&
        Reports.Where(c => c.Selected || (!c.IsSupplement && !c.Source.Hidden && c.Fields.Count > 0))
            .All(c => c.Selected && !c.RequiresMappingReview);
}

public sealed class ExcelImportProvenance
{
    public string FileName { get; set; } = string.Empty;
    public string Sheet { get; set; } = string.Empty;
    public string Profile { get; set; } = string.Empty;
    public List<ExcelSourceCell> SourceCells { get; set; } = new();
    public List<string> MergedRanges { get; set; } = new();
    public List<ExcelFieldMapping> Mappings { get; set; } = new();
    public List<string> Warnings { get; set; } = new();
    public List<ExcelSourceSheet> SupplementalSheets { get; set; } = new();
    /// <summary>
    /// Stays null unless it is assigned.
    /// </summary>
    public decimal? InventoryOpeningCost { get; set; }
}

/// <summary>
/// A deliberately side-effect-free DailyReport mapping outcome.
/// </summary>
public sealed record ExcelMappedReport(Well Well, DailyReport Report, IReadOnlyList<string> Warnings);

public sealed class ExcelMappingProfile
{
    public string Name { get; set; } = string.Empty;
    public Dictionary<string, string> Anchors { get; set; } = new();
    public List<ExcelFieldMapping> Fields { get; set; } = new();
}
