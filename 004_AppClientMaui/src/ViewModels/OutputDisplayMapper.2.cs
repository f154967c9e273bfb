/*
 * Copies a report output snapshot onto the main shell view model as display strings, and resets
 * those same outputs. ApplySnapshot sets the schematic and depth values, then rebuilds each output
 * collection through Fill, formatting numbers with one of two Fmt overloads. Clear restores the
 * defaults ApplySnapshot falls back to.
 */
using System;
using System.Globalization;
using System.Linq;
using App.Client.Maui.ViewModels;
using VeldaNex.Core;
using VeldaNex.Core.Services;


namespace App.Client.Maui.ViewModels;

public static class OutputDisplayMapper
{
    /// <summary>
    /// Rounds to two places with midpoints away from zero, so 2.345 becomes 2.35, then formats with
    /// the General pattern in invariant culture. One-argument calls such as Fmt(r.DailyCost) bind
    /// here, because C# prefers the overload that needs no default argument.
    /// </summary>
    static string Fmt(System.Nullable<decimal> v)
    {
        if (!v.HasValue) return VeldaNex.Core.NumberDisplay.Null;
        return Math.Round(v.Value,
            2,
            MidpointRounding.AwayFromZero).ToString(VeldaNex.Core.NumberDisplay.General, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A missing value gives NumberDisplay.Null. So does a null result from NumberDisplay.Format,
    /// so a cell never ends up null.
    /// </summary>
    static string Fmt(decimal? v, int decimals = 2) => v.HasValue ? (NumberDisplay.Format(v, decimals) ?? NumberDisplay.Null) : NumberDisplay.Null;

    public static void ApplySnapshot(VeldaNex.Core.Services.ReportOutputSnapshot snap, MainShellViewModel vm)
    {
        vm.SchematicSegments = snap.Schematic;
        // When the snapshot has no maximum depth, 1000 is used, which matches the value Clear
        // sets.
        vm.OutputMaxMdFt = snap.MaxMdFt ?? 1000m;
        vm.OutputCurrentMdFt = snap.MeasuredDepthFt ?? 0m;

        Fill(vm.OutputGeometry, snap.Geometry.Select(r => new OutputGeometryDisplayRow
        {
            Description = r.Description,
            StartFt = Fmt(r.StartFt, 0), EndFt = Fmt(r.EndFt, 0),
            VolumeBbl = Fmt(r.VolumeBbl, 2), VolumeBblPerFt = Fmt(r.VolumeBblPerFt, 3),
        }));
        Fill(vm.OutputCirculation, snap.Circulation.Select(r => new OutputCirculationDisplayRow
        {
            Path = r.Path, Minutes = Fmt(r.Minutes, 2), Strokes = Fmt(r.Strokes, 0),
        }));
        Fill(vm.OutputHydraulics, snap.AnnularHydraulics.Select(r => new OutputHydraulicsDisplayRow
        {
            Section = r.Section,
            LengthFt = Fmt(r.LengthFt, 0),
            AnnVel = Fmt(r.AnnularVelocityFtMin, 1),
            CritVel = Fmt(r.CriticalVelocityFtMin, 1),
            CritRate = Fmt(r.CriticalRateGpm, 0),
            CritRe = Fmt(r.CriticalRe, 0),
            AnnRe = Fmt(r.AnnularRe, 0),
            EffVisc = Fmt(r.EffectiveViscosityCp, 1),
            Flow = r.FlowType ?? NumberDisplay.Null,
            Ecd = Fmt(r.EcdPpg, 2),
            Cci = Fmt(r.Cci, 2),
            PressureDrop = Fmt(r.PressureDropPsi, 0),
            SlipVel = Fmt(r.SlipVelocityFtMin, 1),
        }));
        Fill(vm.OutputSolids, snap.SolidsAnalysis.Select(r => new OutputSolidsDisplayRow
        {
            Metric = r.Metric,
            Sample1 = Fmt(r.Sample1, 2),
            Sample2 = Fmt(r.Sample2, 2),
            Sample3 = Fmt(r.Sample3, 2),
            Sample4 = Fmt(r.Sample4, 2),
        }));
        Fill(vm.OutputBitHydraulics, snap.BitHydraulics.Select(r => new OutputMetricDisplayRow
        {
            Label = r.Label == "Section" ?  "Nozzle/Port" : r.Label,
            Value = !string.IsNullOrEmpty(r.Text) ? r.Text : Fmt(r.Value, r.Decimals),
        }));
        Fill(vm.OutputVolumes, snap.Volumes.Select(r => new OutputMetricDisplayRow
        {
            Label = r.Label, Value = Fmt(r.Value, r.Decimals),
        }));
        Fill(vm.OutputCost, snap.CostLines.Select(Map));
        Fill(vm.OutputCostByProduct, snap.CostByProduct.Select(Map));
        Fill(vm.OutputCostByGroup, snap.CostByGroup.Select(r => new OutputCostGroupDisplayRow
        {
            Group = r.Group, DailyCost = Fmt(r.DailyCost),
            Cumulative = Fmt(r.CumulativeCost),
            Percent = r.PercentOfTotal is null ? NumberDisplay.Null : $"{r.PercentOfTotal:F1}{NumberDisplay.Percent}",
        }));
    }

    /// <summary>
    /// Shared by the cost-line and cost-by-product tables. Usage is formatted through
    /// NumberDisplay.Format, while Price and Cost go through the rounding overload.
    /// </summary>
    static OutputCostDisplayRow Map(VeldaNex.Core.Services.OutputCostRow r) => new()
    {
        Name = r.Name,
        Unit = r.Unit,
        Usage = Fmt(r.Usage, 2),
        Price = Fmt(r.Price),
        Cost = Fmt(r.Cost),
    };

    /// <summary>
    /// Leaves every collection empty and the depth values at their defaults, the same state a
    /// snapshot with no rows and no depths would leave.
    /// </summary>
    public static void Clear(MainShellViewModel vm)
    {
        vm.SchematicSegments = System.Array.Empty<VeldaNex.Core.Services.WellboreSimulator.Segment>();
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
    /// Clears before adding, so each call replaces the rows instead of appending. The source is
    /// enumerated once, lazily, while items are added.
    /// </summary>
    static void Fill<T>(System.Collections.ObjectModel.ObservableCollection<T> target, System.Collections.Generic.IEnumerable<T> source)
    {
        target.Clear();
        foreach (var item in source) target.Add(item);
    }
}
