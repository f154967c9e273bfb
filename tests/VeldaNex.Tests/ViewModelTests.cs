using System.Collections.Concurrent;
using System.Text;
using System.Text.RegularExpressions;
using App.Client.Maui.ViewModels;
using App.Core.Data;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;

namespace VeldaNex.Tests;

/// <summary>The screens' jobs, each through its view model as MauiProgram registers it, in the client that ClientHost
/// runs headless; past the licence check through the program's own local trial.</summary>
[Collection(nameof(ClientHost))]
public sealed partial class ViewModelTests(ClientHost host)
{
    /// <summary>Answers for the client's next console dialogs (stubs/MacCatalyst); with none queued, the cancel choice.</summary>
    static readonly ConcurrentQueue<string> Answers = new();
    static readonly BlockingCollection<string> Input = new();
    static bool _dialogs;

    T Get<T>() where T : notnull => host.Services.GetRequiredService<T>();

    /// <summary>The shown main shell, after starting the trial on the activation page if that is what is shown.</summary>
    async Task<MainShellViewModel> ShellAsync()
    {
        MainShellViewModel? shell = null;
        await host.Run(async () =>
        {
            if (!_dialogs)
            {
                _dialogs = true;
                // This machine's "open with the default application" (the exports reveal what they wrote).
                var bin = Directory.CreateTempSubdirectory("vm-bin-").FullName;
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nexit 0\n");
                File.SetUnixFileMode(Path.Combine(bin, "xdg-open"), (UnixFileMode)0b111_101_101);
                Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
                Console.SetIn(new QueueReader());
                Console.SetOut(new DialogWriter(Console.Out));
                typeof(UIKit.UIApplication).Assembly.GetType("MacCatalyst.ConsoleDialogs")!.GetMethod("StartReading")!
                    .Invoke(null, [Dispatcher.GetForCurrentThread()]);
            }
            if (Shell.Current!.CurrentPage.BindingContext is ActivationViewModel activation)
                await activation.StartTrialCommand.ExecuteAsync(null);
            for (var i = 0; i < 400 && (shell = Shell.Current.CurrentPage.BindingContext as MainShellViewModel) is null; i++)
                await Task.Delay(25);
            for (var i = 0; i < 400 && shell!.InitializeCommand.ExecutionTask is not { IsCompleted: true }; i++)
                await Task.Delay(25);
        });
        return shell!;
    }

    /// <summary>The shell with a saved report of a well open (made once, by the user's commands).</summary>
    async Task<MainShellViewModel> OpenReportAsync()
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            if (shell.HasReportSelected) return;
            Answers.Enqueue("VM Report Well");
            await shell.CreateNewWellCommand.ExecuteAsync(null);
            await shell.NewReportCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            shell.WellTab.Md = "9000";
            shell.MudTab.PropertyRows.First(r => r.Key == "mudWeight").S0 = "11.2";
            Assert.True(await SaveAsync(shell));
        });
        return shell;
    }

    static async Task<bool> SaveAsync(MainShellViewModel shell)
    {
        await shell.SaveReportCommand.ExecuteAsync(null);
        return ((Task<bool>)shell.SaveReportCommand.ExecutionTask!).Result;
    }

    [Fact]
    public async Task WellAndReportTabsSaveAndReload()
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            // Leaving the report another test left open must not stop at the unsaved-changes question.
            if (shell.HasReportSelected) Assert.True(await SaveAsync(shell));
            Answers.Enqueue("VM Test Well");
            await shell.CreateNewWellCommand.ExecuteAsync(null);
            await shell.NewReportCommand.ExecuteAsync(null);
            // The list's selection finishes opening the report a few main-loop turns later; saving
            // is refused until then.
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            var first = shell.SelectedReportItem!;
            string[] Values() =>
            [
                shell.WellTab.Md, shell.SurveyTab.Rows[0].Md, shell.SurveyTab.Rows[0].Inc,
                shell.MudTab.PropertyRows.First(r => r.Key == "mudWeight").S0, shell.InventoryTab.ServiceRows[0].Usage,
                shell.PumpTab.TimeRows[0].Hours, shell.VolumeTab.ActivePitRows[0].Volume,
                shell.FenmeRixTab.SolidsRows[0].Hours, shell.RemarksTab.Remarks,
            ];
            shell.WellTab.Md = "8500";
            shell.SurveyTab.Rows[0].Md = "1000";
            shell.SurveyTab.Rows[0].Inc = "2";
            shell.MudTab.PropertyRows.First(r => r.Key == "mudWeight").S0 = "10.5";
            shell.InventoryTab.ServiceRows[0].Usage = "2";
            shell.PumpTab.TimeRows[0].Hours = "6";
            shell.VolumeTab.ActivePitRows[0].Volume = "300";
            shell.FenmeRixTab.SolidsRows[0].Hours = "12";
            shell.RemarksTab.Remarks = "Circulated and conditioned mud.";
            var entered = Values();
            Assert.True(await SaveAsync(shell));

            // Another report, then back to the first: its tabs load what was saved.
            await shell.NewReportCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            Assert.NotEqual(first.Id, shell.SelectedReportItem!.Id);
            await shell.SelectReportCommand.ExecuteAsync(shell.ReportItems.First(r => r.Id == first.Id));
            Assert.Equal(entered, Values());
        });
    }

    [Fact]
    public async Task CalculatorComputesTheChosenTool()
    {
        var vm = Get<CalculatorViewModel>();
        vm.Initialize("annular-velocity");
        foreach (var f in vm.Fields) f.Value = "5";
        vm.CalculateCommand.Execute(null);
        Assert.Contains(vm.Results, r => r.Value is not ("" or "—"));
    }

    [Fact]
    public void SaltTableInterpolatesTheLookup()
    {
        var vm = Get<SaltTableViewModel>();
        vm.SelectedLookup = "Density (ppg)";
        vm.LookupValue = "9.5";
        Assert.Contains("wt %", vm.ResultText);
        Assert.NotEmpty(vm.Rows);
    }

    [Fact]
    public async Task FluidAndTubularDatabasesKeepWhatIsSaved()
    {
        await host.Run(async () =>
        {
            var fluids = Get<FluidDatabaseViewModel>();
            await fluids.InitializeAsync();
            Assert.Contains(fluids.Recipes, r => r.Name == "OBM 75/25" && r.OilPercent == "75" && r.WaterPercent == "25");
            Assert.Contains(fluids.Recipes, r => r.Name == "Brine 10.5 ppg" && r.BaseMw == "10.5");
            fluids.AddRecipeCommand.Execute(null);
            fluids.Recipes[^1].Name = "VM test mud";
            await fluids.SaveCommand.ExecuteAsync(null);
            var again = Get<FluidDatabaseViewModel>();
            await again.InitializeAsync();
            Assert.Contains(again.Recipes, r => r.Name == "VM test mud");

            var tubulars = Get<TubularDatabaseViewModel>();
            await tubulars.InitializeAsync();
            tubulars.AddGroupCommand.Execute(null);
            tubulars.GroupName = "VM test pipe";
            tubulars.AddEntryCommand.Execute(null);
            tubulars.Entries[^1].Description = "5 in DP";
            await tubulars.SaveCommand.ExecuteAsync(null);
            var reloaded = Get<TubularDatabaseViewModel>();
            await reloaded.InitializeAsync();
            Assert.Contains(reloaded.Groups, g => g.Name == "VM test pipe" && g.Entries.Any(e => e.Description == "5 in DP"));
        });
    }

    [Fact]
    public async Task RecapAndWellComparisonReadTheWellsReports()
    {
        await OpenReportAsync();
        await host.Run(async () =>
        {
            var recap = Get<RecapViewModel>();
            recap.WellIdText = Get<App.Client.Maui.Services.ActiveReportSession>().Well!.Id.ToString();
            for (var i = 0; i < 200 && recap.Rows.Count == 0; i++) await Task.Delay(25);
            Assert.NotEmpty(recap.Rows);

            var comparison = Get<WellComparisonViewModel>();
            await comparison.InitializeAsync();
            Assert.NotEmpty(comparison.WellChoices);
        });
    }

    [Fact]
    public async Task HandoverNotesAreDraftedAndSavedToTheReport()
    {
        await OpenReportAsync();
        await host.Run(async () =>
        {
            var vm = Get<HandoverNotesViewModel>();
            await vm.InitializeCommand.ExecuteAsync(null);
            Assert.False(string.IsNullOrWhiteSpace(vm.CompanyManBriefing));
            vm.EngineerNotes = "Night crew: watch the shakers.";
            await vm.SaveCommand.ExecuteAsync(null);
            var session = Get<App.Client.Maui.Services.ActiveReportSession>();
            Assert.Equal("Night crew: watch the shakers.", (await Get<IReportRepository>().GetAsync(session.Report!.Id))!.HandoverNotes);
        });
    }

    [Fact]
    public async Task MudAiHubAnalysesAndDraftsForTheOpenReport()
    {
        await OpenReportAsync();
        await host.Run(async () =>
        {
            var vm = Get<MudAiHubViewModel>();
            await vm.InitializeCommand.ExecuteAsync(null);
            await vm.RunAnalysisCommand.ExecuteAsync(null);
            Assert.Contains("insights", vm.StatusText);
            await vm.GenerateDraftCommand.ExecuteAsync(null);
            Assert.False(string.IsNullOrWhiteSpace(vm.DraftContent));
        });
    }

    [Fact]
    public async Task OutputHubExportsTheOpenReport()
    {
        await OpenReportAsync();
        await host.Run(async () =>
        {
            var vm = Get<OutputHubViewModel>();
            vm.Refresh();
            await vm.ExportWordCommand.ExecuteAsync(null);
            Assert.StartsWith("Exported: ", vm.StatusText);
            Assert.True(File.Exists(vm.StatusText["Exported: ".Length..]));
            Answers.Enqueue("Export anyway");
            await vm.ExportCalvorixCommand.ExecuteAsync(null);
            Assert.StartsWith("Exported: ", vm.StatusText);
            Assert.EndsWith(".xlsx", vm.StatusText);
        });
    }

    [Fact]
    public async Task PrintPreviewAndDashboardShowTheOpenReport()
    {
        await OpenReportAsync();
        await host.Run(async () =>
        {
            var preview = Get<PrintPreviewViewModel>();
            await preview.RefreshAsync();
            Assert.True(preview.HasPreview, preview.StatusText + preview.PreviewError);

            var dashboard = Get<DashboardViewModel>();
            await dashboard.LoadCommand.ExecuteAsync(null);
            Assert.NotEqual("0", dashboard.WellCount);
            Assert.NotEqual("No reports yet", dashboard.LatestReportLabel);
        });
    }

    [Fact]
    public async Task HelpGuideOpensFromTheShellAndCloses()
    {
        var shell = await ShellAsync();
        await host.Run(async () =>
        {
            var overlay = Get<App.Client.Maui.Services.IShellOverlayService>();
            await shell.ShowUserGuideCommand.ExecuteAsync(null);
            Assert.True(overlay.IsOpen);
            await Get<HelpGuideViewModel>().CloseCommand.ExecuteAsync(null);
            Assert.False(overlay.IsOpen);
        });
    }

    [Fact]
    public async Task SettingsSaveAppliesAndBacksUp()
    {
        await ShellAsync();
        await host.Run(async () =>
        {
            var vm = Get<SettingsViewModel>();
            vm.DecimalPlacesText = "3";
            vm.CurrencySymbol = "€";
            vm.Save();
            var stored = Get<App.Core.Settings.IAppSettingsStore>().Load();
            Assert.Equal((3, "€"), (stored.DecimalPlaces, stored.CurrencySymbol));
            Assert.Equal("€", VeldaNex.Core.ReportDisplaySettings.Current.CurrencySymbol);
            await vm.BackupNowCommand.ExecuteAsync(null);
            Assert.True(File.Exists(vm.StatusMessage), vm.StatusMessage);
        });
    }

    [Fact]
    public async Task ToolsHubListsTheCatalogAndOpensTheCalculator()
    {
        await ShellAsync();
        await host.Run(async () =>
        {
            var vm = Get<ToolsHubViewModel>();
            vm.OnShown();
            Assert.Equal(VeldaNex.Core.Engineering.ToolCatalog.All.Count, vm.Tools.Count);
            vm.SelectedCategoryIndex = 1;
            Assert.All(vm.Tools, t => Assert.Equal(vm.Categories[1], t.Category));
            var overlay = Get<App.Client.Maui.Services.IShellOverlayService>();
            await vm.OpenToolCommand.ExecuteAsync(vm.Tools[0]);
            Assert.True(overlay.IsOpen);
            await overlay.CloseAllAsync();
        });
    }

    [Fact]
    public async Task Trajectory3DPreviewsAndExportsTheSurvey()
    {
        var shell = await OpenReportAsync();
        await host.Run(async () =>
        {
            shell.SurveyTab.Rows[0].Md = "1000";
            shell.SurveyTab.Rows[1].Md = "2000";
            shell.SurveyTab.Rows[1].Inc = "10";
            Assert.True(await SaveAsync(shell));
            var vm = Get<Trajectory3DViewModel>();
            await vm.RefreshAsync();
            Assert.True(vm.HasPreview, vm.StatusText);
            Assert.True(File.Exists(new Uri(vm.PreviewUrl).LocalPath));
            // TVD goes to the reversed z-axis positive down, so the surface is drawn on top.
            Assert.Matches(@"z=\[0\.00,\d", File.ReadAllText(new Uri(vm.PreviewUrl).LocalPath));
            Answers.Enqueue("");
            await vm.ExportJsonCommand.ExecuteAsync(null);
            Assert.StartsWith("Exported ", vm.StatusText);
        });
    }

    [Fact]
    public async Task SurveyCsvExportsAndImportsBack()
    {
        var shell = await OpenReportAsync();
        var csv = Path.Combine(Directory.CreateTempSubdirectory("vm-survey-").FullName, "survey.csv");
        await host.Run(async () =>
        {
            var survey = shell.SurveyTab;
            (survey.Rows[0].Md, survey.Rows[0].Inc, survey.Rows[0].Azi) = ("1500", "3", "120");
            Answers.Enqueue(csv);
            await survey.ExportCsvCommand.ExecuteAsync(null);
            survey.Rows[0].Md = "";
            Answers.Enqueue(csv);
            await survey.ImportCsvCommand.ExecuteAsync(null);
            Assert.Equal(("1500", "3", "120"), (survey.Rows[0].Md, survey.Rows[0].Inc, survey.Rows[0].Azi));
            survey.RecalculateTvdCommand.Execute(null);
            Assert.StartsWith("1499.", survey.Rows[0].Tvd);
        });
    }

    [Fact]
    public async Task CarryOverCopiesThePreviousReportIntoTheNewOne()
    {
        var shell = await OpenReportAsync();
        await host.Run(async () =>
        {
            shell.RemarksTab.Remarks = "Carried remark";
            shell.VolumeTab.ActivePitRows[0].Volume = "250";
            Assert.True(await SaveAsync(shell));
            await shell.NewReportCommand.ExecuteAsync(null);
            for (var i = 0; i < 200 && !await SaveAsync(shell); i++) await Task.Delay(25);
            Assert.Equal("", shell.RemarksTab.Remarks);
            Answers.Enqueue("Continue");
            await shell.CarryOverCommand.ExecuteAsync(null);
            Assert.Equal("Carried remark", shell.RemarksTab.Remarks);
            Assert.Equal("250", shell.VolumeTab.ActivePitRows[0].Volume);
        });
    }

    sealed class QueueReader : TextReader
    {
        public override string? ReadLine() => Input.Take();
    }

    /// <summary>Passes the client's output through and answers each dialog question it prints.</summary>
    sealed class DialogWriter(TextWriter inner) : TextWriter
    {
        public override Encoding Encoding => inner.Encoding;
        public override void Write(char value) => inner.Write(value);
        public override void WriteLine(string? line)
        {
            inner.WriteLine(line);
            if (line is null || !(line.StartsWith("PROMPT:") || line.StartsWith("ALERT:") || line.StartsWith("PICK "))) return;
            Input.Add(Answers.TryDequeue(out var answer) ? answer
                : line.StartsWith("PROMPT:") ? Regex.Match(line, @"/([^\]/]*)\] \(empty line").Groups[1].Value : "");
        }
    }
}
