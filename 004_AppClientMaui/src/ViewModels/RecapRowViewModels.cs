/*
 * Row view models for the recap screen, each a sealed class of init-only properties that are set
 * once through an object initializer and cannot be changed afterward. Every text property defaults
 * to an empty string, so a row built with only some properties set still binds without nulls. No
 * type here parses or computes anything; callers supply already formatted text.
 */
namespace App.Client.Maui.ViewModels;

/// <summary>VM รายวันสำหรับตาราง Daily Report ของ Recap</summary>
public sealed class RecapRowVm {
    public string ReportNumber { get; init; } = "";
    public string ReportDate { get; init; } = "";
    public string Interval { get; init; } = "";
    public string MdFt { get; init; } = "";
    public string TvdFt { get; init; } = "";
    public string MudWeight { get; init; } = "";
    public string Pv { get; init; } = "";
    public string Yp { get; init; } = "";
    public string ApiFiltrate { get; init; } = "";
    public string Ph { get; init; } = "";
    public string MudType { get; init; } = "";
    /// <summary>
    /// DailyCost and CumulativeCost are independent strings; nothing here checks that the
    /// cumulative figure agrees with the daily ones.
    /// </summary>
    public string DailyCost { get; init; } = "";
    public string CumulativeCost { get; init; } = "";
    public string DepthDrilled { get; init; } = "";
    public string AdditionBbl { get; init; } = "";
    public string LossBbl { get; init; } = "";
    public string Activity { get; init; } = "";
    public string RecapRemarks { get; init; } = "";
}

public sealed class RecapCostRowVm {
    public string Category { get; init; } = "";
    public string Name { get; init; } = "";
    public string Unit { get; init; } = "";
    public string TotalUsed { get; init; } = "";
    public string TotalCost { get; init; } = "";
}

public sealed class RecapCostGroupVm {
    public string Label { get; init; } = "";
    public string Amount { get; init; } = "";
    /// <summary>
    /// The only non-string member; it defaults to false, so a group row counts as a total only when
    /// its creator sets IsTotal to true.
    /// </summary>
    public bool IsTotal { get; init; }
}

public sealed class RecapMudRowVm {
    public string Label { get; init; } = "";
    public string Bbl { get; init; } = "";
}

public sealed class RecapIntervalRowVm {
    public string Interval { get; init; } = "";
    /// <summary>
    /// Counts, depths and costs are held as text, so sorting or summing these rows needs parsing
    /// them back into numbers first.
    /// </summary>
    public string ReportCount { get; init; } = "";
    public string DepthDrilled { get; init; } = "";
    public string TotalCost { get; init; } = "";
    public string StartMd { get; init; } = "";
    public string EndMd { get; init; } = "";
    public string AvgMw { get; init; } = "";
}

public sealed class RecapBolRowVm {
    public string ReportNumber { get; init; } = "";
    public string ReportDate { get; init; } = "";
    public string LeasedReceived { get; init; } = "";
    public string LeasedReturned { get; init; } = "";
    public string NonLeasedReceived { get; init; } = "";
    public string NonLeasedReturned { get; init; } = "";
}

public sealed class RecapTourRowVm {
    public string ReportNumber { get; init; } = "";
    public string ReportDate { get; init; } = "";
    public string Text { get; init; } = "";
}

public sealed class RecapInventoryRowVm {
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";
    public string TotalUsed { get; init; } = "";
    public string TotalCost { get; init; } = "";
}

/// <summary>
/// Shares Product, Unit and TotalUsed with RecapInventoryRowVm but has no common base type, so
/// changing one class leaves the other untouched.
/// </summary>
public sealed class RecapConcentrationRowVm {
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";
    public string TotalUsed { get; init; } = "";
    public string FinalConc { get; init; } = "";
}
