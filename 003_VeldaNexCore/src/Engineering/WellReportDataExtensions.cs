/*
 * Resolves the header and export values for a report by taking the first non-blank source in a
 * fixed order: the report's general data, then its report meta, then the well record. Every string
 * passes through Trim, so a value that is null, empty or only whitespace becomes null and falls
 * through to the next source. Returned text never has leading or trailing spaces. SpudDate skips
 * trimming and takes the first non-null date. HeaderTitle hands off to WellReportKind.HeaderBlock,
 * and PumpHasData reports whether a pump column holds any positive measurement.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Engineering;

/// <summary>CALVORIX header/export fallbacks shared by template, Excel sheet, and PDF.</summary>
internal static class WellReportDataExtensions
{
    public static string? OperatorCompany(Well well) => Trim(well.Operator);

    public static string? ReportFor(Well well) => Trim(well.ReportFor);

    public static string? WellName(Well well) => Trim(well.Name);

    public static string? WellInfoName(Well well) => Trim(well.Name);

    public static string? Rig(CalvorixReportMeta? meta, Well well) =>
        First(meta?.Rig, well.Rig);

    public static string? FieldBlock(CalvorixReportMeta? meta, Well well) =>
        First(meta?.FieldBlock, well.FieldBlock);

    public static string? ReportTime(WellGeneralData? ws, CalvorixReportMeta? meta) =>
        First(ws?.ReportTime, meta?.ReportTime);

    public static string? Activity(WellGeneralData? ws, CalvorixReportMeta? meta) =>
        First(ws?.Activity, meta?.Activity);

    /// <summary>
    /// Three-level chain: the inner First chooses between meta and well, and its result becomes the
    /// fallback for the general data. For example, ws.Contractor "  " and meta.Contractor null with
    /// well.Contractor " Rig 7 " gives "Rig 7".
    /// </summary>
    public static string? Contractor(WellGeneralData? ws, CalvorixReportMeta? meta, Well well) =>
        First(ws?.Contractor, First(meta?.Contractor, well.Contractor));

    public static string? ContractorReportFor(WellGeneralData? ws, CalvorixReportMeta? meta, Well well) =>
        First(ws?.ContractorReportFor, First(meta?.ContractorReportFor, well.ContractorReportFor));

    /// <summary>
    /// A plain null check with no blank test, so any meta date wins over the well's date, and null
    /// comes back only when both are null.
    /// </summary>
    public static DateOnly? SpudDate(CalvorixReportMeta? meta, Well well) =>
        meta?.SpudDate ?? well.SpudDate;

    public static string? Engineer(WellGeneralData? ws, CalvorixReportMeta? meta) =>
        First(ws?.Engineer, meta?.EngineerName);

    public static string? Email(WellGeneralData? ws, CalvorixReportMeta? meta) =>
        First(ws?.Email, meta?.EngineerEmail);

    public static string? CellPhone(WellGeneralData? ws) => Trim(ws?.CellPhone);

    public static string? OfficePhone(WellGeneralData? ws) => Trim(ws?.OfficePhone);

    public static string? SectionTownship(CalvorixReportMeta? meta, Well well) =>
        First(meta?.SectionTownship, well.SectionTownship);

    public static string? CountyArea(CalvorixReportMeta? meta, Well well) =>
        First(meta?.CountyArea, well.CountyArea);

    public static string? StateProvince(CalvorixReportMeta? meta, Well well) =>
        First(meta?.StateProvince, well.StateProvince);

    public static string? Country(CalvorixReportMeta? meta, Well well) =>
        First(meta?.Country, well.Country);

    public static string? BitManufacturer(BitRecord bit) => Trim(bit.Manufacturer);

    public static string? BitType(BitRecord bit) => Trim(bit.Type);

    public static string HeaderTitle(Well well, MudProperties? mud) =>
        WellReportKind.HeaderBlock(well.ReportKind, mud?.MudSystemType);

    public static bool PumpHasData(PumpColumn column)
    {
        // Each `is > 0m` pattern is false for null, zero and negative values, so a column counts
        // as having data only if at least one field is strictly positive.
        return column.LinerIdIn is > 0m
            || column.RodOdIn is > 0m
            || column.StrokeLengthIn is > 0m
            || column.EfficiencyPercent is > 0m
            || column.StrokePerMin is > 0m
            || column.DisplacementBblPerStroke is > 0m
            || column.RateGpm is > 0m;
    }

    /// <summary>
    /// The primary is trimmed first so that a whitespace-only primary does not hide a real
    /// fallback, and the fallback is trimmed by the same rule.
    /// </summary>
    private static string? First(string? primary, string? fallback)
    {
        var value = Trim(primary);
        if (value != null)
        {
            return value;
        }

        return Trim(fallback);
    }

    /// <summary>
    /// Blank input becomes null rather than an empty string, which is what lets First and the
    /// callers treat it as missing.
    /// </summary>
    private static string? Trim(string? value) =>
        string.IsNullOrWhiteSpace(value) ? null : value.Trim();
}
