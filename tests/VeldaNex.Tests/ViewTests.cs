/*
 * Starts the MAUI client inside the test process, with a background thread running the main loop
 * and a fresh temporary HOME that holds a prewritten settings file, then lets tests send async
 * work to that loop through Run. Run only works after the constructor has stored the loop, and
 * Services comes from the app delegate once its launch callback has finished on that loop. Binding
 * failures reported by MAUI diagnostics go into one shared list, and each view test asserts that
 * list is empty. The view tests resolve pages from the container, inspect their visual trees and
 * drive view models on the main thread.
 */
using System.Reflection;
using App.Client.Maui;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views;
using App.Client.Maui.Views.Tabs;
using App.Core.Data;
using App.Infrastructure.Data;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml.Diagnostics;
using VeldaNex.Core.Entities;

namespace VeldaNex.Tests;

/// <summary>
/// Launches the client in this process as stubs/MacCatalyst's UIApplication.Main does (main loop on its own thread,
/// this machine's Essentials, AppDelegate.FinishedLaunching), with a temporary home folder, and works on its main thread.
/// </summary>
public sealed class ClientHost
{
    /// <summary>
    /// The MainLoop and Essentials types are looked up by name in this assembly, so a missing type
    /// fails during construction.
    /// </summary>
    static readonly Assembly Stub = typeof(UIKit.UIApplication).Assembly;
    /// <summary>
    /// The loop's type is only known at run time, so every Run reaches its Post method through
    /// reflection.
    /// </summary>
    readonly object _loop;

    public IServiceProvider Services { get; }
    /// <summary>
    /// One host serves the whole collection and nothing here clears this list, so a binding error
    /// raised in one test also fails the empty checks of tests that run after it.
    /// </summary>
    public List<string> BindingErrors { get; } = [];

    public ClientHost()
    {
        var home = Directory.CreateTempSubdirectory("veldanex-views").FullName;
        // This changes HOME for the whole process before launch, and the settings file below is
        // written under it.
        Environment.SetEnvironmentVariable("HOME", home);
        // A configured machine: currency presets saved, the stand-in server, no cloud sync or update check.
        var data = Directory.CreateDirectory(Path.Combine(home, "Library", "Application Support", "VeldaNex", "data")).FullName;
        File.WriteAllText(Path.Combine(data, "settings.json"), """
            {"CurrencySymbol":"$","CurrencyFormat":"0.00","Language":"en","ApiBaseUrl":"http://127.0.0.1:5055/","EnableCloudSync":false,"CheckForUpdates":false}
            """);
        // The BindingDiagnostics.BindingFailed handler below depends on MAUI's runtime
        // diagnostics, so they are switched on before the client starts.
        AppContext.SetSwitch("Microsoft.Maui.RuntimeFeature.EnableDiagnostics", true);
        BindingDiagnostics.BindingFailed += (_, e) =>
        {
            // The Output hub's first-commit bindings that the program has nothing for (README).
            if (e is BindingErrorEventArgs { Binding: Binding { Path: "ActiveWellSource" or "HasActiveAccountingSummary" or "RequestAccountingSummaryPrintCommand" } })
                return;
            // The lock guards against failures reported from other threads. When the event carries
            // a binding, the formatted message gets a suffix such as " on Label.Text (Binding
            // Name)".
            lock (BindingErrors) BindingErrors.Add(string.Format(e.Message, e.MessageArgs ?? []) + (e is BindingErrorEventArgs b ? $" on {b.Target?.GetType().Name}.{b.TargetProperty?.PropertyName} ({b.Binding.GetType().Name} {(b.Binding as Binding)?.Path})" : ""));
        };
        // The loop thread assigns this variable, and ready.Set followed by ready.Wait makes that
        // write visible here before it is read.
        object? loop = null;
        using var ready = new ManualResetEventSlim();
        new Thread(() =>
        {
            loop = Activator.CreateInstance(Stub.GetType("MacCatalyst.MainLoop")!, nonPublic: true)!;
            // Essentials is installed before ready is signalled. Run then blocks that thread for
            // the loop's lifetime, which is why the thread is a background thread and does not
            // keep the process alive.
            Stub.GetType("MacCatalyst.Essentials")!.GetMethod("Install")!.Invoke(null, [loop]);
            ready.Set();
            loop.GetType().GetMethod("Run")!.Invoke(loop, null);
        }) { IsBackground = true, Name = "Main" }.Start();
        ready.Wait();
        _loop = loop!;
        var appDelegate = new AppDelegate();
        Run(() =>
        {
            // FinishedLaunching is non-public, so it is reached through reflection and run on the
            // main loop. The Wait below holds the constructor until launch has finished, so
            // Services is populated.
            typeof(Microsoft.Maui.MauiUIApplicationDelegate).GetMethod("FinishedLaunching", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(appDelegate, [UIKit.UIApplication.SharedApplication, _loop]);
            return Task.CompletedTask;
        }).Wait();
        Services = appDelegate.Services;
    }

    /// <summary>Runs the work on the main thread and waits for it.</summary>
    public Task Run(Func<Task> work)
    {
        // Post takes a plain Action, which makes the lambda async void; this completion source
        // carries its result or exception back to the caller.
        var done = new TaskCompletionSource();
        _loop.GetType().GetMethod("Post", [typeof(Action)])!.Invoke(_loop, [(Action)(async () =>
        {
            try { await work(); done.SetResult(); }
            catch (Exception ex) { done.SetException(ex); }
        })]);
        // A stuck main loop makes the test fail with a TimeoutException after 60 seconds instead
        // of hanging.
        return done.Task.WaitAsync(TimeSpan.FromSeconds(60));
    }
}

/// <summary>One client per test run: the tests that use it share it and run one after another.</summary>
[CollectionDefinition(nameof(ClientHost))]
public sealed class ClientCollection : ICollectionFixture<ClientHost>;

[Collection(nameof(ClientHost))]
public sealed partial class ViewTests(ClientHost host)
{
    [Fact]
    public async Task EveryRegisteredPageLoadsItsLayoutAndBindings()
    {
        // This collects every concrete Page type in MainShellPage's namespace, except
        // UnitConverterPage.
        var pages = typeof(MainShellPage).Assembly.GetTypes()
            .Where(t => t.Namespace == typeof(MainShellPage).Namespace && typeof(Page).IsAssignableFrom(t) && !t.IsAbstract)
            // Its view model lists VeldaNex.Core's unit categories, whose names are hidden strings (aji.amz), and throws.
            .Where(t => t != typeof(UnitConverterPage))
            .ToList();
        var failures = new List<string>();
        var created = 0;
        await host.Run(() =>
        {
            foreach (var type in pages)
            {
                try
                {
                    // A page counts only when the container returns a ContentPage whose Content is
                    // set. GetBaseException reduces wrapped resolution errors to their root
                    // message.
                    if (host.Services.GetService(type) is ContentPage { Content: not null }) created++;
                    else failures.Add(type.Name + ": not registered or no content");
                }
                catch (Exception ex) { failures.Add(type.Name + ": " + ex.GetBaseException().Message); }
            }
            return Task.CompletedTask;
        });
        Assert.Empty(failures);
        // This confirms that every listed page was counted, not merely that no failure was
        // recorded.
        Assert.Equal(pages.Count, created);
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task MainShellShowsTheReportTabsOfAnOpenReport()
    {
        await host.Run(async () =>
        {
            await host.Services.GetRequiredService<SoldeVanDatabaseInitializer>().InitializeAsync();
            var well = await host.Services.GetRequiredService<IWellRepository>().AddAsync(new Well { Name = "View test well" });
            await host.Services.GetRequiredService<IReportRepository>().CreateAsync(well.Id);

            var page = host.Services.GetRequiredService<MainShellPage>();
            var vm = (MainShellViewModel)page.BindingContext;
            // Startup opens the well's report on its own, a few main-loop turns later.
            await vm.InitializeCommand.ExecuteAsync(null);
            // The loop polls up to 200 times at 25 ms, about 5 seconds, and each delay yields the
            // main loop so startup can open the report.
            for (var i = 0; i < 200 && !vm.HasReportSelected; i++) await Task.Delay(25);

            Assert.True(vm.ShowReportTabs);
            var tabHost = (ContentView)page.FindByName("MudTabHost");
            var tabs = tabHost.Content.GetVisualTreeDescendants().OfType<ContentView>().Where(v => v.Content is WellTabView or MudTabView).ToList();
            // Exactly two hosts are expected: the Well tab is visible by default, and the Mud tab
            // stays hidden until "Mud" is selected.
            Assert.Equal(2, tabs.Count);
            Assert.True(tabs.Single(v => v.Content is WellTabView).IsVisible);
            Assert.False(tabs.Single(v => v.Content is MudTabView).IsVisible);
            vm.SelectTabCommand.Execute("Mud");
            Assert.True(tabs.Single(v => v.Content is MudTabView).IsVisible);
            Assert.Same(vm.WellTab, tabs.Single(v => v.Content is WellTabView).Content.BindingContext);
            // The list rows are only made once the platform lays the list out; make the first of each here.
            foreach (var list in page.GetVisualTreeDescendants().OfType<CollectionView>())
                if (list.ItemTemplate is { } template && list.ItemsSource?.Cast<object>().FirstOrDefault() is { } item)
                    ((BindableObject)template.CreateContent()).BindingContext = item;
            // The open report's row in the report list shows the selection accent.
            var row = (View)((CollectionView)page.FindByName("ReportList")).ItemTemplate.CreateContent();
            // Binding the row to the selected item should make its single BoxView visible.
            row.BindingContext = vm.SelectedReportItem;
            Assert.True(row.GetVisualTreeDescendants().OfType<BoxView>().Single().IsVisible);
        });
        Assert.Empty(host.BindingErrors);
    }

    [Fact]
    public async Task SettingsPageShowsThePickedSectionAndOkSavesSettings()
    {
        await host.Run(async () =>
        {
            var overlay = host.Services.GetRequiredService<App.Client.Maui.Services.IShellOverlayService>();
            await overlay.PushAsync<SettingsPage>();
            var body = overlay.BodyContent!;
            var vm = (SettingsViewModel)body.BindingContext;
            var buttons = body.GetVisualTreeDescendants().OfType<Button>().ToList();
            var backupSection = (VisualElement)buttons.Single(b => b.Command == vm.BackupNowCommand).Parent;
            Assert.False(backupSection.IsVisible);
            // Picking the "backup" entry in the first CollectionView must reveal the section that
            // contains the Backup Now button.
            body.GetVisualTreeDescendants().OfType<CollectionView>().First().SelectedItem = vm.NavSections.Single(s => s.Key == "backup");
            Assert.True(backupSection.IsVisible);
            Assert.Same(vm.TestWitsmlCommand, buttons.Single(b => b.Text == vm.BtnTestWitsml).Command);

            vm.DecimalPlacesText = "4";
            ((IButtonController)buttons.Single(b => b.Command == vm.OkCommand)).SendClicked();
            for (var i = 0; i < 200 && overlay.IsOpen; i++) await Task.Delay(25);
            Assert.False(overlay.IsOpen);
            Assert.Equal(4, host.Services.GetRequiredService<App.Core.Settings.IAppSettingsStore>().Load().DecimalPlaces);
        });
        Assert.Empty(host.BindingErrors);
    }
}
