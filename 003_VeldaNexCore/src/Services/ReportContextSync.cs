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
}
