/*
 * Declares row models for the recap grids and summaries. Every property is set only through an
 * object initializer and, except for one flag, is a string that defaults to empty, so a bound cell
 * left unset shows blank rather than null. Numbers, dates and costs arrive already formatted as
 * text, so these types do no parsing, rounding or unit conversion; any change of format must be
 * made where the rows are built. RecapCostGroupVm carries the only non-text member, IsTotal, which
 * marks a total line apart from ordinary blocks.
 */
using App.Client.Maui.Data;
using App.Client.Maui.Localization;
using App.Core.Data;
using App.Core.Recap;
using App.Core.Recap.Sections;
using App.Core.Session;
using App.Core.Transfers;
using App.Core.UI;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>One row of the Daily Drilling Report grid (per-report summary).</summary>
public sealed class RecapRowVm
{
    /// <summary>
    /// Kept as text, so any sorting on this column is textual and "10" orders before "9".
    /// </summary>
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
    /// Daily and cumulative cost are independent strings; nothing here keeps CumulativeCost
    /// consistent with the sum of earlier DailyCost values.
    /// </summary>
    public string DailyCost { get; init; } = "";
    public string CumulativeCost { get; init; } = "";
    public string DepthDrilled { get; init; } = "";
    public string AdditionBbl { get; init; } = "";
    public string LossBbl { get; init; } = "";
    public string Activity { get; init; } = "";
    public string RecapRemarks { get; init; } = "";
}

/// <summary>One row of the daily cost grid (cumulative).</summary>
public sealed class RecapCostRowVm
{
    public string Category { get; init; } = "";
    public string Name { get; init; } = "";
    public string Unit { get; init; } = "";
    public string TotalUsed { get; init; } = "";
    public string TotalCost { get; init; } = "";
}

/// <summary>One block of the Mud Cost / Additives / Services summary.</summary>
public sealed class RecapCostGroupVm
{
    public string Label { get; init; } = "";
    public string Amount { get; init; } = "";
    /// <summary>
    /// Defaults to false, so a block is an ordinary line unless the builder sets it.
    /// </summary>
    public bool IsTotal { get; init; }
}

/// <summary>
/// Pairs a Label with its Bbl figure, both held as display text.
/// </summary>
public sealed class RecapMudRowVm
{
    public string Label { get; init; } = "";
    public string Bbl { get; init; } = "";
}

/// <summary>
/// One summary row per Interval; its counts, depths, cost and averages are all pre-rendered
/// strings.
/// </summary>
public sealed class RecapIntervalRowVm
{
    public string Interval { get; init; } = "";
    public string ReportCount { get; init; } = "";
    public string DepthDrilled { get; init; } = "";
    public string TotalCost { get; init; } = "";
    public string StartMd { get; init; } = "";
    public string EndMd { get; init; } = "";
    public string AvgMw { get; init; } = "";
}

/// <summary>
/// Per-report row with separate received and returned columns for leased and non-leased items.
/// </summary>
public sealed class RecapBolRowVm
{
    public string ReportNumber { get; init; } = "";
    public string ReportDate { get; init; } = "";
    public string LeasedReceived { get; init; } = "";
    public string LeasedReturned { get; init; } = "";
    public string NonLeasedReceived { get; init; } = "";
    public string NonLeasedReturned { get; init; } = "";
}

/// <summary>
/// Holds one report's text, keyed for display by its number and date.
/// </summary>
public sealed class RecapTourRowVm
{
    public string ReportNumber { get; init; } = "";
    public string ReportDate { get; init; } = "";
    public string Text { get; init; } = "";
}

public sealed class RecapInventoryRowVm
{
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";
    public string TotalUsed { get; init; } = "";
    public string TotalCost { get; init; } = "";
}

/// <summary>
/// Same shape as RecapInventoryRowVm but with FinalConc in place of TotalCost.
/// </summary>
public sealed class RecapConcentrationRowVm
{
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";
    public string TotalUsed { get; init; } = "";
    public string FinalConc { get; init; } = "";
}
