/*
 * Checks that each import path reads back what the program's own export wrote. SeedAsync builds
 * one fully populated report and runs the same recalculation engines the tabs run. It then saves
 * the report and reloads it, so every test compares against the stored form. Each test exports
 * that report in one format (Calvorix workbook, well exchange file or WITSML package), imports it
 * again and compares the values that format carries. Differences flattens two reports into JSON
 * path/value pairs, so a re-import can be shown to change nothing, or exactly one cell. The last
 * test pastes text into the import screen of an open report and checks both the tabs and the saved
 * record.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using App.Core.Data;
using App.Core.Export;
using App.Core.Import;
using App.Client.Maui.ViewModels;
using App.Infrastructure;
using App.Infrastructure.Data;
using ClosedXML.Excel;
using Microsoft.Extensions.DependencyInjection;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Export;
using VeldaNex.Core.Import;
using VeldaNex.Core.Services;

namespace VeldaNex.Tests;

/// <summary>Each import path reads back what the program's own export of a full report wrote.</summary>
public sealed partial class ImportRoundTripTests() : InfrastructureServicesTests("vnx-roundtrip-")
{
    /// <summary>
    /// A stored report with geometry, survey, formations, pumps, pits and volume lines, two mud samples, products,
    /// services and engineering rows, as the tabs leave it.
    /// </summary>
    private async Task<(Well Well, DailyReport Report)> SeedAsync()
    {
        // The database has to be initialized before any repository call, so every seed starts
        // here.
        await Get<SoldeVanDatabaseInitializer>().InitializeAsync();
        // One catalog object serves as the well's inventory template and, through
        // ToReportInventory, as the report's inventory. Its product, service and engineering rows
        // therefore sit at index 0, which is where the inventory values are set below.
        var catalog = new WellInventoryData
        {
            Products = [new() { Id = 1, Product = "Barite", Unit = "sx", Price = 25m }],
            Packages = [],
            Services = [new() { Name = "Centrifuge", Unit = "day", Price = 50m }],
            Engineering = [new() { Name = "Mud engineer", Unit = "day", Price = 900m }]
        };
        var well = await Get<IWellRepository>().AddAsync(new Well { Name = "Round-3", Operator = "North Op", Rig = "Rig 4", InventoryTemplate = catalog });
        var reports = Get<IReportRepository>();
        // CreateAsync hands back a report whose WellSheet, Pump and Volume already hold rows. The
        // code below indexes Survey[0], DrillString[0..1], CasedHole[0], OpenHole[0], Pumps[0] and
        // ActivePits[0..1] without adding any, and uses the null-forgiving operator on those
        // parts.
        var report = await reports.CreateAsync(well.Id);
        // This is assigned before the row values are set, so the inventory variable below refers
        // to the report's own copy and not to the well template.
        report.Inventory = catalog.ToReportInventory();
        report.ReportNumber = 3;
        report.ReportDate = new DateOnly(2026, 2, 3);
        report.MeasuredDepthFt = 8450m;
        report.Remarks = "Drilled ahead to 8450 ft.";
        // Tuple assignments set several general fields in one statement; MD and TVD differ, 8450
        // against 8210 ft.
        var general = report.WellSheet!.General;
        (general.MdFt, general.TvdFt, general.WobLbf, general.Rpm, general.RopFtPerHr) = (8450m, 8210m, 22000m, 120m, 45m);
        (general.Activity, general.Engineer) = ("Drilling", "J. Okafor");
        report.WellSheet.Survey[0].MdFt = 8000m;
        report.WellSheet.Survey[0].IncDeg = 12.5m;
        report.WellSheet.Survey[0].AziDeg = 210m;
        // The drill string rows are replaced whole. Pipe at 7800 ft plus HWDP at 650 ft adds up to
        // 8450 ft, the same as the measured depth set above.
        report.WellSheet.DrillString[0] = new() { Description = "Drill pipe", OdIn = 5m, IdIn = 4.276m, WeightLbPerFt = 19.5m, LengthFt = 7800m };
        report.WellSheet.DrillString[1] = new() { Description = "HWDP", OdIn = 5m, IdIn = 3m, WeightLbPerFt = 49.3m, LengthFt = 650m };
        // Formations is replaced by a new list. The two intervals meet at 6000 ft, and the lower
        // one reaches past the 8450 ft depth; the WITSML test compares this text.
        report.WellSheet.Formations = [new() { TopMdFt = 0m, BottomMdFt = 6000m, LithologyCode = "SH", Description = "Upper shale" },
            new() { TopMdFt = 6000m, BottomMdFt = 9000m, LithologyCode = "SS", Description = "Reservoir sand" }];
        report.WellSheet.CasedHole[0] = new() { Description = "Surface casing", OdIn = 13.375m, IdIn = 12.415m, WeightLbPerFt = 68m, TopFt = 0m, ShoeFt = 3000m };
        report.WellSheet.OpenHole[0] = new() { Description = "12 1/4 hole", IdIn = 12.25m, MdFt = 8450m, WashoutPercent = 10m };
        report.WellSheet.Bit.Type = "PDC"; report.WellSheet.Bit.SizeIn = 12.25m; report.WellSheet.Bit.BitNumber = "3";
        // Three nozzles of 14 (in 32nds of an inch). The well-file test compares the non-null
        // nozzles joined with "/".
        report.WellSheet.Nozzles32nd[0] = 14m; report.WellSheet.Nozzles32nd[1] = 14m; report.WellSheet.Nozzles32nd[2] = 14m;
        var pump = report.Pump!.Pumps[0];
        (pump.LinerIdIn, pump.StrokeLengthIn, pump.EfficiencyPercent, pump.StrokePerMin, pump.InUse) = (6m, 12m, 95m, 100m, true);
        report.Pump.PumpPressurePsi = 3200m;
        // Start volume 500 bbl, with one addition of 40 bbl and one loss of 15 bbl, as input for
        // the volume balance run below.
        report.Volume!.Additions[0].Bbl = 40m; report.Volume.Losses[0].Bbl = 15m; report.Volume.Summary.StartVolBbl = 500m;
        report.Volume.ActivePits[0].VolumeBbl = 420m;
        report.Volume.ActivePits[0].MudWeightPpg = 10.4m;
        report.Volume.ActivePits[1].VolumeBbl = 60m;
        report.Volume.ActivePits[1].MudWeightPpg = 10.5m;
        // EnsureStructure is needed before Samples[0] and Samples[1] are indexed. Sample 1 gets
        // only three values, so a mostly empty sample is part of the round trip as well.
        report.Mud!.EnsureStructure();
        var first = report.Mud.Samples[0];
        (first.SampleFrom, first.TimeSampleTaken, first.DepthFt, first.MudWeightPpg, first.FunnelViscositySecQt) = ("Flowline", "06:00", 8400m, 10.4m, 48m);
        (first.PlasticViscosityCp, first.YieldPointLbPer100ft2, first.Fann600, first.Fann300, first.Fann200) = (18m, 14m, 50m, 32m, 25m);
        (first.Gel10Sec, first.Gel10Min, first.ApiFiltrateMl, first.Ph, first.ChloridesMgPerL) = (4m, 9m, 5.2m, 9.5m, 1200m);
        (report.Mud.Samples[1].SampleFrom, report.Mud.Samples[1].MudWeightPpg, report.Mud.Samples[1].ChloridesMgPerL) = ("Pit", 10.5m, 1250m);
        // Product row: initial 100, received 20, used 8, cumulative 30. Final and Cost are not set
        // here; the cost engine fills them, and the well-file test compares them.
        var inventory = report.Inventory;
        (inventory.Products[0].Initial, inventory.Products[0].Received, inventory.Products[0].Used, inventory.Products[0].Cumulative) = (100m, 20m, 8m, 30m);
        (inventory.Services[0].Usage, inventory.Services[0].Cumulative) = (2m, 6m);
        (inventory.Engineering[0].Usage, inventory.Engineering[0].Cumulative) = (1m, 2m);
        // What the tabs compute when they write into the report.
        InventoryCostEngine.Recalculate(inventory, 0m);
        // These engines fill the derived values the tabs would write, so the stored report already
        // holds them. A re-import that computes them again then shows no difference.
        MudSheetEngines.Recalculate(report.Mud);
        VolumeBalanceEngine.Recalculate(report.Volume);
        PumpTotalsEngine.Recalculate(report.Pump!, true);
        WellSheetEngines.Recalculate(report.WellSheet, true);
        // FinalizeAfterTabsApply comes last and takes both well and report, as the tabs do after
        // applying their changes.
        ReportContextSync.FinalizeAfterTabsApply(well, report);
        // The report is returned as reloaded from the repository rather than as the in-memory
        // object. Comparisons therefore start from the stored form.
        await reports.SaveAsync(report);
        return (well, (await reports.GetAsync(report.Id))!);
    }

    /// <summary>Every stored value that differs between two reports, by JSON path (bookkeeping left out).</summary>
    private static List<string> Differences(DailyReport before, DailyReport after)
    {
        // Flatten walks the JSON tree. Objects add ".Key", arrays add "[i]", and each leaf is
        // stored under its full path. For example, the first sample's mud weight becomes
        // ".Mud.Samples[0].MudWeightPpg".
        static void Flatten(JsonNode? node, string path, Dictionary<string, string> into)
        {
            // The root path is "", so every key begins with "." (".UpdatedAt", ".Mud…"), which the
            // filters below rely on.
            if (node is JsonObject o) foreach (var (k, v) in o) Flatten(v, $"{path}.{k}", into);
            else if (node is JsonArray a) for (var i = 0; i < a.Count; i++) Flatten(a[i], $"{path}[{i}]", into);
            // Numbers by value: a recomputed 15.40 is the stored 15.4.
            else if (node is JsonValue v && v.TryGetValue(out decimal d)) into[path] = d.ToString("0.############################", CultureInfo.InvariantCulture);
            else into[path] = node?.ToJsonString() ?? "null";
        }
        // x holds the before values and y the after values, each keyed by path.
        var (x, y) = (new Dictionary<string, string>(), new Dictionary<string, string>());
        // SerializeToNode with default options writes public properties under their own names,
        // which is why the filter below can match ".UpdatedAt" literally.
        Flatten(JsonSerializer.SerializeToNode(before), "", x);
        Flatten(JsonSerializer.SerializeToNode(after), "", y);
        // The keys are united, so a path present on only one side still counts, with the missing
        // side read as "null". UpdatedAt and everything under CalvorixMeta.ExcelImport are left
        // out as bookkeeping. Each difference reads "path: old -> new".
        return x.Keys.Union(y.Keys)
            .Where(k => k != ".UpdatedAt" && !k.StartsWith(".CalvorixMeta.ExcelImport", StringComparison.Ordinal))
            .Where(k => x.GetValueOrDefault(k, "null") != y.GetValueOrDefault(k, "null"))
            .Select(k => $"{k}: {x.GetValueOrDefault(k, "null")} -> {y.GetValueOrDefault(k, "null")}").ToList();
    }

    [Fact]
    public async Task Calvorix_reimport_of_an_edited_export_changes_only_the_edited_cell()
    {
        var (well, report) = await SeedAsync();
        var export = Get<IReportExportService>();
        // The export goes into the test's temp folder under the name the service suggests. Its
        // result carries the path that both imports read.
        var file = await export.ExportCalvorixExcelAsync(report, well, Path.Combine(dir, export.SuggestCalvorixFileName(well, report)));
        Assert.True(file.Success, file.Error);

        var import = Get<ICalvorixImportService>();
        // Importing the unedited file into the same well must merge into the same report
        // (WasMerge, same ReportId) rather than add a new one.
        var same = await import.ImportAsync(well.Id, file.FilePath!);
        Assert.True(same.Success && same.WasMerge && same.ReportId == report.Id, same.Error);
        var reports = Get<IReportRepository>();
        // Zero differences means every value the export wrote read back to exactly what was
        // stored.
        var changed = Differences(report, (await reports.GetAsync(report.Id))!);
        Assert.True(changed.Count == 0, string.Join(Environment.NewLine, changed));

        // ClosedXML opens the exported file, and the using block saves and releases it before the
        // second import reads it.
        using (var wb = new XLWorkbook(file.FilePath!))
        {
            // Cell O34 on the report sheet is changed to 10.6. The expected differences show it
            // maps to the first sample's mud weight.
            CalvorixWorkbookSheets.FindReport(wb).Cell("O34").Value = 10.6;
            wb.Save();
        }
        // The re-import must succeed. Its effect is checked through Differences against the seeded
        // report.
        Assert.True((await import.ImportAsync(well.Id, file.FilePath!)).Success);
        // The calculation sample is the first sample.
        Assert.Equal([".Mud.CalculationSample.MudWeightPpg: 10.4 -> 10.6", ".Mud.Samples[0].MudWeightPpg: 10.4 -> 10.6"],
            Differences(report, (await reports.GetAsync(report.Id))!).Order());
    }

    [Fact]
    public async Task Well_file_round_trip_keeps_the_inventory_and_geometry_rows()
    {
        var (well, report) = await SeedAsync();
        var exchange = Get<IWellExchangeService>();
        // The file goes into the temp folder with the well exchange extension.
        var file = Path.Combine(dir, "round.MUD2");
        Assert.True((await exchange.ExportAsync(well, [report], file)).Success);

        // Rename is needed because the original well, with the same name, is still stored. The
        // import then adds a second well.
        var imported = await exchange.ImportAsync(file, WellImportConflictAction.Rename);
        Assert.True(imported.Success, imported.Error);
        // Single also checks that exactly one report travelled with the well.
        var copy = Assert.Single(await Get<IReportRepository>().ListFullByWellAsync(imported.Well!.Id));
        // Rows turns each report into comparable strings. Only geometry rows with a description
        // and nozzles that are not null count, so untouched rows on either side don't matter.
        // Final and Cost come from the cost engine.
        static string[] Rows(DailyReport r) =>
        [
            .. r.Inventory!.Products.Select(p => $"{p.Product} {p.Initial:0.##} {p.Received:0.##} {p.Used:0.##} {p.Final:0.##} {p.Cost:0.##}"),
            .. r.Inventory.Services.Concat(r.Inventory.Engineering).Select(e => $"{e.Name} {e.Usage:0.##} {e.Cost:0.##}"),
            .. r.WellSheet!.CasedHole.Where(c => c.Description is not null).Select(c => $"{c.Description} {c.OdIn:0.###} {c.TopFt:0} {c.ShoeFt:0}"),
            .. r.WellSheet.DrillString.Where(d => d.Description is not null).Select(d => $"{d.Description} {d.OdIn:0.###} {d.IdIn:0.###} {d.LengthFt:0}"),
            string.Join("/", r.WellSheet.Nozzles32nd.Where(n => n is not null)),
        ];
        // Equality of the row lists shows inventory, geometry and nozzles survived export and
        // import unchanged.
        Assert.Equal(Rows(report), Rows(copy));
    }

    [Fact]
    public async Task Witsml_files_of_the_own_export_bring_back_the_string_and_the_formations()
    {
        var (well, report) = await SeedAsync();
        // ExportWellPackage writes several files. Each one is imported alone and must yield
        // exactly one report.
        var files = WitsmlExportService.ExportWellPackage(well, report, Path.Combine(dir, "witsml"));
        var sheets = files.Select(f => WitsmlImportService.Import(f).Reports.Single().WellSheet!).ToList();

        // Only drill string rows with an OD are compared, so empty rows in either sheet are
        // ignored.
        static string Strings(WellReportData w) =>
            string.Join("; ", w.DrillString.Where(r => r.OdIn is not null).Select(r => $"{r.Description} {r.OdIn:0.###} {r.IdIn:0.###} {r.WeightLbPerFt:0.#} {r.LengthFt:0}"));
        static string Formations(WellReportData w) =>
            string.Join("; ", w.Formations.Select(f => $"{f.TopMdFt:0}-{f.BottomMdFt:0} {f.LithologyCode} {f.Description}"));
        // Contains is used because the drill string and the formations may come back from
        // different files of the package.
        Assert.Contains(sheets, w => Strings(w) == Strings(report.WellSheet!));
        Assert.Contains(sheets, w => Formations(w) == Formations(report.WellSheet!));
    }
}

public sealed partial class ViewModelTests
{
    [Fact]
    public async Task ImportTextChangesTheOpenReportAndItsTabs()
    {
        // ShellAsync gives the shown shell; everything that touches it runs inside host.Run.
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            // A report may already be selected; it is saved first, and that save has to succeed.
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            // The queued answer is what CreateNewWellCommand reads when it asks for the well's
            // name.
            Answers.Enqueue("VM Import Text Well");
            await shell.CreateNewWellCommand.ExecuteAsync(null);
            await shell.NewReportCommand.ExecuteAsync(null);
            // Saving is retried up to 200 times, 25 ms apart (about 5 s), until it succeeds for
            // the new report.
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            // MD and remarks are typed on the tabs first, so the checks below show the pasted
            // values replace them.
            shell.WellTab.Md = "7000";
            shell.RemarksTab.Remarks = "Typed on the tab.";

            var vm = Get<ImportTextViewModel>();
            // Five tab-separated name/value lines, which matches the "Updated 5 field(s)." status.
            // The nozzle has no tab field checked here; it is checked in the stored report.
            vm.PastedText = "MD\t7250\nActivity\tTripping\nEngineer\tA. Costa\nRemarks\tPulled out of hole\nNozzle 1\t12";
            await vm.ApplyCommand.ExecuteAsync(null);
            Assert.Equal("Updated 5 field(s).", vm.StatusMessage);
            Assert.Equal(("7250", "Tripping", "A. Costa", "Pulled out of hole"),
                (shell.WellTab.Md, shell.WellTab.Activity, shell.WellTab.Engineer, shell.RemarksTab.Remarks));

            // The report is saved and read back from the repository, so the pasted values are
            // shown to reach storage and not only the view models.
            Assert.True(await SaveAsync(shell));
            var stored = (await Get<IReportRepository>().GetAsync(shell.SelectedReportItem!.Id))!;
            Assert.Equal((7250m, "Tripping", "A. Costa", "Pulled out of hole", 12m),
                (stored.MeasuredDepthFt, stored.WellSheet!.General.Activity, stored.WellSheet.General.Engineer, stored.Remarks, stored.WellSheet.Nozzles32nd[0]));
        });
    }
}
