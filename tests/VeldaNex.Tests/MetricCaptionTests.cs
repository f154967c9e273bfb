/*
 * Checks that captions, field values and exported labels follow the metric choice made in Options.
 * InMetricAsync switches the saved measurement system to SI around each test body and restores it
 * afterwards. Values go in through rendered UnitEntry and Entry controls or through view-model
 * properties. The tests assert both the converted display text and the value the view-model keeps,
 * which stays in the field units that some control IDs still name.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views;
using App.Client.Maui.Views.Tabs;
using App.Core.Settings;
using ClosedXML.Excel;
using Microsoft.Maui.Controls;
using VeldaNex.Core.WellFiles;

namespace VeldaNex.Tests;

/// <summary>Captions and labels with metric display units chosen in Options.</summary>
public sealed partial class ViewModelTests
{
    /// <summary>Runs <paramref name="body"/> with SI units chosen in Options, then chooses the units that were set before.</summary>
    async Task InMetricAsync(Func<Task> body)
    {
        // The previous system is read first so the finally block can choose it again even when the
        // body throws.
        var before = Get<IAppSettingsStore>().Load().MeasurementSystem;
        void Choose(MeasurementSystem system)
        {
            var options = Get<SettingsViewModel>();
            // Choose sets the matching radio property on SettingsViewModel and saves it. If Save
            // returns false, the test fails inside Choose.
            if (system == MeasurementSystem.Si) options.MeasurementSi = true;
            else if (system == MeasurementSystem.Customized) options.MeasurementCustom = true;
            else options.MeasurementUs = true;
            Assert.True(options.Save());
        }
        Choose(MeasurementSystem.Si);
        try { await body(); }
        finally { Choose(before); }
    }

    [Fact]
    public async Task WellTabHeaderShowsMetricCaptionsOverMetricDepths()
    {
        var (shell, page) = await OwnReportAsync("Metric Caption Well");
        await host.Run(() => InMetricAsync(() =>
        {
            var fields = Under(Tab<WellTabView>(page)).OfType<VerticalStackLayout>()
                .Where(s => s.Children.Count == 2 && s.Children[0] is Label).ToList();
            UnitEntry FieldOf(string caption) => (UnitEntry)fields.Single(s => ((Label)s.Children[0]).Text == caption).Children[1];
            // 100 m is kept as 100 / 0.3048 ≈ 328.08 ft, and 1000 ft shows as 304.8 m. 10000 WOB
            // shows as 10000 × 4.448 N ≈ 44.48 kN, so the kept WOB is in lbf.
            FieldOf("MD (m)").Text = "100";
            Assert.Equal(328.08m, Math.Round(decimal.Parse(shell.WellTab.Md), 2));
            shell.WellTab.Tvd = "1000";
            Assert.Equal(304.8m, decimal.Parse(FieldOf("TVD (m)").Text));
            shell.WellTab.Wob = "10000";
            Assert.Equal(44.48m, Math.Round(decimal.Parse(FieldOf("WOB (kN)").Text), 2));
            return Task.CompletedTask;
        }));
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task SurveyHeadersShowTheirColumnNamesInMetricUnits()
    {
        var (_, page) = await OwnReportAsync("Metric Survey Well");
        await host.Run(() => InMetricAsync(() =>
        {
            var texts = Under(Tab<SurveyTabView>(page)).OfType<Label>().Select(l => l.Text).ToList();
            // All four metric captions must be among the labels, and no label may still show a raw
            // Survey_ key.
            Assert.Subset(texts.ToHashSet(), new HashSet<string?> { "MD (m)", "Inc. (deg)", "Azi. (deg)", "TVD (m)" });
            Assert.DoesNotContain(texts, t => t?.StartsWith("Survey_") == true);
            return Task.CompletedTask;
        }));
    }

    [Fact]
    public async Task MudAndPumpCaptionsFollowTheirMetricValues()
    {
        var (shell, page) = await OwnReportAsync("Metric Mud Pump Well");
        await host.Run(() => InMetricAsync(async () =>
        {
            var mud = Tab<MudTabView>(page);
            // Readings of 60 and 40 give PV 60 − 40 = 20 and YP 40 − 20 = 20 lbf/100ft², shown as
            // 20 × 0.4788 ≈ 9.58 Pa. The 100 ms delay lets the derived YP update before it is
            // read.
            ById<UnitEntry>(mud, "TabMudRheology_600rpm_Sample1").Text = "60";
            ById<UnitEntry>(mud, "TabMudRheology_300rpm_Sample1").Text = "40";
            await Task.Delay(100);
            // The control ID keeps the field-unit name, while its semantic description follows the
            // metric unit.
            var yp = ById<UnitEntry>(mud, "TabMudRheology_YP (lbf/100ft²)_Sample1");
            Assert.Equal(9.58m, Math.Round(decimal.Parse(yp.Text), 2));
            Assert.Equal("YP (Pa)", SemanticProperties.GetDescription(yp));
            var mudWeight = shell.MudTab.PropertyRows.First(r => r.Key == "mudWeight");
            Assert.Equal("*MW (ppg)", SemanticProperties.GetDescription(Under(RowOf(mud, shell.MudTab.PropertyRows, mudWeight)).OfType<Entry>().First()));
            // The specification rows' captions (a CollectionView, not realized headless).
            Assert.Contains(shell.MudTab.SpecRows, r => r.Key == "funnelViscosity" && r.Label == "Funnel visc. (sec/qt)");
            // No specification row may fall back to showing its key as its label.
            Assert.DoesNotContain(shell.MudTab.SpecRows, r => r.Label == r.Key);
            // The displacement and rate rows must show their metric units, in that order. Each
            // unit is read from the UnitLabel bound to that row.
            Assert.Equal(["m³/stk", "L/min"], shell.PumpTab.PumpMatrixRows.Where(r => r.RowKey is "DisplacementBblPerStroke" or "RateGpm")
                .Select(r => Under(Tab<PumpTabView>(page)).OfType<UnitLabel>().Single(l => l.BindingContext == r).Text));
        }));
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task PremixAndFenmeRixUnitCaptionsFollowTheirMetricValues()
    {
        var (shell, page) = await OwnReportAsync("Metric Premix Well");
        await host.Run(() => InMetricAsync(async () =>
        {
            await Task.Delay(100);
            // A build of 1 m³ is kept in barrels: 1 / 0.158987 ≈ 6.29.
            var build = shell.ConcentrationTab.PremixMatrixRows.Single(r => r.RowKey == "Build");
            var cells = Under(Tab<ConcentrationTabView>(page)).OfType<Grid>().First(g => g.BindingContext == build).Children;
            Assert.Equal("Build (m³)", ((Label)cells[0]).Text);
            ((Entry)cells[1]).Text = "1";
            Assert.Equal(6.29m, Math.Round(decimal.Parse(build.Pm1), 2));
            // The footage line is found by its ft unit. 100 ft today must show as 100 × 0.3048 =
            // 30.48, with m as its unit label.
            var footage = shell.FenmeRixTab.Summary.Single(l => l.Unit == "ft");
            footage.Today = "100";
            Assert.Equal(["30.48", "m"], Under(Tab<FenmeRixTabView>(page)).OfType<UnitLabel>()
                .Where(l => l.BindingContext == footage && l.Text is "30.48" or "m").Select(l => l.Text));
        }));
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task TwoPageDailyLabelsCarryTheMetricUnitOnce()
    {
        await OwnReportAsync("Metric Two Page Well");
        await host.Run(() => InMetricAsync(async () =>
        {
            var overlay = Get<IShellOverlayService>();
            // The export runs through the output hub pushed on the overlay, with the save path
            // queued on Answers. The overlay is closed before the workbook is opened.
            await overlay.PushAsync<OutputHubPage>();
            var vm = (OutputHubViewModel)overlay.BodyContent!.BindingContext;
            var path = Path.Combine(Directory.CreateTempSubdirectory("two-page-").FullName, "daily.xlsx");
            Answers.Enqueue(path);
            await vm.ExportTwoPageDailyCommand.ExecuteAsync(null);
            await overlay.CloseAllAsync();
            using var book = new XLWorkbook(path);
            var ws = book.Worksheets.First();
            // Each pair is a (row, column) cell on the first sheet. Each label must carry its
            // metric unit exactly once.
            Assert.Equal(["Total depth (m)", "Density (kg/m³)", "PV (mPa·s)", "YP (Pa)", "Starting volume (m³)"],
                new[] { (6, 1), (6, 4), (7, 4), (8, 4), (12, 1) }.Select(c => ws.Cell(c.Item1, c.Item2).GetString()));
        }));
    }
}
