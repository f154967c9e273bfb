using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>Keeps report sections that repeat well-sheet values in step.</summary>
public static class ReportContextSync
{
    /// <summary>The report's drilling parameters, each falling back to the well sheet's general value.</summary>
    public static DrillingInfo ResolveDrillingInfo(DailyReport report)
    {
        var d = report.Drilling;
        var g = report.WellSheet?.General ?? new WellGeneralData();
        return new DrillingInfo
        {
            IsPresent = d?.IsPresent ?? true,
            WobLbf = d?.WobLbf ?? g.WobLbf,
            RotatingWeightLbf = d?.RotatingWeightLbf ?? g.RotatingWeightLbf,
            SlackOffWeightLbf = d?.SlackOffWeightLbf ?? g.SlackOffWeightLbf,
            PickUpWeightLbf = d?.PickUpWeightLbf ?? g.PickUpWeightLbf,
            Rpm = d?.Rpm ?? g.Rpm,
            RopFtPerHr = d?.RopFtPerHr ?? g.RopFtPerHr,
        };
    }

    /// <summary>The well's header values fill the report's CALVORIX header and well-sheet cells left blank.</summary>
    public static void EnsureReportFromWell(Well well, DailyReport report)
    {
        report.WellId = well.Id;
        var m = report.CalvorixMeta ??= new CalvorixReportMeta();
        m.Rig ??= well.Rig;
        m.SpudDate ??= well.SpudDate;
        m.Contractor ??= well.Contractor;
        m.ContractorReportFor ??= well.ContractorReportFor;
        m.FieldBlock ??= well.FieldBlock;
        m.SectionTownship ??= well.SectionTownship;
        m.CountyArea ??= well.CountyArea;
        m.StateProvince ??= well.StateProvince;
        m.Country ??= well.Country;
        if (report.WellSheet?.General is { } g)
        {
            if (string.IsNullOrWhiteSpace(g.Contractor)) g.Contractor = well.Contractor;
            if (string.IsNullOrWhiteSpace(g.ContractorReportFor)) g.ContractorReportFor = well.ContractorReportFor;
        }
    }

    /// <summary>The report's MD and drilling parameters take the well sheet's values where it has them.</summary>
    public static void ApplyWellSheetToReport(DailyReport report, Well well)
    {
        if (report.WellSheet?.General is not { } g) return;
        report.MeasuredDepthFt = g.MdFt ?? report.MeasuredDepthFt;
        var d = report.Drilling ??= new DrillingInfo();
        d.WobLbf = g.WobLbf ?? d.WobLbf;
        d.RotatingWeightLbf = g.RotatingWeightLbf ?? d.RotatingWeightLbf;
        d.SlackOffWeightLbf = g.SlackOffWeightLbf ?? d.SlackOffWeightLbf;
        d.PickUpWeightLbf = g.PickUpWeightLbf ?? d.PickUpWeightLbf;
        d.Rpm = g.Rpm ?? d.Rpm;
        d.RopFtPerHr = g.RopFtPerHr ?? d.RopFtPerHr;
    }

    /// <summary>The well sheet's MD follows the report's MD when the report has one.</summary>
    public static void SyncMeasuredDepth(DailyReport report)
    {
        if (report.MeasuredDepthFt is { } md && report.WellSheet?.General is { } g) g.MdFt = md;
    }

    /// <summary>After the tabs wrote into the report: the well's header and the well sheet's values.</summary>
    public static void FinalizeAfterTabsApply(Well well, DailyReport report)
    {
        EnsureReportFromWell(well, report);
        ApplyWellSheetToReport(report, well);
    }
}
