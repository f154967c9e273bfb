/*
 * Defines string-only rows that views bind to when showing output tables: geometry intervals,
 * circulation paths, per-section hydraulics, solids samples, label-value metrics, cost items and
 * cost groups. Every property is init-only and defaults to an empty string, so a row built without
 * a value shows blank text rather than null. Rows hold text only, so any formatting of values
 * happens where the rows are created.
 */
using System.Text.Json;

namespace App.Client.Maui.ViewModels;

public sealed class OutputGeometryDisplayRow
{
    public string Description { get; init; } = string.Empty;
    public string StartFt { get; init; } = string.Empty;
    public string EndFt { get; init; } = string.Empty;
    public string VolumeBbl { get; init; } = string.Empty;
    public string VolumeBblPerFt { get; init; } = string.Empty;
}

public sealed class OutputCirculationDisplayRow
{
    public string Path { get; init; } = string.Empty;
    public string Minutes { get; init; } = string.Empty;
    public string Strokes { get; init; } = string.Empty;
}

/// <summary>
/// Holds one section's name and length plus eleven further text columns.
/// </summary>
public sealed class OutputHydraulicsDisplayRow
{
    public string Section { get; init; } = string.Empty;
    public string LengthFt { get; init; } = string.Empty;
    public string AnnVel { get; init; } = string.Empty;
    public string CritVel { get; init; } = string.Empty;
    public string CritRate { get; init; } = string.Empty;
    public string CritRe { get; init; } = string.Empty;
    public string AnnRe { get; init; } = string.Empty;
    public string EffVisc { get; init; } = string.Empty;
    public string Flow { get; init; } = string.Empty;
    public string Ecd { get; init; } = string.Empty;
    public string Cci { get; init; } = string.Empty;
    public string PressureDrop { get; init; } = string.Empty;
    public string SlipVel { get; init; } = string.Empty;
}

/// <summary>
/// Holds one metric per row, with values for four samples in side-by-side columns.
/// </summary>
public sealed class OutputSolidsDisplayRow
{
    public string Metric { get; init; } = string.Empty;
    public string Sample1 { get; init; } = string.Empty;
    public string Sample2 { get; init; } = string.Empty;
    public string Sample3 { get; init; } = string.Empty;
    public string Sample4 { get; init; } = string.Empty;
}

/// <summary>
/// A generic two-column row: a label and its value.
/// </summary>
public sealed class OutputMetricDisplayRow
{
    public string Label { get; init; } = string.Empty;
    public string Value { get; init; } = string.Empty;
}

public sealed class OutputCostDisplayRow
{
    public string Name { get; init; } = string.Empty;
    public string Unit { get; init; } = string.Empty;
    public string Usage { get; init; } = string.Empty;
    public string Price { get; init; } = string.Empty;
    public string Cost { get; init; } = string.Empty;
}

/// <summary>
/// A per-group summary holding the daily cost, cumulative value and percent, all as text.
/// </summary>
public sealed class OutputCostGroupDisplayRow
{
    public string Group { get; init; } = string.Empty;
    public string DailyCost { get; init; } = string.Empty;
    public string Cumulative { get; init; } = string.Empty;
    public string Percent { get; init; } = string.Empty;
}
