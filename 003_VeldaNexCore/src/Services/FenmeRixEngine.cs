/*
 * Computes the solids-control and fluids-environmental summary for one daily report. It draws on
 * the report's FenmeRix entries, the volume sheet's losses and additions, the pump sheet's solids
 * equipment, the mud sample and the inventory totals. Compute is the central step: it reads the
 * report, fills blanks in the stored waste rows, and returns daily figures plus to-date figures
 * formed by adding each stored prior total. ChainFromPrevious runs Compute on the previous report
 * and stores that report's to-date results as this report's priors. Reports must therefore be
 * chained oldest first for the running totals to accumulate. Both methods go through Ensure, so
 * calling them modifies the reports passed in.
 */
using VeldaNex.Core.Domain;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// The solids-control / fluids-environmental (FenmeRix) sheet: today's and to-date figures from the
/// report's FenmeRix data, volume sheet, pump sheet (solids equipment hours) and inventory totals.
/// To-date figures add the prior totals of <see cref="FenmeRixCumulative"/>, which
/// <see cref="ChainFromPrevious"/> takes from the previous report's to-date figures.
/// </summary>
public static class FenmeRixEngine
{
    /// <summary>Pounds in one metric tonne.</summary>
    private const decimal LbPerTonne = 2204.62m;

    /// <summary>
    /// The ??= stores the new block on the report, so every later call returns that same instance.
    /// </summary>
    public static FenmeRixReportData Ensure(DailyReport report) => report.FenmeRix ??= new FenmeRixReportData();

    public static bool HasEntries(FenmeRixReportData? f)
    {
        // A null block counts as empty. Benchmark rows count only once they have a minimum or
        // maximum target, so untouched benchmark rows do not make the sheet appear filled in.
        return f is not null
            && (f.SolidsUnits.Count > 0 || f.ShakerScreens.Count > 0 || f.ScreenInventory.Count > 0
                || f.LossClasses.Count > 0 || f.RetentionTests.Count > 0 || f.Waste.Count > 0
                || f.Displacement.Count > 0 || f.Spacers.Count > 0 || f.Filtration.Count > 0
                || f.MptTanks.Count > 0 || f.ExtraTests.Count > 0
                || f.Benchmarks.Any(b => b.TargetMin is not null || b.TargetMax is not null));
    }

    /// <summary>A loss line's stored class, else Subsurface for hole/formation lines and Surface otherwise.</summary>
    public static string ResolveLossType(FenmeRixReportData f, string? label)
    {
        // A null label is treated as empty, and labels are compared trimmed and
        // case-insensitively.
        var name = (label ?? "").Trim();
        var stored = f.LossClasses.FirstOrDefault(c =>
            string.Equals(c.Label.Trim(), name, StringComparison.OrdinalIgnoreCase));
        // A stored class is used only when its type appears in LossType.All; otherwise the keyword
        // rule below decides.
        if (stored is not null && LossType.All.Contains(stored.Type))
        {
            return stored.Type;
        }

        // For example, "Lost to formation" becomes Subsurface and "Shaker overflow" becomes
        // Surface.
        return name.Contains("hole", StringComparison.OrdinalIgnoreCase)
            || name.Contains("formation", StringComparison.OrdinalIgnoreCase)
            ? LossType.Subsurface
            : LossType.Surface;
    }

    /// <summary>Retort of cuttings: oil and water weight % of the wet sample and oil g per kg of dry cuttings.</summary>
    public static RetentionResult ComputeRetention(CuttingsRetentionTest t, decimal baseOilSg = 0.8m)
    {
        // Oil millilitres times base-oil specific gravity gives grams, so 12 ml × 0.8 = 9.6 g.
        // Water millilitres are used as grams directly.
        decimal? oilG = t.OilMl * baseOilSg;
        decimal? Pct(decimal? part, decimal? whole)
        {
            // Returns null when the part is missing or the whole is missing, zero or negative, so
            // it never divides by zero.
            return part is null || whole is not > 0m ? null : Math.Round(part.Value / whole.Value * 100m, 2);
        }

        // Gives grams of oil per kilogram of dry cuttings: 9.6 g over 80 g of dry cuttings is
        // 120.0 g/kg. With a 100 g wet sample, the oil is 9.6 % by weight.
        decimal? oilPerKg = oilG is null || t.DryMassG is not > 0m
            ? null
            : Math.Round(oilG.Value / t.DryMassG.Value * 1000m, 1);
        return new RetentionResult(t.Time ?? "", t.DepthFt, Pct(oilG, t.WetMassG), Pct(t.WaterMl, t.WetMassG), oilPerKg);
    }

    /// <summary>
    /// The report's prior totals become the previous report's to-date figures, so each day adds to
    /// the one before it. Without a previous report the stored prior totals are kept.
    /// </summary>
    public static void ChainFromPrevious(DailyReport report, DailyReport? previous)
    {
        if (previous is null)
        {
            return;
        }

        // Compute also writes a FenmeRix block and derived waste values into the previous report.
        // Its to-date figures include that report's own priors, so the previous report must
        // already have been chained.
        var s = Compute(previous);
        // PriorMdFt takes the previous report's depth, which Compute later subtracts from today's
        // depth when the sheet gives no footage.
        Ensure(report).Cumulative = new FenmeRixCumulative
        {
            PriorFootageFt = s.FootageToDateFt,
            PriorMdFt = s.MdFt,
            PriorHoleDrilledBbl = s.HoleDrilledToDateBbl,
            PriorBuiltBbl = s.BuiltToDateBbl,
            PriorSurfaceLossBbl = s.SurfaceLossToDateBbl,
            PriorSubsurfaceLossBbl = s.SubsurfaceLossToDateBbl,
            PriorWasteBbl = s.WasteToDateBbl,
            PriorWasteTonnes = s.WasteToDateTonnes,
            PriorWasteCost = s.WasteCostToDate,
            PriorEquipmentCost = s.EquipmentCostToDate,
            PriorFilteredBbl = s.FilteredToDateBbl,
            PriorCartridges = s.CartridgesToDate,
        };
    }

    /// <summary>
    /// Fills the one blank of a waste row's volume, density and weight from the other two:
    /// tonnes = bbl × 42 gal/bbl × ppg / 2204.62 lb/t, e.g. 50 bbl at 9.5 ppg is about 9.05 t.
    /// </summary>
    private static void DeriveWaste(WasteTransaction w)
    {
        // Only the first branch whose two inputs are present runs, so a row with two or three
        // blanks is left unchanged.
        if (w.WeightTonnes is null && w.VolumeBbl is not null && w.DensityPpg is not null)
        {
            w.WeightTonnes = Math.Round(w.VolumeBbl.Value * 42m * w.DensityPpg.Value / LbPerTonne, 2);
        }
        else if (w.VolumeBbl is null && w.WeightTonnes is not null && w.DensityPpg is > 0m)
        {
            // This reverses the weight formula: 9.05 t at 9.5 ppg gives 9.05 × 2204.62 / 399 ≈
            // 50.0 bbl. The density must be positive because it is the divisor.
            w.VolumeBbl = Math.Round(w.WeightTonnes.Value * LbPerTonne / (42m * w.DensityPpg.Value), 2);
        }
        else if (w.DensityPpg is null && w.WeightTonnes is not null && w.VolumeBbl is > 0m)
        {
            // The volume must be positive because it is the divisor.
            w.DensityPpg = Math.Round(w.WeightTonnes.Value * LbPerTonne / (42m * w.VolumeBbl.Value), 2);
        }
    }

    public static FenmeRixSummary Compute(DailyReport report)
    {
        var f = Ensure(report);
        // Without stored priors every prior is null, and Sum treats null as zero.
        var c = f.Cumulative ?? new FenmeRixCumulative();
        // A missing sheet is replaced by a fresh object that is not stored on the report, so all
        // its values read as empty.
        var sheet = report.WellSheet ?? new WellReportData();
        var volume = report.Volume ?? new VolumeReportData();
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        var sample = mud.CalculationSample;
        var md = report.MeasuredDepthFt ?? sheet.General.MdFt;
        // When the sheet gives no footage it is today's MD minus the prior MD, floored at zero, so
        // 10,500 ft after 10,000 ft gives 500 ft. It stays null when either depth is unknown.
        var footage = sheet.General.DepthDrilledFt
            ?? (md is not null && c.PriorMdFt is not null ? Math.Max(0m, md.Value - c.PriorMdFt.Value) : null);
        // The bit size takes precedence. Otherwise the hole ID at the current depth is used,
        // looked up only when the depth is positive.
        var hole = sheet.Bit.SizeIn ?? (md is > 0m ? WellboreSimulator.ResolveHoleIdAtDepth(sheet, md.Value) : null);
        // At 8.5 in and 500 ft, the hole drilled is 8.5² / 1029.4 × 500 ≈ 35.09 bbl.
        decimal? holeBbl = footage is null || hole is null ? null : WellboreSimulator.HoleVolumeBbl(hole.Value, footage.Value);
        decimal Sum(decimal? prior, decimal today)
        {
            return (prior ?? 0m) + today;
        }

        // Lines with no volume or zero volume are dropped from both the loss list and the totals.
        var losses = volume.Losses.Where(l => l.Bbl is not null and not 0m)
            .Select(l => new LossResult(l.Label, ResolveLossType(f, l.Label), l.Bbl)).ToList();
        var surface = losses.Where(l => l.Type == LossType.Surface).Sum(l => l.Bbl ?? 0m);
        var subsurface = losses.Where(l => l.Type == LossType.Subsurface).Sum(l => l.Bbl ?? 0m);
        var built = volume.Additions.Sum(a => a.Bbl ?? 0m);

        // Solids units: hours, screen and underflow weight come from the pump sheet's equipment row of the same name.
        var mw = sample.MudWeightPpg ?? mud.MudWeightPpg ?? 0m;
        // The low-gravity solids density is specific gravity × 8.33 ppg, so the default 2.6 gives
        // 21.658 ppg.
        var lgsPpg = (mud.SolidsConstants.LgsSpecificGravity ?? 2.6m) * 8.33m;
        var units = f.SolidsUnits.Where(u => !string.IsNullOrWhiteSpace(u.Equipment)).Select(u =>
        {
            // The first equipment row whose trimmed name matches case-insensitively supplies the
            // hours, screen and underflow weight. Without a match these stay null, and so does the
            // discharge.
            var eq = report.Pump?.SolidsEquipment.FirstOrDefault(e =>
                string.Equals(e.Equipment?.Trim(), u.Equipment.Trim(), StringComparison.OrdinalIgnoreCase));
            // Any charge status other than Full or Standby costs nothing.
            var charge = u.Charge switch
            {
                SolidsChargeStatus.Full => u.DayRate,
                SolidsChargeStatus.Standby => u.StandbyRate,
                _ => 0m,
            };
            // Converts gpm running for the equipment hours into barrels: 10 gpm for 12 h is 10 ×
            // 60 × 12 / 42 ≈ 171.43 bbl.
            decimal? discharge = u.DischargeRateGpm is null || eq?.Hours is null
                ? null
                : u.DischargeRateGpm * 60m * eq.Hours / 42m;
            // The solids fraction of the underflow is (underflow − mud weight) / (LGS − mud
            // weight), clamped to 0–1. With 10 ppg mud, 21.658 ppg LGS and 16 ppg underflow it is
            // 6 / 11.658 ≈ 0.515. The fraction requires LGS to be heavier than the mud.
            decimal? fraction = eq?.UnderflowPpg is > 0m && lgsPpg > mw
                ? Math.Clamp((eq.UnderflowPpg.Value - mw) / (lgsPpg - mw), 0m, 1m)
                : null;
            // If either discharge or fraction is null, the solids removed, their weight in pounds
            // (bbl × 42 gal × LGS ppg) and the fluid discarded are all null. The cost treats a
            // missing unit count as 1.
            decimal? removed = discharge * fraction;
            return new SolidsUnitResult(u.Equipment, charge, u.Units, eq?.Hours, eq?.Screen ?? "", eq?.UnderflowPpg,
                discharge, fraction, removed, removed * 42m * lgsPpg, discharge - removed, charge * (u.Units ?? 1m));
        }).ToList();
        var equipmentCost = units.Sum(u => u.Cost ?? 0m);
        var solidsRemoved = units.Sum(u => u.SolidsRemovedBbl ?? 0m);

        // Screens left equal start plus received minus returned minus installed, summed over
        // shaker entries with the same name: 20 + 10 − 2 − 5 = 23.
        var screens = f.ScreenInventory.Select(s =>
        {
            var used = f.ShakerScreens
                .Where(x => string.Equals(x.Screen.Trim(), s.Screen.Trim(), StringComparison.OrdinalIgnoreCase))
                .Sum(x => x.Installed ?? 0m);
            return new ScreenInventoryResult(s.Screen, s.Start, s.Received, s.Returned, used,
                (s.Start ?? 0m) + (s.Received ?? 0m) - (s.Returned ?? 0m) - used);
        }).ToList();

        // The mud's base-oil specific gravity is used when positive; otherwise 0.8 applies.
        var retention = f.RetentionTests
            .Select(t => ComputeRetention(t, mud.BaseOilSg is > 0m ? mud.BaseOilSg.Value : 0.8m)).ToList();
        // Dividing g/kg by 10 gives percent by weight, so 120 g/kg becomes 12 %. Tests without a
        // positive dry mass are left out of the average.
        var roc = retention.Where(r => r.OilGPerKgDry is not null).Select(r => r.OilGPerKgDry!.Value / 10m).ToList();

        // Each row's blank volume, density or weight is derived first, so the totals include it.
        foreach (var w in f.Waste)
        {
            DeriveWaste(w);
        }

        // Rows without a handling method are grouped under an empty key. Each group's cost is
        // transport plus disposal, with missing amounts counted as zero.
        var waste = f.Waste.GroupBy(w => w.Handling ?? "").Select(g => new WasteHandlingTotal(g.Key,
            g.Sum(w => w.VolumeBbl ?? 0m), g.Sum(w => w.WeightTonnes ?? 0m), g.Sum(w => w.Loads ?? 0m),
            g.Sum(w => (w.TransportCost ?? 0m) + (w.DisposalCost ?? 0m)))).ToList();
        decimal wasteBbl = waste.Sum(w => w.VolumeBbl);
        decimal wasteT = waste.Sum(w => w.WeightTonnes);
        decimal wasteCost = waste.Sum(w => w.Cost);

        // Turbidity removal is (NTU in − NTU out) / NTU in × 100, so 50 in and 5 out gives 90.0 %.
        // It is null without a positive inlet reading and an outlet reading.
        var filtration = f.Filtration.Select(r => new FiltrationResult(r.Unit, r.Media ?? "", r.MicronRating,
            r.CartridgesUsed, r.Hours, r.VolumeFilteredBbl, r.NtuIn, r.NtuOut,
            r.NtuIn is > 0m && r.NtuOut is not null
                ? Math.Round((r.NtuIn.Value - r.NtuOut.Value) / r.NtuIn.Value * 100m, 1)
                : null)).ToList();
        decimal filtered = filtration.Sum(r => r.VolumeFilteredBbl ?? 0m);
        decimal cartridges = filtration.Sum(r => r.CartridgesUsed ?? 0m);
        var mpt = f.MptTanks.Sum(t => t.VolumeBbl ?? 0m);
        // A report without inventory data reads its totals from an empty inventory object.
        var totals = (report.Inventory ?? new InventoryReportData()).Totals;

        // Maps benchmark keys to today's values. Rheology readings come from the calculation
        // sample, and "ty" is 2 × Fann 3 − Fann 6 (5 and 7 give 3). "daily" is the volume built
        // and "losses" is the subsurface loss only. "cost" is the daily inventory total per barrel
        // built, null when nothing was built. "wbm" is the built volume only when the mud system
        // type equals AppDefaults.DefaultMudSystemType ignoring case. Any other key gives null.
        decimal? Today(string key)
        {
            return key switch
            {
                "pv" => sample.PlasticViscosityCp,
                "yp" => sample.YieldPointLbPer100ft2,
                "ty" => sample.Fann3 is null || sample.Fann6 is null ? null : 2m * sample.Fann3 - sample.Fann6,
                "g10s" => sample.Gel10Sec,
                "g10m" => sample.Gel10Min,
                "g30m" => sample.Gel30Min,
                "es" => sample.ElectricalStabilityV,
                "daily" => built,
                "losses" => subsurface,
                "cost" => built > 0m ? totals.DailyTotal / built : null,
                "wbm" => string.Equals(mud.MudSystemType, AppDefaults.DefaultMudSystemType, StringComparison.OrdinalIgnoreCase)
                    ? built
                    : null,
                _ => null,
            };
        }

        // Only "daily", "wbm" and "losses" have running totals. "daily" and "wbm" both add today's
        // built volume to PriorBuiltBbl, and "wbm" stays null whenever its today value is null.
        decimal? ToDate(string key)
        {
            return key switch
            {
                "daily" or "wbm" => Today(key) is null ? null : Sum(c.PriorBuiltBbl, built),
                "losses" => Sum(c.PriorSubsurfaceLossBbl, subsurface),
                _ => null,
            };
        }

        // A lifted comparison with a null bound is false, so a missing bound never triggers. A row
        // with only a minimum of 9 and a value of 12 is therefore On target.
        string Status(decimal? v, BenchmarkRow b)
        {
            return v is null || (b.TargetMin is null && b.TargetMax is null) ? "No data"
                : v < b.TargetMin ? "Below target"
                : v > b.TargetMax ? "Above target"
                : "On target";
        }

        // To-date footage and hole volume keep the prior total when today's value is unknown; the
        // other to-date figures add today's amount. Solids-removal efficiency is solids removed
        // over hole drilled, in percent. The displacement Max and Min return null on an empty
        // list. The MPT density is a volume-weighted average, with a missing tank density counted
        // as 0 ppg.
        return new FenmeRixSummary
        {
            MdFt = md,
            FootageFt = footage,
            FootageToDateFt = footage is null ? c.PriorFootageFt : Sum(c.PriorFootageFt, footage.Value),
            HoleSizeIn = hole,
            HoleDrilledBbl = holeBbl,
            HoleDrilledToDateBbl = holeBbl is null ? c.PriorHoleDrilledBbl : Sum(c.PriorHoleDrilledBbl, holeBbl.Value),
            DailyMudCost = totals.DailyTotal,
            CumulativeMudCost = totals.CumulativeTotal,
            BuiltBbl = built,
            BuiltToDateBbl = Sum(c.PriorBuiltBbl, built),
            Losses = losses,
            SurfaceLossBbl = surface,
            SubsurfaceLossBbl = subsurface,
            SurfaceLossToDateBbl = Sum(c.PriorSurfaceLossBbl, surface),
            SubsurfaceLossToDateBbl = Sum(c.PriorSubsurfaceLossBbl, subsurface),
            VolumeNotAccountedForBbl = volume.Footer?.VolumeDifferenceBbl,
            SolidsUnits = units,
            EquipmentCost = equipmentCost,
            EquipmentCostToDate = Sum(c.PriorEquipmentCost, equipmentCost),
            SolidsRemovedBbl = solidsRemoved,
            FluidDiscardedBbl = units.Sum(u => u.FluidDiscardedBbl ?? 0m),
            SolidsRemovalEfficiencyPercent = holeBbl is > 0m ? Math.Round(solidsRemoved / holeBbl.Value * 100m, 1) : null,
            ScreenInventory = screens,
            ScreensInstalled = f.ShakerScreens.Sum(s => s.Installed ?? 0m),
            ScreensRemoved = f.ShakerScreens.Sum(s => s.Removed ?? 0m),
            Retention = retention,
            AverageRocPercent = roc.Count > 0 ? Math.Round(roc.Average(), 2) : null,
            WasteByHandling = waste,
            WasteBbl = wasteBbl,
            WasteTonnes = wasteT,
            WasteCost = wasteCost,
            WasteToDateBbl = Sum(c.PriorWasteBbl, wasteBbl),
            WasteToDateTonnes = Sum(c.PriorWasteTonnes, wasteT),
            WasteCostToDate = Sum(c.PriorWasteCost, wasteCost),
            DisplacementPumpedBbl = f.Displacement.Max(d => d.VolumePumpedBbl),
            DisplacementFinalNtu = f.Displacement.LastOrDefault(d => d.Ntu is not null)?.Ntu,
            DisplacementMinNtu = f.Displacement.Min(d => d.Ntu),
            SpacerTotalBbl = f.Spacers.Sum(s => s.VolumeBbl ?? 0m),
            Filtration = filtration,
            FilteredBbl = filtered,
            FilteredToDateBbl = Sum(c.PriorFilteredBbl, filtered),
            Cartridges = cartridges,
            CartridgesToDate = Sum(c.PriorCartridges, cartridges),
            MptTotalBbl = mpt,
            MptAverageDensityPpg = mpt > 0m ? f.MptTanks.Sum(t => (t.VolumeBbl ?? 0m) * (t.DensityPpg ?? 0m)) / mpt : null,
            Benchmarks = f.Benchmarks.Select(b => new BenchmarkResult(b.Key, b.Label, b.Unit, Today(b.Key), ToDate(b.Key),
                b.TargetMin, b.TargetMax, Status(Today(b.Key), b))).ToList(),
        };
    }
}
