/*
 * Exercises the VeldaNex.Core calculation engines directly through static calls, with no services
 * involved. Most tests start from FilledReport, which fills one row in each report section
 * (casing, open hole, a two-piece drill string, three nozzles, one mud sample, one pump, one pit,
 * one product) with round numbers, so expected results can be worked by hand. Several engines
 * write their results back into the report they are given, and the chain services copy values from
 * one report into the next, so each test builds fresh reports instead of sharing one. Catalog,
 * concentration and FenmeRix tests build their own small inputs.
 */
using VeldaNex.Core;
using VeldaNex.Core.AI;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Tests;

/// <summary>The core engines as the program calls them (VeldaNex.Core, part B).</summary>
public class CoreEngineTests
{
    /// <summary>
    /// Shared well; its Id links the reports, and its Name must show up in drafted text.
    /// </summary>
    private static readonly Well TestWell = new() { Name = "Alpha-7" };

    /// <summary>
    /// number sets both ReportNumber and the March day, so FilledReport(1) and FilledReport(2) fall
    /// on consecutive days; a number above 31 makes DateOnly throw.
    /// </summary>
    private static DailyReport FilledReport(int number = 1)
    {
        var report = new DailyReport { WellId = TestWell.Id, ReportNumber = number, ReportDate = new DateOnly(2025, 3, number), MeasuredDepthFt = 5000m };
        report.WellSheet = new WellReportData();
        // 9.625 in casing with 8.835 in ID runs to 3000 ft and 8.5 in open hole to 5000 ft; 4500
        // ft of DP plus 500 ft of DC reaches the 5000 ft measured depth.
        report.WellSheet.CasedHole[0] = new CasedHoleRow { OdIn = 9.625m, IdIn = 8.835m, TopFt = 0m, ShoeFt = 3000m };
        report.WellSheet.OpenHole[0] = new OpenHoleRow { IdIn = 8.5m, MdFt = 5000m };
        report.WellSheet.DrillString[0] = new DrillStringRow { Description = "DP", OdIn = 5m, IdIn = 4.276m, LengthFt = 4500m };
        report.WellSheet.DrillString[1] = new DrillStringRow { Description = "DC", OdIn = 6.5m, IdIn = 2.8125m, LengthFt = 500m };
        report.WellSheet.Nozzles32nd[0] = report.WellSheet.Nozzles32nd[1] = report.WellSheet.Nozzles32nd[2] = 12m;
        report.WellSheet.Bit.SizeIn = 8.5m;
        report.Mud = new MudProperties();
        report.Mud.Samples[0].MudWeightPpg = 10m;
        // Fann600 45 and Fann300 28 give PV 45 - 28 = 17 cP, which Calculate later writes into the
        // sample.
        report.Mud.Samples[0].Fann600 = 45m;
        report.Mud.Samples[0].Fann300 = 28m;
        report.Pump = new PumpReportData { PumpPressurePsi = 2800m };
        report.Pump.Pumps[0].InUse = true;
        // One pump in use at 0.1 bbl per stroke and 80 spm moves 8 bbl/min, which is 8 × 42 = 336
        // gpm.
        report.Pump.Pumps[0].DisplacementBblPerStroke = 0.1m;
        report.Pump.Pumps[0].StrokePerMin = 80m;
        report.Volume = new VolumeReportData();
        report.Volume.ActivePits[0].VolumeBbl = 400m;
        report.Inventory = new InventoryReportData();
        // Initial 10 less 3 used leaves 7 in stock, and 3 used at price 20 costs 60.
        report.Inventory.Products[0].Initial = 10m;
        report.Inventory.Products[0].Used = 3m;
        report.Inventory.Products[0].Price = 20m;
        return report;
    }

    [Fact]
    public void OutputSheet_ComputesVolumesHydraulicsAndLabelledBitRows()
    {
        var report = FilledReport();
        // The cased hole holds 8.835²/1029.4 × 3000 ≈ 228 bbl and the open hole 8.5²/1029.4 × 2000
        // ≈ 140 bbl, about 368 bbl together, so the 300 to 360 window expects something taken off
        // for the string.
        var snap = ReportOutputEngine.Calculate(TestWell, report);
        Assert.InRange(snap.Volumes.Single(v => v.Label == "Hole").Value!.Value, 300m, 360m);
        Assert.Equal(400m, snap.Volumes.Single(v => v.Label == "Pits").Value);
        Assert.Contains(snap.AnnularHydraulics, h => h.AnnularVelocityFtMin > 0m);
        Assert.True(snap.BitHydraulics.Single(r => r.Label == "P. drop (psi)").Value > 0m);
        // Besides the snapshot, Calculate fills derived values into the report itself, here the
        // sample's PV.
        Assert.Equal(17m, report.Mud!.Samples[0].PlasticViscosityCp);
        Assert.Equal("Products", snap.CostByGroup[0].Group);
    }

    [Fact]
    public void VolumeChain_CarriesEndVolumeIntoNextReport()
    {
        var r1 = FilledReport(1);
        var r2 = FilledReport(2);
        r1.Volume!.Additions[0].Bbl = 50m;
        // The 50 bbl addition changes r1's end volume; RechainThrough walks the list up to r2 and
        // must copy r1's end into r2's start.
        VolumeChainService.RechainThrough(new[] { r1, r2 }, r2, TestWell);
        Assert.NotNull(r1.Volume.Summary.EndVolBbl);
        Assert.Equal(r1.Volume.Summary.EndVolBbl, r2.Volume!.Summary.StartVolBbl);
    }

    [Fact]
    public void InventoryCostAndChain_FinalStockBecomesNextOpening()
    {
        var r1 = FilledReport(1);
        var r2 = FilledReport(2);
        InventoryCostEngine.Recalculate(r1.Inventory!);
        Assert.Equal(7m, r1.Inventory!.Products[0].Final);
        Assert.Equal(60m, r1.Inventory.Products[0].Cost);
        // The chain replaces the 10 that FilledReport set as r2's opening stock with r1's final 7.
        InventoryChainService.RechainThrough(new[] { r1, r2 }, r2);
        Assert.Equal(7m, r2.Inventory!.Products[0].Initial);
    }

    [Fact]
    public void Concentration_PremixConcentrationFromFinalVolume()
    {
        var data = new ConcentrationReportData();
        data.Premix.Start1 = 100m;
        data.Premix.Build1 = 20m;
        data.Products[0].ToPremix1 = 50m;
        data.Premix.Build2 = 80m;                               // premix 2 built from scratch, no start volume
        data.Products[0].ToPremix2 = 20m;
        // Premix 1 is 100 bbl start plus 20 bbl built, 120 bbl final; 50 / 120 ≈ 0.4167 is
        // expected as 0.42, so concentrations are rounded to two places.
        ConcentrationEngine.Recalculate(data);
        Assert.Equal(120m, data.Premix.Final1);
        Assert.Equal(0.42m, data.Products[0].Premix1Conc);      // 50 / 120
        Assert.Equal(0.25m, data.Products[0].Premix2Conc);      // 20 / 80
    }

    [Fact]
    public void Concentration_RowsWithoutIdsMatchByName()
    {
        // Only catalog entries flagged Concentration are used; rows come out in catalog order,
        // Barite then Bentonite.
        var catalog = new WellInventoryData { Products = [new() { Product = "Barite", Concentration = true }, new() { Id = 1, Product = "Bentonite", Concentration = true }] };
        var data = new ConcentrationReportData { Products = [] };
        ConcentrationEngine.SyncProducts(data, catalog, null);
        Assert.Equal(new[] { -1, 1 }, data.Products.Select(p => p.Id));     // the Id-less entry takes no real catalog Id
        data.Products[0].ToPremix1 = 7m;
        // The old inventory lists the products in another order, and bentonite differs in case and
        // has a trailing space, yet Used still lands as Barite 3 and Bentonite 4.
        var oldInventory = new InventoryReportData { Products = [new() { Product = "bentonite ", Used = 4m }, new() { Product = "Barite", Used = 3m }] };
        ConcentrationEngine.SyncProducts(data, catalog, oldInventory);
        Assert.Equal(7m, data.Products[0].ToPremix1);                       // the Id-less entry keeps its row on a later sync
        Assert.Equal(new decimal?[] { 3m, 4m }, data.Products.Select(p => p.Used));

        // CarryForwardPrevious also matches by name, turning each previous FinalConc into
        // PreviousConc.
        var previous = new ConcentrationReportData { Products = [new() { Product = "Bentonite", FinalConc = 2.5m }, new() { Product = "Barite", FinalConc = 1.5m }] };
        ConcentrationEngine.CarryForwardPrevious(data, previous);
        Assert.Equal(new decimal?[] { 1.5m, 2.5m }, data.Products.Select(p => p.PreviousConc));
    }

    [Fact]
    public void PumpTotals_RateFromStrokesAndSolidsHoursClamped()
    {
        var pump = FilledReport().Pump!;
        // Recalculate clamps a negative hour count on solids equipment to 0.
        pump.SolidsEquipment[0].Hours = -3m;
        PumpTotalsEngine.Recalculate(pump);
        Assert.Equal(336m, pump.TotalRateGpm);                  // 0.1 bbl × 80 spm × 42
        Assert.Equal(0m, pump.SolidsEquipment[0].Hours);
        foreach (var p in pump.Pumps) p.InUse = false;
        // A liner size set on an idle pump shows that the null flow follows from InUse, not from
        // missing pump data.
        pump.Pumps[0].LinerIdIn = 6m;
        Assert.Null(PumpTotalsEngine.ResolveEffectiveFlowGpm(pump)); // idle pumps circulate nothing
    }

    [Fact]
    public void RheologyChart_BinghamFromFannReadings()
    {
        // Both calls read the 600 and 300 rpm dials; BinghamFromFann returns PV as a double, 17,
        // with its other four arguments null.
        var chart = RheologyCalculator.BuildChartData(new MudSampleData { Fann600 = 45m, Fann300 = 28m });
        Assert.NotEmpty(chart.MeasuredReadings);
        Assert.Equal(17d, RheologyCalculator.BinghamFromFann(new(45, 28, null, null, null, null)).PlasticViscosityCp);
    }

    [Fact]
    public void SaltTable_LooksUpNaClByWeightPercent()
    {
        var salt = SaltTables.Find("NaCl")!;
        // Looks up 10 % NaCl by weight, which must read SG 1.0707 to four decimal places; the salt
        // list holds three distinct names.
        var row = SaltTables.Lookup(salt, SaltTables.LookupBy.WeightPercent, 10)!;
        Assert.Equal(1.0707, row.Sg, 4);
        Assert.Equal(3, SaltTables.Salts.Select(s => s.Name).Distinct().Count());
    }

    [Fact]
    public void ToolCatalog_BitHydraulicsAndBariteCalculate()
    {
        var bit = ToolCatalog.Find("bit-hydraulics")!;
        // Runs each tool with its own default field values; Calculate returns one formatted string
        // per declared result, parsed here with the invariant culture.
        var values = bit.Calculate(bit.Fields.ToDictionary(f => f.Key, f => f.DefaultValue));
        Assert.Equal(bit.Results.Count, values.Count);
        Assert.True(double.Parse(values[0], System.Globalization.CultureInfo.InvariantCulture) > 500);   // ≈975 psi: 350 gpm of 10.5 ppg through 0.331 in²
        var barite = ToolCatalog.Find("barite")!;
        var sacks = barite.Calculate(barite.Fields.ToDictionary(f => f.Key, f => f.DefaultValue))[0];
        Assert.True(double.Parse(sacks, System.Globalization.CultureInfo.InvariantCulture) > 0);
        // 420 gpm = 600 bbl/h; 2/13.37 of it is solids, 18 % of the rest water: 418 bbl/h base mud, 92 bbl/h water.
        var solids = ToolCatalog.Find("solids-removal")!;
        var lost = solids.Calculate(new Dictionary<string, double> { [Loc.FieldSolidsFlowRate] = 420, [Loc.FieldDensityIn] = 12, [Loc.FieldDensityOut] = 10, [Loc.FieldSolidSg] = 21.7, [Loc.FieldBaseMudSg] = 8.33, [Loc.FieldWaterLockPct] = 18 });
        // Zip pairs each result label with the value at the same index, so the values can be read
        // by their Loc label.
        var shown = solids.Results.Select(r => r.Label).Zip(lost).ToDictionary(p => p.First, p => p.Second);
        Assert.Equal("418", shown[Loc.ResultBblBaseMudLost]);
        Assert.Equal("92", shown[Loc.ResultBblWaterLost]);
    }

    [Fact]
    public void Recap_BuildsRowsAndTrendsWithExporterMetricNames()
    {
        // Reports passed in as 2 then 1 come back ordered by report number; trend metrics are
        // named by the same Strings entries the exporter uses.
        var recap = RecapEngine.Build(TestWell, new[] { FilledReport(2), FilledReport(1) });
        Assert.Equal(new[] { 1, 2 }, recap.Rows.Select(r => r.ReportNumber));
        Assert.Contains(recap.Trends, t => t.Metric == Strings.MudWeight);
        Assert.Contains(recap.Trends, t => t.Metric == Strings.Losses);
    }

    [Fact]
    public void OfflineAi_DraftInsightsChatAndToolParsing()
    {
        var report = FilledReport();
        // Mud weight is raised to 20 ppg so that the mw-range insight appears at Review severity.
        report.Mud!.Samples[0].MudWeightPpg = 20m;
        Assert.Contains("Alpha-7", MudAiDraftEngine.Draft(MudAiDraftKind.DailyRemarks, TestWell, report).Content);
        var insights = MudAiInsightEngine.Analyze(TestWell, report);
        Assert.Contains(insights.Insights, i => i.Id == "mw-range" && i.Severity == MudAiSeverity.Review);
        // Two reports on one day: the first has no earlier report to trend against, the second trends against the first.
        var evening = FilledReport(2);
        // Giving the evening report the morning date leaves only list position and report number
        // to order the two.
        evening.ReportDate = report.ReportDate;
        Assert.DoesNotContain(MudAiInsightEngine.Analyze(TestWell, report, [report, evening]).Insights, i => i.Category == MudAiInsightCategory.Trend);
        Assert.Contains(MudAiInsightEngine.Analyze(TestWell, evening, [report, evening]).Insights, i => i.Category == MudAiInsightCategory.Trend);
        // The free-text parser and the chat reply must both pick the barite tool from the same
        // sentence.
        var parse = NaturalLanguageToolParser.Parse("barite for mud weight 12.5");
        Assert.True(parse.Matched);
        Assert.Equal("barite", parse.ToolId);
        Assert.Equal("barite", MudAiChatEngine.Reply("barite for mud weight 12.5", TestWell, report).SuggestedTool?.ToolId);
    }

    [Fact]
    public void CatalogPrices_FollowTheStoredApplyMode()
    {
        var day = new DateOnly(2025, 3, 10);
        // With no mode stored, catalog prices apply on any day.
        Assert.True(InventoryCatalogSync.ShouldApplyCatalogPrices(new WellInventoryData(), day));   // default "all"
        // In fromDate mode with a start of 11 March, 10 March is refused and 12 March accepted;
        // the start day itself is not checked.
        var fromDate = new WellInventoryData { PriceApplyMode = "fromDate", PriceApplyFromDate = day.AddDays(1) };
        Assert.False(InventoryCatalogSync.ShouldApplyCatalogPrices(fromDate, day));
        Assert.True(InventoryCatalogSync.ShouldApplyCatalogPrices(fromDate, day.AddDays(2)));
    }

    [Fact]
    public void FenmeRix_ClassifiesLossesAndRatesBenchmarks()
    {
        var report = FilledReport();
        // Loss rows are found by label, HOLE as subsurface and Surface as surface. Ensure supplies
        // the benchmark rows, and a 10 bbl maximum makes losses Above target whether 12 or the 15
        // in total is compared.
        report.Volume!.Losses.Single(l => l.Label == "HOLE").Bbl = 12m;
        report.Volume.Losses.Single(l => l.Label == "Surface").Bbl = 3m;
        FenmeRixEngine.Ensure(report).Benchmarks.Single(b => b.Key == "losses").TargetMax = 10m;
        var summary = FenmeRixEngine.Compute(report);
        Assert.Equal(12m, summary.SubsurfaceLossBbl);
        Assert.Equal(3m, summary.SurfaceLossBbl);
        Assert.Equal("Above target", summary.Benchmarks.Single(b => b.Key == "losses").Status);
    }
}
