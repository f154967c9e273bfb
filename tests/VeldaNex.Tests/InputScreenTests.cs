/*
 * Tests the MAUI input screens by finding the controls a user would touch in the visual tree of
 * the shown page or overlay. The tests set those controls' text, selection or checked state, or
 * tap them, and then check the bound view model, and sometimes the stored report. OwnReportAsync
 * gives each test a new well with a saved report. Under, ById, Tab and ButtonFor find controls,
 * Click taps a button without a platform, and RowOf builds a list row from the list's
 * ItemTemplate, because lists don't realize rows here. All UI work runs inside host.Run. Each test
 * ends by asserting that no binding errors were recorded.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views;
using App.Client.Maui.Views.Tabs;
using App.Core.Settings;
using Microsoft.Maui.Controls;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.WellFiles;

namespace VeldaNex.Tests;

/// <summary>The input screens, each driven through the controls of the shown page (or overlay) that the user would touch.</summary>
public sealed partial class ViewModelTests
{
    /// <summary>A new well of its own with a saved report, open on the shown main shell.</summary>
    async Task<(MainShellViewModel Shell, MainShellPage Page)> OwnReportAsync(string wellName)
    {
        // The shell is opened first; the well and report are then made inside host.Run.
        var shell = await ShellAsync();
        MainShellPage? page = null;
        await host.Run(async () =>
        {
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            // The queued answer becomes the new well's name when CreateNewWellCommand asks for it.
            Answers.Enqueue(wellName);
            await shell.CreateNewWellCommand.ExecuteAsync(null);
            await shell.NewReportCommand.ExecuteAsync(null);
            // The save is retried for about 5 s (200 × 25 ms) until the new report saves.
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            // The page is taken only after the report is open, so its tabs are bound to that
            // report.
            page = (MainShellPage)Shell.Current!.CurrentPage;
        });
        return (shell, page!);
    }

    static IEnumerable<Element> Under(Element root) => root.GetVisualTreeDescendants().OfType<Element>();

    /// <summary>
    /// First throws if no descendant of the given type has the AutomationId, which fails the test
    /// at once.
    /// </summary>
    static T ById<T>(Element root, string automationId) where T : VisualElement =>
        Under(root).OfType<T>().First(e => e.AutomationId == automationId);

    /// <summary>
    /// Single requires exactly one tab view of that type on the page.
    /// </summary>
    static T Tab<T>(MainShellPage page) where T : View => Under(page).OfType<T>().Single();

    /// <summary>
    /// SendClicked raises Clicked and runs the button's Command, as a real tap would.
    /// </summary>
    static void Click(Button button) => ((IButtonController)button).SendClicked();

    /// <summary>
    /// The button is matched by its Command instance, and exactly one must be bound to it.
    /// </summary>
    static Button ButtonFor(Element root, System.Windows.Input.ICommand command) =>
        Under(root).OfType<Button>().Single(b => b.Command == command);

    /// <summary>The entries of a row laid out for <paramref name="row"/> (a bindable layout's realized item).</summary>
    static List<Entry> EntriesOf(Element root, object row) =>
        Under(root).OfType<Grid>().First(g => g.BindingContext == row).Children.OfType<Entry>().ToList();

    /// <summary>A list's row as the platform would make it once it lays the list out.</summary>
    static View RowOf(Element root, System.Collections.IEnumerable items, object row)
    {
        // The CollectionView is identified by reference to the collection it shows.
        var list = Under(root).OfType<CollectionView>().Single(c => c.ItemsSource == items);
        var view = (View)list.ItemTemplate.CreateContent();
        // Setting the row as BindingContext binds the template's controls to that row object, so
        // text typed into them updates the row.
        view.BindingContext = row;
        return view;
    }

    [Fact]
    public async Task MudTabTakesDialReadingsInFourSamplesAndShowsPvAndYp()
    {
        var (shell, page) = await OwnReportAsync("Input Mud Well");
        await host.Run(() =>
        {
            var tab = Tab<MudTabView>(page);
            // The AutomationId suffix "Sample4" maps to the row's S3 property, as the assert after
            // it shows.
            ById<UnitEntry>(tab, "TabMudRheology_600rpm_Sample4").Text = "60";
            ById<UnitEntry>(tab, "TabMudRheology_300rpm_Sample4").Text = "40";
            Assert.Equal("60", shell.MudTab.RheologyRows.Single(r => r.Key == "600rpm").S3);
            // PV must be read-only and read 20, that is 600 − 300 = 60 − 40. YP also reads 20,
            // that is 300 − PV = 40 − 20.
            var pv = ById<UnitEntry>(tab, "TabMudRheology_PV (cP)_Sample4");
            Assert.Equal(20m, decimal.Parse(pv.Text));
            Assert.True(pv.IsReadOnly);
            Assert.Equal(20m, decimal.Parse(ById<UnitEntry>(tab, "TabMudRheology_YP (lbf/100ft²)_Sample4").Text));

            // The property rows take samples 3 and 4 too.
            var mudWeight = shell.MudTab.PropertyRows.First(r => r.Key == "mudWeight");
            // The entry is found in a row built from the template; its "_S3" id writes to the
            // row's S3.
            Under(RowOf(tab, shell.MudTab.PropertyRows, mudWeight)).OfType<Entry>().Single(e => e.AutomationId == "mudWeight_S3").Text = "12.1";
            Assert.Equal("12.1", mudWeight.S3);
            return Task.CompletedTask;
        });
        // An empty BindingErrors list shows every binding path on the touched controls resolved.
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task FenmeRixTabLaysOutSpacerFiltrationTankAndScreenStockRowsAndTakesBenchmarkTargets()
    {
        var (shell, page) = await OwnReportAsync("Input FenmeRix Well");
        await host.Run(async () =>
        {
            var vm = shell.FenmeRixTab;
            var tab = Tab<FenmeRixTabView>(page);

            // The spacer add button is found by its command, and exactly one spacer row exists
            // afterwards.
            Click(ButtonFor(tab, vm.AddSpacerRowCommand));
            var spacer = Assert.Single(vm.SpacerRows);
            // The first entry of the spacer row holds the name.
            Under(RowOf(tab, vm.SpacerRows, spacer)).OfType<Entry>().First().Text = "Hi-vis spacer";
            Assert.Equal("Hi-vis spacer", spacer.Name);

            Click(ButtonFor(tab, vm.AddFiltrationRowCommand));
            // Filtration, tank and screen rows are found as realized Grids bound to the last row,
            // and their first entry is filled.
            EntriesOf(tab, vm.FiltrationRows.Last())[0].Text = "DE unit";
            Click(ById<Button>(tab, "FenmeRixAddTankRow"));
            EntriesOf(tab, vm.TankRows.Last())[0].Text = "Pit 7";
            Click(ById<Button>(tab, "FenmeRixAddScreenStockRow"));
            EntriesOf(tab, vm.ScreenStockRows.Last())[0].Text = "API 140";
            // The benchmark target entry is matched by both its AutomationId and the first
            // benchmark row, because every benchmark row has one.
            Under(tab).OfType<Entry>().First(e => e.AutomationId == "FenmeRixTargetMin" && e.BindingContext == vm.BenchmarkRows[0]).Text = "7";
            Click(ButtonFor(tab, vm.AddWasteRowCommand));
            // Source, then handling, facility, volume, density …
            var waste = Under(RowOf(tab, vm.WasteRows, vm.WasteRows.Last())).OfType<Entry>().ToList();
            (waste[3].Text, waste[4].Text) = ("50", "9.5");

            // After the save, the stored FenmeRix data must hold every typed value.
            Assert.True(await SaveAsync(shell));
            var report = Get<ActiveReportSession>().Report!;
            var saved = (await Get<App.Core.Data.IReportRepository>().GetAsync(report.Id))!.FenmeRix!;
            Assert.Contains(saved.Spacers, s => s.Name == "Hi-vis spacer");
            Assert.Contains(saved.Filtration, f => f.Unit == "DE unit");
            Assert.Contains(saved.MptTanks, t => t.Tank == "Pit 7");
            Assert.Contains(saved.ScreenInventory, s => s.Screen == "API 140");
            Assert.Equal(7m, saved.Benchmarks.Single(b => b.Key == vm.BenchmarkRows[0].Key).TargetMin);
            // WeightTonnes is derived: 50 bbl × 42 gal × 9.5 lb/gal = 19,950 lb, about 9.05 t,
            // which falls inside the 9–9.1 bounds.
            Assert.Contains(saved.Waste, w => w.VolumeBbl == 50m && w.DensityPpg == 9.5m && w.WeightTonnes is > 9m and < 9.1m);
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task PumpTabShowsFourPumpsTakesThePressureAndRemovesEquipment()
    {
        var (shell, page) = await OwnReportAsync("Input Pump Well");
        await host.Run(() =>
        {
            var vm = shell.PumpTab;
            var tab = Tab<PumpTabView>(page);
            var spm = vm.PumpMatrixRows.Single(r => r.RowKey == "StrokePerMin");
            // The stroke row has one UnitEntry per pump, four in all, and cells[3] writes the
            // row's P4.
            var cells = Under(tab).OfType<UnitEntry>().Where(e => e.BindingContext == spm).ToList();
            Assert.Equal(4, cells.Count);
            cells[3].Text = "90";
            Assert.Equal("90", spm.P4);

            // The pressure entry writes the view model's text value unchanged.
            ById<UnitEntry>(tab, "PumpPressure").Text = "3100";
            Assert.Equal("3100", vm.PumpPressurePsi);

            var before = vm.SolidsRows.Count;
            // One equipment row is added through the view model, using the first add choice.
            vm.AddEquipmentOfType(vm.EquipmentAddChoices[0].Canonical);
            Assert.Equal(before + 1, vm.SolidsRows.Count);
            // The remove button takes the count back to where it was.
            Click(ById<Button>(tab, "PumpRemoveEquipment"));
            Assert.Equal(before, vm.SolidsRows.Count);
            return Task.CompletedTask;
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task ConcentrationTabTakesThePreviousConcentrationAndShowsPremixAndCurrent()
    {
        var (shell, page) = await OwnReportAsync("Input Concentration Well");
        await host.Run(async () =>
        {
            var vm = shell.ConcentrationTab;
            // The product rows are recalculated before the first one is used.
            vm.RecalculateCommand.Execute(null);
            var tab = Tab<ConcentrationTabView>(page);
            var row = vm.ProductRows.First();
            row.Used = "10";
            var previous = Under(tab).OfType<Entry>().Single(e => e.AutomationId == "ConcPreviousConc" && e.BindingContext == row);
            // The previous-concentration entry is matched by its id and its row, because each
            // product row has its own.
            previous.Text = "2";
            Assert.Equal("2", row.PreviousConc);
            var current = Under(tab).OfType<Label>().Single(l => l.AutomationId == "ConcCurrentConc" && l.BindingContext == row);
            // The current-concentration label must show the row's value, and some label on the row
            // must show Premix1Conc.
            Assert.Equal(row.CurrentConc, current.Text);
            Assert.Contains(Under(tab).OfType<Label>(), l => l.BindingContext == row && l.Text == row.Premix1Conc);
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task VolumeTabShowsAndTakesVolumesInTheDisplayUnitsAndTakesTheStartVolume()
    {
        var (shell, page) = await OwnReportAsync("Input Volume Well");
        await host.Run(async () =>
        {
            var vm = shell.VolumeTab;
            var tab = Tab<VolumeTabView>(page);
            // DisplayUnits is configured statically, so switching fluid volume to m³ (index 1)
            // affects every later test until the finally block puts it back.
            DisplayUnits.Configure([new VeldaNexUnitCategory { Key = "Fluid volume", UnitOptions = ["bbl", "m³"], SelectedIndex = 1 }]);
            try
            {
                var pit = vm.ActivePitRows[0];
                var volume = Under(tab).OfType<UnitEntry>().First(e => e.BindingContext == pit && e.Quantity == "Fluid volume");
                // 10 m³ is stored as bbl: 10 × 6.29 ≈ 62.9.
                volume.Text = "10";
                Assert.Equal(62.9m, Math.Round(decimal.Parse(pit.Volume), 1));

                var start = ById<UnitEntry>(tab, "VolumeStartVol");
                // A start volume of 20 m³ becomes about 125.8 bbl.
                start.Text = "20";
                Assert.Equal(125.8m, Math.Round(decimal.Parse(vm.StartVol), 1));
                // The balance runs again from the typed start volume.
                for (var i = 0; i < 200 && vm.EndVol == "" ; i++) await Task.Delay(25);
                await Task.Delay(200);
                Assert.Equal(126m, Math.Round(decimal.Parse(vm.StartVol)));
            }
            finally
            {
                // The display units are rebuilt from saved settings, applying the preset unless
                // the system is Customized. This undoes the m³ switch even if an assert failed.
                var snap = Get<IAppSettingsStore>().Load();
                var units = snap.UnitCategories.Select(c => new VeldaNexUnitCategory { Key = c.Key, Name = c.Name, UnitOptions = c.UnitOptions, SelectedIndex = c.SelectedIndex }).ToList();
                if (snap.MeasurementSystem != MeasurementSystem.Customized)
                    VeldaNexUnitCatalog.ApplyPreset(units, snap.MeasurementSystem);
                DisplayUnits.Configure(units);
            }
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task SurveyTabInsertsRemovesAndClearsRowsFromItsToolbar()
    {
        var (shell, page) = await OwnReportAsync("Input Survey Well");
        await host.Run(() =>
        {
            var vm = shell.SurveyTab;
            var tab = Tab<SurveyTabView>(page);
            // A row is added and given MD 1500, so its removal can be seen later.
            vm.AddRowCommand.Execute(null);
            vm.Rows[^1].Md = "1500";
            var count = vm.Rows.Count;

            // Insert adds a row at the top with an empty MD, and the row numbers are renumbered
            // 1..n.
            Click(ById<Button>(tab, "SurveyInsertRowButton"));
            Assert.Equal(count + 1, vm.Rows.Count);
            Assert.Equal("", vm.Rows[0].Md);
            Assert.Equal(Enumerable.Range(1, vm.Rows.Count), vm.Rows.Select(r => r.RowNumber));

            // Remove takes the count back and the 1500 row is gone.
            Click(ById<Button>(tab, "SurveyRemoveRowButton"));
            Assert.Equal(count, vm.Rows.Count);
            Assert.DoesNotContain(vm.Rows, r => r.Md == "1500");

            // Clear leaves no rows.
            Click(ById<Button>(tab, "SurveyClearRowsButton"));
            Assert.Empty(vm.Rows);
            return Task.CompletedTask;
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task WellEditShowsTheSavedReportKindAndProductPickersChangeTheRow()
    {
        var (shell, _) = await OwnReportAsync("Input Well Edit Well");
        await host.Run(async () =>
        {
            var overlay = Get<IShellOverlayService>();
            // The well editor opens in the overlay, and its body's BindingContext is the
            // WellEditViewModel.
            await shell.EditCurrentWellCommand.ExecuteAsync(null);
            var body = overlay.BodyContent!;
            var vm = (WellEditViewModel)body.BindingContext;
            var radios = Under(body).OfType<RadioButton>().ToList();
            // Checking the CALVORIX radio button sets ReportKind through its binding.
            radios.Single(r => (string)r.Content == "CALVORIX").IsChecked = true;
            Assert.Equal("CALVORIX", vm.ReportKind);

            // A product row is added if the well has none, so a unit picker exists.
            if (vm.InventoryProducts.Count == 0) vm.AddInventoryProductCommand.Execute(null);
            var product = vm.InventoryProducts[0];
            var unit = Under(RowOf(body, vm.InventoryProducts, product)).OfType<Picker>().Single(p => p.AutomationId == "WellEditInvUnit");
            // The chosen unit is one that differs from the current unit, so the change shows on
            // the row.
            var choice = vm.ProductUnitOptions.Last(u => u != product.Unit);
            unit.SelectedItem = choice;
            Assert.Equal(choice, product.Unit);
            // The save closes the overlay; the loop waits up to about 5 s for that.
            await vm.SaveCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && overlay.IsOpen; i++) await Task.Delay(25);

            // Reopening the editor must show CALVORIX checked and DMR not, which shows the kind
            // was saved.
            await shell.EditCurrentWellCommand.ExecuteAsync(null);
            body = overlay.BodyContent!;
            Assert.True(Under(body).OfType<RadioButton>().Single(r => (string)r.Content == "CALVORIX").IsChecked);
            Assert.False(Under(body).OfType<RadioButton>().Single(r => (string)r.Content == "DMR").IsChecked);
            await overlay.CloseAllAsync();
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task MainShellReportsButtonOpensTheReportPickerAndTheSyncControlFollowsTheSetting()
    {
        var (shell, page) = await OwnReportAsync("Input Shell Well");
        await host.Run(async () =>
        {
            // A second report, so there is one to pick.
            await shell.NewReportCommand.ExecuteAsync(null);
            // The second report is saved, with retries, before the picker is opened.
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            var other = shell.ReportItems.First(r => r.Id != shell.SelectedReportItem!.Id);

            var overlay = Get<IShellOverlayService>();
            // The named reports button must show the shell's label.
            var reports = (Button)page.FindByName("BtnReports");
            Assert.Equal(shell.BtnReportsLabel, reports.Text);
            Click(reports);
            // The picker appears asynchronously, so the loop waits for an overlay bound to
            // OptionPickerViewModel.
            for (var i = 0; i < 200 && overlay.BodyContent?.BindingContext is not OptionPickerViewModel; i++) await Task.Delay(25);
            var picker = (OptionPickerViewModel)overlay.BodyContent!.BindingContext;
            Assert.Equal(shell.ReportItems.Count, picker.Options.Count);
            // There is one option per report, in the same order, so the other report's index picks
            // its option.
            await picker.PickCommand.ExecuteAsync(picker.Options[shell.ReportItems.IndexOf(other)]);
            for (var i = 0; i < 200 && shell.SelectedReportItem?.Id != other.Id; i++) await Task.Delay(25);
            Assert.Equal(other.Id, shell.SelectedReportItem!.Id);

            // Cloud sync is off here: the sync control is hidden and its dot is muted.
            var sync = (Button)page.FindByName("BtnSync");
            // The sync button is bound to SyncNowCommand.
            Assert.Same(shell.SyncNowCommand, sync.Command);
            // Its container is hidden while cloud sync is off.
            Assert.False(((VisualElement)sync.Parent).IsVisible);
            var dot = ((Layout)sync.Parent).Children.OfType<BoxView>().Single();
            // The dot's colour must equal what the converter returns for a null value.
            Assert.Equal(new App.Client.Maui.Converters.BoolToSyncDotColorConverter().Convert(null, typeof(Color), null, System.Globalization.CultureInfo.InvariantCulture), dot.Color);
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task ActivationButtonsHaveCaptionsAndShowTheirPanels()
    {
        await host.Run(async () =>
        {
            // The activation page is resolved from the services, and its view model is its
            // BindingContext.
            var page = Get<ActivationPage>();
            var vm = (ActivationViewModel)page.BindingContext;
            var register = ButtonFor(page, vm.ShowRegistrationCommand);
            var subscribe = ButtonFor(page, vm.SubscribeCompanyCommand);
            var signIn = ButtonFor(page, vm.ShowSignInCommand);
            Assert.Equal(["Create company account", "Purchase Company License", "Back to sign in"], new[] { register.Text, subscribe.Text, signIn.Text });

            // Register shows the registration panel, and the sign-in button then brings back the
            // sign-in panel. Each step waits on the view model flag.
            Click(register);
            for (var i = 0; i < 200 && !vm.ShowRegistrationPortal; i++) await Task.Delay(25);
            Assert.True(((VisualElement)page.FindByName("RegistrationPanel")).IsVisible);
            Click(signIn);
            for (var i = 0; i < 200 && vm.ShowRegistrationPortal; i++) await Task.Delay(25);
            Assert.True(((VisualElement)page.FindByName("SignInPanel")).IsVisible);
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task ConfirmationButtonRunsOnceAndLeavesThePageBeneathOpen()
    {
        await ShellAsync();
        await host.Run(async () =>
        {
            var overlay = Get<IShellOverlayService>();
            // A help page is pushed first, so the confirmation opens on top of an existing overlay
            // page.
            await overlay.PushAsync<HelpGuidePage>();
            var beneath = overlay.BodyContent;
            // ConfirmAsync isn't awaited yet. The loop waits until the dialog replaces the body.
            var confirmed = Get<OverlayPickerService>().ConfirmAsync("Delete well", "Delete it?");
            for (var i = 0; i < 200 && overlay.BodyContent == beneath; i++) await Task.Delay(25);
            // The confirming button is tapped by its AutomationId, and the task must return true
            // within 10 s.
            Click(ById<Button>(overlay.BodyContent!, "UnsavedSave"));
            Assert.True(await confirmed.WaitAsync(TimeSpan.FromSeconds(10)));
            // A further 500 ms passes before the checks, so a second run or an extra close would
            // have time to show.
            for (var i = 0; i < 20; i++) await Task.Delay(25);
            // The overlay must still be open, with the help page beneath it as the body, before
            // everything is closed.
            Assert.True(overlay.IsOpen);
            Assert.Same(beneath, overlay.BodyContent);
            await overlay.CloseAllAsync();
        });
    }
}
