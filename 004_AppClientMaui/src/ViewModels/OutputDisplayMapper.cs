/*
 * Turns a report output snapshot into text rows for the main shell view model's output tables, and
 * sets its schematic and depth values. ApplySnapshot projects each snapshot list into a display
 * row type and refills the matching collection. Numbers get a fixed count of decimals per column,
 * money gets two, and missing values show as a dash. Clear resets the same properties and
 * collections to the defaults ApplySnapshot uses for missing depths.
 */
using System.Collections.ObjectModel;
using VeldaNex.Core;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Each display row holds only preformatted strings, which default to empty, so the view binds
/// finished text.
/// </summary>
public sealed class OutputGeometryDisplayRow
{
    public string Description { get; init; } = "";
    public string StartFt { get; init; } = "";
    public string EndFt { get; init; } = "";
    public string VolumeBbl { get; init; } = "";
    public string VolumeBblPerFt { get; init; } = "";
}

public sealed class OutputCirculationDisplayRow
{
    public string Path { get; init; } = "";
    public string Minutes { get; init; } = "";
    public string Strokes { get; init; } = "";
}

public sealed class OutputHydraulicsDisplayRow
{
    public string Section { get; init; } = "";
    public string LengthFt { get; init; } = "";
    public string AnnVel { get; init; } = "";
    public string CritVel { get; init; } = "";
    public string CritRate { get; init; } = "";
    public string CritRe { get; init; } = "";
    public string AnnRe { get; init; } = "";
    public string EffVisc { get; init; } = "";
    public string Flow { get; init; } = "";
    public string Ecd { get; init; } = "";
    public string Cci { get; init; } = "";
    public string PressureDrop { get; init; } = "";
    public string SlipVel { get; init; } = "";
}

public sealed class OutputSolidsDisplayRow
{
    public string Metric { get; init; } = "";
    public string Sample1 { get; init; } = "";
    public string Sample2 { get; init; } = "";
    public string Sample3 { get; init; } = "";
    public string Sample4 { get; init; } = "";
}

public sealed class OutputMetricDisplayRow
{
    public string Label { get; init; } = "";
    public string Value { get; init; } = "";
}

public sealed class OutputCostDisplayRow
{
    public string Name { get; init; } = "";
    public string Unit { get; init; } = "";
    public string Usage { get; init; } = "";
    public string Price { get; init; } = "";
    public string Cost { get; init; } = "";
}

public sealed class OutputCostGroupDisplayRow
{
    public string Group { get; init; } = "";
    public string DailyCost { get; init; } = "";
    public string Cumulative { get; init; } = "";
    public string Percent { get; init; } = "";
}

public static class OutputDisplayMapper
{
    /// <summary>
    /// Rounds half away from zero to two places, then formats with group separators under the
    /// invariant culture. For example, 1234.565 becomes 1,234.57, and null becomes a dash.
    /// </summary>
    private static string Money(decimal? v) =>
        v is null ? "—" : decimal.Round(v.Value, 2, MidpointRounding.AwayFromZero).ToString("N2", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Null gives a dash before any formatting is tried, and a null result from
    /// NumberDisplay.Format also falls back to the dash. Decimals default to two.
    /// </summary>
    private static string F(decimal? v, int dec = 2) => v is null ? "—" : NumberDisplay.Format(v, dec) ?? "—";

    public static void ApplySnapshot(ReportOutputSnapshot snap, MainShellViewModel vm)
    {
        vm.SchematicSegments = snap.Schematic;
        // A missing maximum depth falls back to 1000 ft and a missing current depth to 0, the same
        // values Clear sets.
        vm.OutputMaxMdFt = snap.MaxMdFt ?? 1000m;
        vm.OutputCurrentMdFt = snap.MeasuredDepthFt ?? 0m;

        // Decimals differ per column: depths show none, volumes show two and volume per foot shows
        // three.
        Replace(vm.OutputGeometry, snap.Geometry.Select(g => new OutputGeometryDisplayRow
        {
            Description = g.Description,
            StartFt = F(g.StartFt, 0),
            EndFt = F(g.EndFt, 0),
            VolumeBbl = F(g.VolumeBbl, 2),
            VolumeBblPerFt = F(g.VolumeBblPerFt, 3),
        }));

        Replace(vm.OutputCirculation, snap.Circulation.Select(c => new OutputCirculationDisplayRow
        {
            Path = c.Path,
            Minutes = F(c.Minutes),
            Strokes = F(c.Strokes, 0),
        }));

        Replace(vm.OutputHydraulics, snap.AnnularHydraulics.Select(h => new OutputHydraulicsDisplayRow
        {
            Section = h.Section,
            LengthFt = F(h.LengthFt, 0),
            AnnVel = F(h.AnnularVelocityFtMin, 1),
            CritVel = F(h.CriticalVelocityFtMin, 1),
            CritRate = F(h.CriticalRateGpm, 0),
            CritRe = F(h.CriticalRe, 0),
            AnnRe = F(h.AnnularRe, 0),
            EffVisc = F(h.EffectiveViscosityCp, 1),
            Flow = h.FlowType ?? "",
            Ecd = F(h.EcdPpg, 2),
            Cci = F(h.Cci, 2),
            PressureDrop = F(h.PressureDropPsi, 0),
            SlipVel = F(h.SlipVelocityFtMin, 1),
        }));

        Replace(vm.OutputSolids, snap.SolidsAnalysis.Select(s => new OutputSolidsDisplayRow
        {
            Metric = s.Metric,
            Sample1 = F(s.Sample1),
            Sample2 = F(s.Sample2),
            Sample3 = F(s.Sample3),
            Sample4 = F(s.Sample4),
        }));

        // The HSI label gains its units. A non-empty Text is shown as given in place of the value
        // formatted with its own decimal count.
        Replace(vm.OutputBitHydraulics, snap.BitHydraulics.Select(m => new OutputMetricDisplayRow
        {
            Label = m.Label == "HSI" ? "HSI (HP/in²)" : m.Label,
            Value = !string.IsNullOrEmpty(m.Text) ? m.Text : F(m.Value, m.Decimals),
        }));

        Replace(vm.OutputVolumes, snap.Volumes.Select(m => new OutputMetricDisplayRow
        {
            Label = m.Label,
            Value = F(m.Value, m.Decimals),
        }));

        // Cost lines and per-product costs share MapCost, so both tables format alike.
        Replace(vm.OutputCost, snap.CostLines.Select(MapCost));
        Replace(vm.OutputCostByProduct, snap.CostByProduct.Select(MapCost));
        // Percent uses the pattern 0.#, which gives at most one decimal and none for whole
        // numbers: 12.34 shows 12.3% and 50 shows 50%. A null percent shows a dash.
        Replace(vm.OutputCostByGroup, snap.CostByGroup.Select(g => new OutputCostGroupDisplayRow
        {
            Group = g.Group,
            DailyCost = Money(g.DailyCost),
            Cumulative = Money(g.CumulativeCost),
            Percent = g.PercentOfTotal is null ? "—" : $"{g.PercentOfTotal:0.#}%",
        }));
    }

    private static OutputCostDisplayRow MapCost(OutputCostRow c) => new()
    {
        Name = c.Name,
        Unit = c.Unit,
        Usage = F(c.Usage),
        Price = Money(c.Price),
        Cost = Money(c.Cost),
    };

    /// <summary>
    /// Empties all nine collections ApplySnapshot fills and restores the schematic and depth
    /// defaults it uses for missing values.
    /// </summary>
    public static void Clear(MainShellViewModel vm)
    {
        vm.SchematicSegments = [];
        vm.OutputMaxMdFt = 1000m;
        vm.OutputCurrentMdFt = 0m;
        vm.OutputGeometry.Clear();
        vm.OutputCirculation.Clear();
        vm.OutputHydraulics.Clear();
        vm.OutputSolids.Clear();
        vm.OutputBitHydraulics.Clear();
        vm.OutputVolumes.Clear();
        vm.OutputCost.Clear();
        vm.OutputCostByProduct.Clear();
        vm.OutputCostByGroup.Clear();
    }

    /// <summary>
    /// Always clears and re-adds, unlike OptionList.Replace. Each apply therefore raises a reset
    /// plus one add notification per row, even when the rows are unchanged.
    /// </summary>
    private static void Replace<T>(ObservableCollection<T> target, IEnumerable<T> items)
    {
        target.Clear();
        foreach (var item in items)
            target.Add(item);
    }
}
