/*
 * Picks the text for export header and footer cells from up to three sources: the day's general
 * data, the report meta and the well record. Each field has its own order of sources, and it
 * returns the first value that isn't blank, trimmed, or null when no source has one. Most fields
 * use only two of the sources, and the phone numbers read general data alone. PumpSlotHasData is a
 * separate test that the operations writer uses to decide which pump columns to fill.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Resolves CALVORIX export header/footer fields with fallback order.
/// General data first, then CALVORIX report meta, then Well master data.
/// </summary>
internal static class CalvorixExportResolver
{
    public static string? Operator(Well well) => TrimOrNull(well.Operator);

    public static string? ReportFor(Well well) => TrimOrNull(well.ReportFor);

    public static string? WellName(Well well) => TrimOrNull(well.Name);

    /// <summary>API well number — the well Name in this product.</summary>
    public static string? ApiWellNumber(Well well) => TrimOrNull(well.Name);

    public static string? Rig(CalvorixReportMeta? meta, Well well)
        => First(meta?.Rig, well.Rig);

    public static string? FieldBlock(CalvorixReportMeta? meta, Well well)
        => First(meta?.FieldBlock, well.FieldBlock);

    public static string? ReportTime(WellGeneralData? general, CalvorixReportMeta? meta)
        => First(general?.ReportTime, meta?.ReportTime);

    public static string? Activity(WellGeneralData? general, CalvorixReportMeta? meta)
        => First(general?.Activity, meta?.Activity);

    /// <summary>
    /// Nested fallback: if general.Contractor is "  " and meta.Contractor is null, a well value of
    /// " Crew 7 " yields "Crew 7".
    /// </summary>
    public static string? Contractor(WellGeneralData? general, CalvorixReportMeta? meta, Well well)
        => First(general?.Contractor, First(meta?.Contractor, well.Contractor));

    public static string? ContractorReportFor(WellGeneralData? general, CalvorixReportMeta? meta, Well well)
        => First(general?.ContractorReportFor,
            First(meta?.ContractorReportFor, well.ContractorReportFor));

    /// <summary>
    /// Dates are not trimmed; the meta date wins whenever it has a value, blank or not being
    /// irrelevant for a DateOnly.
    /// </summary>
    public static DateOnly? SpudDate(CalvorixReportMeta? meta, Well well)
        => meta?.SpudDate ?? well.SpudDate;

    public static string? Engineer(WellGeneralData? general, CalvorixReportMeta? meta)
        => First(general?.Engineer, meta?.EngineerName);

    public static string? EngineerEmail(WellGeneralData? general, CalvorixReportMeta? meta)
        => First(general?.Email, meta?.EngineerEmail);

    /// <summary>
    /// There is no fallback for phone numbers, so a missing general record gives null.
    /// </summary>
    public static string? CellPhone(WellGeneralData? general)
        => TrimOrNull(general?.CellPhone);

    public static string? OfficePhone(WellGeneralData? general)
        => TrimOrNull(general?.OfficePhone);

    public static string? SectionTownship(CalvorixReportMeta? meta, Well well)
        => First(meta?.SectionTownship, well.SectionTownship);

    public static string? CountyArea(CalvorixReportMeta? meta, Well well)
        => First(meta?.CountyArea, well.CountyArea);

    public static string? StateProvince(CalvorixReportMeta? meta, Well well)
        => First(meta?.StateProvince, well.StateProvince);

    public static string? Country(CalvorixReportMeta? meta, Well well)
        => First(meta?.Country, well.Country);

    public static string? BitType(BitRecord bit) => TrimOrNull(bit.Type);

    public static string? BitManufacturer(BitRecord bit) => TrimOrNull(bit.Manufacturer);

    /// <summary>
    /// When there is no mud data, the mud system type passed on is null.
    /// </summary>
    public static string ReportHeaderTitle(Well well, MudProperties? mud)
        => WellReportKind.HeaderBlock(well.ReportKind, mud?.MudSystemType);

    /// <summary>
    /// True when any one of the seven pump measurements is positive; null, zero and negative values
    /// all count as empty.
    /// </summary>
    public static bool PumpSlotHasData(PumpColumn pump)
        => pump.LinerIdIn is > 0m
           || pump.RodOdIn is > 0m
           || pump.StrokeLengthIn is > 0m
           || pump.EfficiencyPercent is > 0m
           || pump.StrokePerMin is > 0m
           || pump.DisplacementBblPerStroke is > 0m
           || pump.RateGpm is > 0m;

    /// <summary>
    /// A whitespace-only primary counts as missing, so "  " falls through to the secondary value.
    /// </summary>
    private static string? First(string? primary, string? secondary)
    {
        var a = TrimOrNull(primary);
        if (a is not null) return a;
        return TrimOrNull(secondary);
    }

    private static string? TrimOrNull(string? value)
        => string.IsNullOrWhiteSpace(value) ? null : value.Trim();
}
