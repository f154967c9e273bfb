using VeldaNex.Core.Localization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Blank rows/structures for a new well + a new <see cref="DailyReport"/>.
/// </summary>
public static class BlankReportSheets
{
    /// <summary>A fresh Well sheet: the report clock pre-seeded and all tabular groups at their default rows.</summary>
    public static WellReportData WellSheet() => new()
    {
        General = new WellGeneralData { ReportTime = AppText.DefaultReportTime },
        CasedHole = CasedHoleRow.DefaultRows(),
        OpenHole = OpenHoleRow.DefaultRows(),
        DrillString = DrillStringRow.DefaultRows(),
        Bit = new BitRecord(),
        Nozzles32nd = Enumerable.Repeat<decimal?>(null, 10).ToList(),
        Survey = SurveyStation.DefaultRows(),
    };

    /// <summary>A fresh Volume sheet: default active and storage pits and the default
    /// additions/losses/transfers rows.</summary>
    public static VolumeReportData Volume() => new()
    {
        ActivePits = PitEntry.DefaultActive(),
        StoragePits = PitEntry.DefaultStorage(),
        Additions = VolumeLine.DefaultAdditions(),
        Losses = VolumeLine.DefaultLosses(),
        Transfers = VolumeLine.DefaultTransfers(),
        Summary = new VolumeSummaryRow(),
        Lease = new LeaseVolume(),
        Footer = new VolumeFooterTotals(),
        CalcSettings = new VolumeCalcSettings(),
    };

    /// <summary>A fresh Inventory sheet: empty product/package/service lines and zeroed totals.</summary>
    public static InventoryReportData Inventory() => new()
    {
        Products = new List<ProductInventoryRow>(),
        Packages = new List<ProductInventoryRow>(),
        Services = new List<ServiceRow>(),
        Engineering = new List<ServiceRow>(),
        Totals = new InventoryTotals(),
    };

    /// <summary>A fresh Mud sheet: a set of four samples from <see cref="MudSampleData.CreateSet(int)"/>
    /// and empty specification / solids-constant data.</summary>
    public static MudProperties Mud() => new()
    {
        MudSystemType = AppText.TextOil(),
        WeightedMud = false,
        Samples = MudSampleData.CreateSet(4),
        Specifications = new MudSpecificationData(),
        SolidsConstants = new MudSolidsConstants(),
    };

    /// <summary>A fresh Pump sheet: the default pumps, solids-equipment rows and time-distribution rows.</summary>
    public static PumpReportData Pump() => new()
    {
        Pumps = PumpColumn.DefaultPumps(),
        SolidsEquipment = SolidsEquipmentRow.DefaultRows(),
        TimeDistribution = TimeDistributionRow.DefaultRows(),
    };

    /// <summary>A fresh Concentration sheet: empty premix sources and product concentration lines.</summary>
    public static ConcentrationReportData Concentration() => new()
    {
        Premix = new PremixVolumes(),
        PremixSummary = new PremixSummaryRow(),
        Products = new List<ConcentrationProductRow>(),
    };

    /// <summary>A brand-new report for a well: current date and all sheets seeded to their defaults.</summary>
    public static DailyReport DailyReport(Guid wellId, int reportNumber) => new()
    {
        WellId = wellId,
        ReportNumber = reportNumber,
        ReportDate = DateOnly.FromDateTime(DateTime.Today),
        WellSheet = WellSheet(),
        Mud = Mud(),
        Drilling = new DrillingInfo(),
        Volume = Volume(),
        Inventory = Inventory(),
        Pump = Pump(),
        Concentration = Concentration(),
    };
}
