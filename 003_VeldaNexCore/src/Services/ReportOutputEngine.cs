/*
 * Builds the data for the Output Sheet of one daily report: well geometry, volumes, circulation
 * times and strokes, annular and bit hydraulics, a solids split and cost tables. Calculate first
 * runs the sheet engines for the well, mud, volume, pump, concentration and inventory sections, so
 * that every later step reads recalculated values. It then resolves a working depth and takes
 * density, flow and rheology inputs, with fixed defaults where the data is missing. The annular
 * sections from WellboreSimulator are built once and shared by the geometry, volume and hydraulics
 * builders. Cost groups add the current inventory totals to sums taken from earlier reports of the
 * same well.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Engineering;

namespace VeldaNex.Core.Services;

/// <summary>
/// Live well/report output model for the Output Sheet: geometry, volumes, circulation,
/// hydraulics, solids, and cost.
/// </summary>
public static class ReportOutputEngine
{
    /// <summary>
    /// Each report section that exists is recalculated in place and so changes on the report; a
    /// missing section is replaced by a new empty instance that is used only for this call. The
    /// optional prior reports feed only the cumulative cost columns.
    /// </summary>
    public static ReportOutputSnapshot Calculate(Well well, DailyReport report, IReadOnlyList<DailyReport>? priorReports = null)
    {
        var wellSheet = report.WellSheet ?? new WellReportData();
        // The well sheet must be recalculated before depth, geometry and TFA are read from it
        // below.
        WellSheetEngines.Recalculate(wellSheet, true);

        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        MudSheetEngines.Recalculate(mud);

        var volume = report.Volume ?? new VolumeReportData();
        VolumeBalanceEngine.Recalculate(volume);

        var pump = report.Pump ?? new PumpReportData();
        PumpTotalsEngine.Recalculate(pump, true);

        // The result is not read here; when the report has a concentration section, the call only
        // recalculates it in place.
        ConcentrationEngine.Recalculate(report.Concentration ?? new ConcentrationReportData());

        var inventory = report.Inventory ?? new InventoryReportData();
        // The inventory's own previous total is passed back in, so the recalculation keeps its
        // stored cumulative base.
        InventoryCostEngine.Recalculate(inventory, inventory.Totals.PreviousTotal);

        // Depth comes from the report if set, otherwise from the well sheet's general MD,
        // otherwise from the mud sheet depth.
        var mdFt = report.MeasuredDepthFt
            ?? (wellSheet.General.MdFt is { } mdFromSheet ? mdFromSheet : mud.DepthFt);
        // A missing or non-positive depth falls back to the deepest casing shoe or open-hole MD,
        // or 0 if neither is recorded.
        if (mdFt is null or <= 0m)
            mdFt = ResolveDepth(wellSheet, mdFt);
        // MaxMd is never shallower than the working depth: for example, an MD of 8000 with an
        // open-hole MD of 9500 gives 9500.
        var maxMd = ResolveDepth(wellSheet, mdFt);
        // Calculation-sample values take priority, with defaults of 9.0 ppg, PV 20 cp, YP 10, LGS
        // SG 2.6 and HGS SG 4.2.
        var densityPpg = (double)(mud.CalculationSample.MudWeightPpg ?? mud.MudWeightPpg ?? 9.0m);
        var effectiveFlowGpm = (double)(PumpTotalsEngine.ResolveEffectiveFlowGpm(pump) ?? 0m);
        var api = (double)(mud.CalculationSample.PlasticViscosityCp ?? 20m);
        var ty = (double)(mud.CalculationSample.YieldPointLbPer100ft2 ?? 10m);
        var lgsSg = (double)(mud.SolidsConstants.LgsSpecificGravity ?? 2.6m);
        var hgsSg = (double)(mud.SolidsConstants.HgsSpecificGravity ?? 4.2m);

        // These sections are cut at the working depth and are reused by the geometry, volume and
        // hydraulics builders.
        var annularSections = WellboreSimulator.BuildAnnularGeometry(wellSheet, mdFt);

        var snapshot = new ReportOutputSnapshot
        {
            MeasuredDepthFt = mdFt,
            MaxMdFt = maxMd,
            Schematic = WellboreSimulator.BuildSegments(wellSheet, mdFt),
            Geometry = BuildGeometry(annularSections),
            Volumes = BuildVolumeMetrics(wellSheet, volume, mdFt, annularSections)
        };

        // Circulation reads the volume rows by label, so it must run after Volumes is set.
        snapshot.Circulation = BuildCirculation(snapshot.Volumes, pump, effectiveFlowGpm);
        snapshot.AnnularHydraulics = BuildHydraulics(wellSheet, densityPpg, effectiveFlowGpm, api, ty, annularSections);
        snapshot.SolidsAnalysis = BuildSolids(mud, lgsSg, hgsSg,
            (double)(mud.SolidsConstants.BentoniteCecLbPerBbl ?? 65m),
            (double)(mud.SolidsConstants.ShaleCecLbPerBbl ?? 15m));

        snapshot.BitHydraulics = BuildBitHydraulics(wellSheet, pump, mud.CalculationSample, densityPpg, effectiveFlowGpm);
        snapshot.CostLines = BuildInventoryCost(inventory);
        // Lines with both cost and usage missing or not positive are left out of the per-product
        // list.
        snapshot.CostByProduct = snapshot.CostLines
            .Where(c => c.Cost is > 0m || c.Usage is > 0m)
            .ToList();
        snapshot.CostByGroup = BuildCostGroups(inventory, PreviousCost(report, priorReports));
        return snapshot;
    }

    /// <summary>
    /// Adds up the five cost groups over prior reports. A report is skipped when it is the current
    /// report, belongs to another well, or has a report number equal to or higher than the current
    /// one. A report with no inventory is also skipped.
    /// </summary>
    private static (decimal Products, decimal Packages, decimal Services, decimal Engineering, decimal Taxes)
        PreviousCost(DailyReport report, IReadOnlyList<DailyReport>? priorReports)
    {
        decimal products = 0, packages = 0, services = 0, engineering = 0, tax = 0;
        foreach (var prior in priorReports ?? Array.Empty<DailyReport>())
        {
            if (prior.Id == report.Id || prior.WellId != report.WellId || prior.ReportNumber >= report.ReportNumber)
                continue;
            var inv = prior.Inventory;
            if (inv is null)
                continue;
            // Each prior inventory is recalculated in place before its totals are read, so that
            // stale stored totals are not summed.
            InventoryCostEngine.Recalculate(inv, inv.Totals.PreviousTotal);
            products += inv.Totals.ProductCost;
            packages += inv.Totals.PackageCost;
            services += inv.Totals.ServiceCost;
            engineering += inv.Totals.EngineeringCost;
            tax += inv.Totals.Tax;
        }
        return (products, packages, services, engineering, tax);
    }

    /// <summary>
    /// Returns the largest of the given depth (null counts as 0), the deepest positive casing shoe
    /// and the deepest positive open-hole MD. If none is set, the result is 0.
    /// </summary>
    private static decimal? ResolveDepth(WellReportData wellSheet, decimal? mdFt)
    {
        var shoe = wellSheet.CasedHole.Where(r => r.ShoeFt > 0m).Select(r => r.ShoeFt!.Value).DefaultIfEmpty(0m).Max();
        var openHole = wellSheet.OpenHole.Where(r => r.MdFt > 0m).Select(r => r.MdFt!.Value).DefaultIfEmpty(0m).Max();
        return new[] { mdFt ?? 0m, shoe, openHole }.Max();
    }

    /// <summary>
    /// Copies each annular section into a display row, one to one and in the same order.
    /// </summary>
    private static List<OutputGeometryRow> BuildGeometry(IReadOnlyList<WellboreSimulator.AnnularSection> sections) =>
        sections.Select(s => new OutputGeometryRow
        {
            Description = s.Description,
            StartFt = s.StartFt,
            EndFt = s.EndFt,
            VolumeBbl = s.VolumeBbl,
            VolumeBblPerFt = s.VolumeBblPerFt
        }).ToList();

    private static List<OutputMetricRow> BuildVolumeMetrics(
        WellReportData wellSheet,
        VolumeReportData volume,
        decimal? mdFt,
        IReadOnlyList<WellboreSimulator.AnnularSection> sections)
    {
        // Values are shown only when geometry supports them: full bore geometry enables every row,
        // while string or displacement volumes also appear from drill-string data alone.
        var computed = WellboreSimulator.CalculateOutputVolumes(wellSheet, volume, mdFt, sections);
        var hasBore = WellboreSimulator.HasBoreGeometry(wellSheet);
        var hasDrillString = wellSheet.DrillString.Any(r => r.LengthFt > 0m && r.IdIn > 0m);
        var hasInternalGeometry = wellSheet.DrillString.Any(r => r.LengthFt > 0m && r.IdIn > 0m && r.OdIn > 0m);
        // Without bore geometry, hole volume falls back to the volume sheet's summary, and only if
        // it is positive. Otherwise it stays null and the System and Surface Process rows are null
        // too.
        decimal? activeVolume = hasBore
            ? computed.HoleBbl
            : volume.Summary.HoleBbl is > 0m ? volume.Summary.HoleBbl : null;
        // Example: hole 500 bbl with pits 300 gives system 800, and with storage 200 the Surface
        // Process row is 1000.
        decimal? systemVolume = activeVolume is null ? null : activeVolume + computed.PitsBbl;

        return new List<OutputMetricRow>
        {
            Metric("Displacement", (hasBore || hasInternalGeometry) ? computed.DisplacementBbl : null, 1),
            Metric("String", (hasBore || hasDrillString) ? computed.StringBbl : null, 1),
            Metric("Annulus", hasBore ? computed.AnnulusBbl : null, 1),
            Metric("Below Bit", hasBore ? computed.BelowBitBbl : null, 1),
            Metric("Hole", activeVolume, 1),
            Metric("Pits", computed.PitsBbl, 1),
            Metric("System", systemVolume, 1),
            Metric("Storage", computed.StorageBbl, 1),
            Metric("Surface Process", systemVolume is null ? null : systemVolume + computed.StorageBbl, 1)
        };
    }

    /// <summary>
    /// Turns the volume rows into pumping time and strokes. Any missing volume, a zero flow or a
    /// zero pump output gives null for that cell instead of dividing by zero.
    /// </summary>
    private static List<OutputCirculationRow> BuildCirculation(
        List<OutputMetricRow> metrics,
        PumpReportData pump,
        double flowGpm)
    {
        var stringVolume = MetricValue("String", metrics);
        var annulus = MetricValue("Annulus", metrics);
        var system = MetricValue("System", metrics);
        var pits = MetricValue("Pits", metrics);
        // Minutes equal bbl times 42 gal/bbl divided by gpm: for example, 100 bbl at 420 gpm is 10
        // minutes.
        decimal? ConvertMinutes(decimal? volume) => flowGpm <= 0d || volume is null
            ? null
            : (decimal)((double)volume.Value * 42d / flowGpm);
        decimal? ConvertStrokes(decimal? volume)
        {
            // Strokes equal volume divided by effective bbl per stroke: for example, 100 bbl at
            // 0.1 bbl/stroke is 1000 strokes.
            var output = PumpTotalsEngine.EffectiveOutputBblPerStroke(pump);
            var outputBbl = (double)(output ?? 0m);
            return outputBbl <= 0d || volume is null
                ? null
                : (decimal)((double)volume.Value / outputBbl);
        }

        return new List<OutputCirculationRow>
        {
            new()
            {
                // The combined row is null unless both the string and annulus volumes are known.
                Path = "Active + below",
                Minutes = ConvertMinutes(stringVolume),
                Strokes = ConvertStrokes(stringVolume)
            },
            new()
            {
                Path = "Annulus + below",
                Minutes = ConvertMinutes(annulus),
                Strokes = ConvertStrokes(annulus)
            },
            new()
            {
                Path = "Total system",
                Minutes = ConvertMinutes(stringVolume is null || annulus is null ? null : stringVolume + annulus),
                Strokes = ConvertStrokes(stringVolume is null || annulus is null ? null : stringVolume + annulus)
            },
            new()
            {
                Path = "Pits",
                Minutes = ConvertMinutes(pits),
                Strokes = ConvertStrokes(pits)
            },
            new()
            {
                Path = "System",
                Minutes = ConvertMinutes(system),
                Strokes = ConvertStrokes(system)
            }
        };
    }

    /// <summary>
    /// Walks the drill string from the top in listed order and matches each component to the
    /// annular sections with the same pipe OD. Hydraulics are computed for each depth overlap, then
    /// ECD and the share of total pressure loss are added to every row.
    /// </summary>
    private static List<OutputHydraulicsRow> BuildHydraulics(
        WellReportData wellSheet,
        double densityPpg,
        double flowGpm,
        double api,
        double ty,
        IReadOnlyList<WellboreSimulator.AnnularSection> sections)
    {
        var rows = new List<OutputHydraulicsRow>();
        var detailed = new List<(OutputHydraulicsRow Row, decimal Bottom)>();
        decimal cursor = 0m;
        // Only components with positive OD and length take part; the cursor advances by each
        // component's length to give its depth interval.
        foreach (var pipe in wellSheet.DrillString.Where(r => r.OdIn is > 0m && r.LengthFt > 0m))
        {
            var bottom = cursor + pipe.LengthFt!.Value;
            foreach (var section in sections.Where(s =>
                         s.PipeOdIn == pipe.OdIn!.Value && s.LengthFt > 0m))
            {
                // The overlap of the pipe interval and the section interval: for example, pipe
                // 0–5000 ft against section 4000–6000 ft gives a segment of 1000 ft. Segments with
                // no overlap are skipped.
                var segment = Math.Min(section.EndFt, bottom) - Math.Max(section.StartFt, cursor);
                if (segment <= 0m) continue;

                var h = AnnularHydraulicsEngine.Calculate(new AnnularHydraulicsEngine.Input(
                    (double)segment,
                    (double)section.HoleIdIn,
                    (double)pipe.OdIn!.Value,
                    flowGpm,
                    densityPpg,
                    api,
                    ty));

                var row = new OutputHydraulicsRow
                {
                    Section = pipe.Description ?? section.Description,
                    LengthFt = segment,
                    PipeOdIn = pipe.OdIn,
                    HoleIdIn = section.HoleIdIn,
                    AnnularVelocityFtMin = (decimal)h.AnnularVelocityFtMin,
                    CriticalVelocityFtMin = (decimal)h.CriticalVelocityFtMin,
                    CriticalRateGpm = (decimal)h.CriticalRateGpm,
                    AnnularRe = (decimal)h.AnnularRe,
                    CriticalRe = (decimal)h.CriticalRe,
                    EffectiveViscosityCp = (decimal)h.EffectiveViscosityCp,
                    FlowType = h.FlowType,
                    PressureGradientPsiPer100Ft = (decimal)h.PressureGradientPsiPer100Ft,
                    PressureLossPsi = (decimal)h.PressureLossPsi,
                    Cci = (decimal)h.Cci,
                    PressureDropPsi = (decimal)h.PressureLossPsi,
                    SlipVelocityFtMin = (decimal)h.SlipVelocityFtMin
                };
                rows.Add(row);
                // Each row's bottom depth is kept for the ECD pass, which needs the depth where
                // the row's interval ends.
                detailed.Add((row, Math.Min(section.EndFt, bottom)));
            }
            cursor = bottom;
        }

        foreach (var (row, bottom) in detailed)
        {
            // Sums the losses of all rows whose bottom is at or above this row's bottom, including
            // the row itself.
            var valueBelow = detailed
                .Where(d => d.Bottom <= bottom)
                .Sum(d => d.Row.PressureLossPsi ?? 0m);
            // ECD is density plus loss divided by 0.052 times depth: for example, 10 ppg with 50
            // psi at 1000 ft gives 10 + 50/52 = 10.96. A zero bottom keeps the plain density.
            row.EcdPpg = bottom > 0m
                ? Math.Round((decimal)densityPpg + valueBelow / (0.052m * bottom), 2)
                : (decimal)densityPpg;
        }

        while (rows.Count < 5) rows.Add(new OutputHydraulicsRow());
        // The table is padded to at least five rows before the percentages are set; empty rows add
        // nothing to the total.
        var totalPressure = rows.Sum(r => r.PressureLossPsi ?? 0m);
        if (totalPressure > 0m)
            foreach (var row in rows.Where(r => r.PressureLossPsi is > 0m))
                row.PercentTotalPressureLoss = Math.Round(row.PressureLossPsi!.Value / totalPressure * 100m, 1);
        return rows;
    }

    /// <summary>
    /// Builds solids rows for up to four mud samples. Each row applies one formula to each sample
    /// and gives null where a sample is missing or its inputs are not positive.
    /// </summary>
    private static List<OutputSolidsRow> BuildSolids(
        MudProperties mud,
        double lgsSg,
        double hgsSg,
        double bentoniteCec,
        double shaleCec)
    {
        (decimal Bentonite, decimal DrilledSolids)? Split(MudSampleData s)
        {
            // Split solves for bentonite from MBT and low-gravity solids using the two CEC values.
            // It gives null unless MBT and LGS are positive and the bentonite CEC is above the
            // shale CEC.
            var lgsPpb = PoundsPerBarrel(s.LgsPercent, lgsSg);
            if (s.MbtLbPerBbl is not > 0m || lgsPpb is not > 0m || bentoniteCec <= shaleCec)
                return null;
            // Example: MBT 25 with 10% LGS at SG 2.6 gives 91 lb/bbl, so (25×65 − 91×15)/50 = 5.2
            // lb/bbl of bentonite and 85.8 of the rest.
            var bentonite = (s.MbtLbPerBbl.Value * (decimal)bentoniteCec - lgsPpb.Value * (decimal)shaleCec)
                            / (decimal)(bentoniteCec - shaleCec);
            // The clamp keeps bentonite between 0 and the total LGS, so the remainder can never be
            // negative.
            bentonite = Math.Clamp(bentonite, 0m, lgsPpb.Value);
            return (bentonite, lgsPpb.Value - bentonite);
        }

        // Reverses PoundsPerBarrel using the LGS specific gravity.
        decimal? VolumePercent(decimal? ppb)
            => ppb is null ? null : ppb.Value / ((decimal)lgsSg * 3.5m);

        // Ratio of the second Split part to bentonite; null when bentonite is zero, so there is no
        // division by zero.
        decimal? DrilledToBentonite(MudSampleData s)
            => Split(s) is { Bentonite: > 0m } split ? split.DrilledSolids / split.Bentonite : null;

        // Volume-weighted average SG: 6% LGS and 4% HGS give (6×2.6 + 4×4.2)/10 = 3.24. It is null
        // when both percentages are zero or missing.
        decimal? Sg(MudSampleData s)
        {
            var total = (s.LgsPercent ?? 0m) + (s.HgsPercent ?? 0m);
            if (total <= 0m) return null;
            return ((s.LgsPercent ?? 0m) * (decimal)lgsSg + (s.HgsPercent ?? 0m) * (decimal)hgsSg) / total;
        }

        // Columns beyond the number of samples stay null.
        OutputSolidsRow Row(string metric, Func<MudSampleData, decimal?> value) => new()
        {
            Metric = metric,
            Sample1 = mud.Samples.Count > 0 ? value(mud.Samples[0]) : null,
            Sample2 = mud.Samples.Count > 1 ? value(mud.Samples[1]) : null,
            Sample3 = mud.Samples.Count > 2 ? value(mud.Samples[2]) : null,
            Sample4 = mud.Samples.Count > 3 ? value(mud.Samples[3]) : null
        };

        return new List<OutputSolidsRow>
        {
            Row("Total Solids, %V", s => s.LgsPercent),
            Row("Total Solids, #/bbl", s => PoundsPerBarrel(s.LgsPercent, lgsSg)),
            Row("Drilled Solids, %V", s => s.HgsPercent),
            Row("Drilled Solids, #/bbl", s => PoundsPerBarrel(s.HgsPercent, hgsSg)),
            Row("Bentonite, %V", s => VolumePercent(Split(s)?.Bentonite)),
            Row("Bentonite, #/bbl", s => Split(s)?.Bentonite),
            Row("Barite, %V", s => VolumePercent(Split(s)?.DrilledSolids)),
            Row("Barite, #/bbl", s => Split(s)?.DrilledSolids),
            Row("LCM, #/bbl", DrilledToBentonite),
            Row("Fluid Density", Sg)
        };
    }

    /// <summary>
    /// Bit hydraulics values are shown only when their inputs are positive: jet values need both
    /// flow and TFA, HSI also needs the bit size, and system HHP needs pump pressure and flow.
    /// </summary>
    private static List<OutputMetricRow> BuildBitHydraulics(
        WellReportData wellSheet,
        PumpReportData pump,
        MudSampleData sample,
        double density,
        double flowGpm)
    {
        // An explicit TFA takes priority over one computed from the nozzle sizes; if neither
        // exists it is 0, and the gated rows then show null.
        var tfa = (double)(wellSheet.TfaIn2 ?? WellSheetEngines.ComputeTfaIn2(wellSheet.Nozzles32nd) ?? 0m);
        var nozzleCount = wellSheet.Nozzles32nd.Count(v => v is > 0m);
        var bitDiameter = (double)(wellSheet.Bit.SizeIn ?? 0m);
        var pressure = (double)(pump.PumpPressurePsi ?? 0m);
        var (velocity, impact, pressureDrop, bitHhp, hsi, totalHp) =
            EngineeringToolKit.BitHydraulics(tfa, flowGpm, density, pressure, bitDiameter);

        // A blank bit type is shown as a fixed placeholder string.
        var bit = string.IsNullOrWhiteSpace(wellSheet.Bit.Type) ? "⁄" : wellSheet.Bit.Type;
        var tfaValue = wellSheet.TfaIn2 ?? WellSheetEngines.ComputeTfaIn2(wellSheet.Nozzles32nd);
        // Bottom-hole ECD comes from the sample's ECD, or from its mud weight if ECD is missing;
        // it is not taken from the annular ECD computed above.
        var ecdWithBit = sample.EcdPpg ?? sample.MudWeightPpg;

        return new List<OutputMetricRow>
        {
            Metric("Bit type", bit),
            Metric("No. of nozzles", nozzleCount > 0 ? (decimal)nozzleCount : null, decimals: 0),
            Metric("TFA (in²)", tfaValue, decimals: 4),
            Metric("Nozzle vel. (ft/s)", flowGpm > 0d && tfa > 0d ? (decimal)velocity : null, 0),
            Metric("Impact force (lbf)", flowGpm > 0d && tfa > 0d ? (decimal)impact : null, 0),
            Metric("P. drop (psi)", flowGpm > 0d && tfa > 0d ? (decimal)pressureDrop : null, 0),
            Metric("HHP bit (HP)", flowGpm > 0d && tfa > 0d ? (decimal)bitHhp : null, 1),
            Metric("HSI", flowGpm > 0d && tfa > 0d && bitDiameter > 0d ? (decimal)hsi : null, 2),
            Metric("Sys HHP (HP)", pressure > 0d && flowGpm > 0d ? (decimal)totalHp : null, 1),
            Metric("BH ECD (ppg)", ecdWithBit, 2)
        };
    }

    /// <summary>
    /// A numeric metric row; the decimals value sets display precision and defaults to 10 when not
    /// given.
    /// </summary>
    private static OutputMetricRow Metric(string label, decimal? value, int decimals = 10) => new()
    {
        Label = label,
        Value = value,
        Decimals = decimals
    };

    /// <summary>
    /// A text-only metric row, used for non-numeric values such as the bit type.
    /// </summary>
    private static OutputMetricRow Metric(string label, string? text) => new()
    {
        Label = label,
        Text = text
    };

    /// <summary>
    /// Looks up the first row with an exact label match; a missing label or a null value both give
    /// null.
    /// </summary>
    private static decimal? MetricValue(string label, List<OutputMetricRow> rows)
        => rows.FirstOrDefault(r => r.Label == label)?.Value;

    /// <summary>
    /// Combines products, packages, services and engineering into one list in that order, skipping
    /// entries with a blank name.
    /// </summary>
    private static List<OutputCostRow> BuildInventoryCost(InventoryReportData inventory)
    {
        var rows = new List<OutputCostRow>();
        foreach (var row in inventory.Products.Where(r => !string.IsNullOrWhiteSpace(r.Product)))
        {
            rows.Add(new OutputCostRow
            {
                Name = row.Product,
                Unit = row.Unit,
                Usage = row.Used,
                Price = row.Price,
                Cost = row.Cost
            });
        }
        foreach (var row in inventory.Packages.Where(r => !string.IsNullOrWhiteSpace(r.Product)))
        {
            rows.Add(new OutputCostRow
            {
                Name = row.Product,
                Unit = row.Unit,
                Usage = row.Used,
                Price = row.Price,
                Cost = row.Cost
            });
        }
        foreach (var row in inventory.Services.Where(r => !string.IsNullOrWhiteSpace(r.Name)))
        {
            rows.Add(new OutputCostRow
            {
                Name = row.Name,
                Unit = row.Unit,
                Usage = row.Usage,
                Price = row.Price,
                Cost = row.Cost
            });
        }
        foreach (var row in inventory.Engineering.Where(r => !string.IsNullOrWhiteSpace(r.Name)))
        {
            rows.Add(new OutputCostRow
            {
                Name = row.Name,
                Unit = row.Unit,
                Usage = row.Usage,
                Price = row.Price,
                Cost = row.Cost
            });
        }
        return rows;
    }

    /// <summary>
    /// Builds one row per cost group plus a total row. Each cumulative cost is the prior sum plus
    /// today's value, and each percentage is the share of the daily total.
    /// </summary>
    private static List<OutputCostGroupRow> BuildCostGroups(
        InventoryReportData inventory,
        (decimal Products, decimal Packages, decimal Services, decimal Engineering, decimal Taxes) prior)
    {
        const decimal CumulativeTotalPercent = 100m;
        var totals = inventory.Totals;
        // A zero daily total is replaced by 1 so the percentages do not divide by zero; all group
        // costs then give their raw value times 100.
        var grand = totals.DailyTotal > 0 ? totals.DailyTotal : 1m;
        return new List<OutputCostGroupRow>
        {
            new()
            {
                // Example: product cost 2500 out of a daily total of 10000 gives 25.0 percent.
                Group = "Products",
                DailyCost = totals.ProductCost,
                CumulativeCost = prior.Products + totals.ProductCost,
                PercentOfTotal = Math.Round(totals.ProductCost / grand * 100m, 1)
            },
            new()
            {
                Group = "Packages",
                DailyCost = totals.PackageCost,
                CumulativeCost = prior.Packages + totals.PackageCost,
                PercentOfTotal = Math.Round(totals.PackageCost / grand * 100m, 1)
            },
            new()
            {
                Group = "Services",
                DailyCost = totals.ServiceCost,
                CumulativeCost = prior.Services + totals.ServiceCost,
                PercentOfTotal = Math.Round(totals.ServiceCost / grand * 100m, 1)
            },
            new()
            {
                Group = "Engineering",
                DailyCost = totals.EngineeringCost,
                CumulativeCost = prior.Engineering + totals.EngineeringCost,
                PercentOfTotal = Math.Round(totals.EngineeringCost / grand * 100m, 1)
            },
            new()
            {
                Group = "Tax",
                DailyCost = totals.Tax,
                CumulativeCost = prior.Taxes + totals.Tax,
                PercentOfTotal = Math.Round(totals.Tax / grand * 100m, 1)
            },
            new()
            {
                Group = "Total",
                DailyCost = totals.DailyTotal,
                CumulativeCost = totals.CumulativeTotal,
                PercentOfTotal = CumulativeTotalPercent
            }
        };
    }

    /// <summary>
    /// Converts volume percent to lb/bbl as percent × SG × 3.5: for example, 5% at SG 2.6 is 45.5
    /// lb/bbl. It is null when the percentage is missing, zero or negative.
    /// </summary>
    internal static decimal? PoundsPerBarrel(decimal? volumePercent, double sg)
        => volumePercent is > 0m ? volumePercent.Value * (decimal)sg * 3.5m : null;
}
