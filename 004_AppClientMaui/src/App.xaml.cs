using App.Core.Data;
using App.Core.Licensing;
using App.Infrastructure.Diagnostics;
using App.Client.Maui.Ui;
using App.Client.Maui.Localization;
using App.Core.Settings;
using App.Client.Maui.Services;
using App.Client.Maui.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using VeldaNex.Core;
using VeldaNex.Data;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.WellFiles;

namespace App.Client.Maui;

public partial class App : Application
{
    /// <summary>
    /// Static so every window created in this process shares one guard and one lock on the data
    /// directory.
    /// </summary>
    private static SingleInstanceGuard? _singleInstanceGuard;

    public App()
    {
        InitializeComponent();
        UserAppTheme = AppTheme.Light;

        // Diagnostics must exist before the main window is created, otherwise
        // failures on non-Windows (Android/iOS/Mac) vanish without a trace.
        HookNonWindowsFatalHandlers();
    }

    private static void HookNonWindowsFatalHandlers()
    {
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            if (e.ExceptionObject is Exception ex)
                FatalErrorPresenter.TryPresent(ex, "AppDomain.UnhandledException");
        };
        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            FatalErrorPresenter.TryPresent(e.Exception, "TaskScheduler.UnobservedTaskException");
            // Marking the exception observed means it is reported once here instead of being
            // rethrown later by the finalizer.
            e.SetObserved();
        };
    }

    protected override void OnStart()
    {
        base.OnStart();
        var services = IPlatformApplication.Current?.Services;
        // Pairs with MarkSessionEnded in OnWindowDestroying; the marker stays set unless a
        // shutdown flush completes.
        services?.GetService<IReportDraftService>()?.MarkSessionStarted();
        services?.GetService<SubscriptionExpiryMonitor>()?.Start();
        services?.GetService<AppUpdateHost>()?.Start();
        services?.GetService<PeriodicBackupHost>()?.Start();
    }

    protected override void OnResume()
    {
        base.OnResume();
        IPlatformApplication.Current?.Services.GetService<SubscriptionExpiryMonitor>()?.OnResume();
        IPlatformApplication.Current?.Services.GetService<AppUpdateHost>()?.OnResume();
    }

    protected override Window CreateWindow(IActivationState? activationState)
    {
        DatabasePaths.EnsureDataDirectory();

        // The guard is created once; later CreateWindow calls reuse it instead of acquiring a
        // second lock on the same directory.
        _singleInstanceGuard ??= new SingleInstanceGuard();
        if (!_singleInstanceGuard.TryAcquire(DatabasePaths.DefaultDirectory))
        {
            // Another instance is already running - tell the user and quit
            // (two independent sessions against one database corrupt it).
            MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await ShellUi.AlertAsync(
                    "VeldaNex",
                    "Another copy of VeldaNex is already running. Close it before opening a second window.",
                    "OK");
                Application.Current?.Quit();
            });
        }

        var services = IPlatformApplication.Current?.Services;
        var loc = services?.GetService<ILocalizationService>();
        var settings = services?.GetService<IAppSettingsStore>();
        var settingsFile = Path.Combine(DatabasePaths.DefaultDirectory, "settings.json");
        if (loc != null && settings != null)
        {
            var snap = settings.Load();
            ReportDisplaySettings.Configure(new ReportDisplaySettings(
                snap.CurrencySymbol,
                snap.CurrencyFormat,
                snap.DecimalPlaces,
                snap.ShowToolTips,
                snap.ShowCalculationWarnings));
            var units = snap.UnitCategories
                .Select(c => new VeldaNexUnitCategory
                {
                    Key = c.Key,
                    Name = c.Name,
                    UnitOptions = c.UnitOptions,
                    SelectedIndex = c.SelectedIndex
                })
                .ToList();
            // Only a named system runs the preset over the saved selections; Customized keeps each
            // category's saved SelectedIndex.
            if (snap.MeasurementSystem != MeasurementSystem.Customized)
                VeldaNexUnitCatalog.ApplyPreset(units, snap.MeasurementSystem);
            DisplayUnits.Configure(units);
            // Before any settings file exists, startup uses English rather than whatever Load
            // supplies by default.
            var startupCulture = File.Exists(settingsFile) ? snap.Language : "English";
            loc.ApplyFromSettings(startupCulture);
            MudAppTheme.Apply(snap.UiTheme);
        }

        var title = loc?.Get("App_WindowTitle") ?? "VeldaNex — Drilling Mud Reporting";
        const double defaultWidth = 1280;
        const double defaultHeight = 800;
        double width = defaultWidth;
        double height = defaultHeight;

        try
        {
            var display = DeviceDisplay.Current.MainDisplayInfo;
            // A zero or negative density falls back to 1 so the division below cannot yield
            // infinity.
            double density = display.Density > 0 ? display.Density : 1;
            if (display.Width > 0 && display.Height > 0)
            {
                // 85% of the main display, clamped down to 800 minimum.
                width = display.Width / density;
                height = display.Height / density;
            }
        }
        catch
        {
            // DeviceDisplay not available in edit-time XAML preview / unit tests.
        }

        // For example, 2880x1800 at density 2 gives 1440x900, so the window is 1224x765 at X 108,
        // Y 67.5. A 700-wide display still gets an 800-wide window, and X is held at 0.
        var windowWidth = Math.Clamp(width * 0.85, 800, Math.Max(800, width));
        var windowHeight = Math.Clamp(height * 0.85, 500, Math.Max(500, height));

        var window = new Window(new AppShell())
        {
            Title = title,
            Width = windowWidth,
            Height = windowHeight,
            X = Math.Max(0, (width - windowWidth) / 2),
            Y = Math.Max(0, (height - windowHeight) / 2),
            MinimumWidth = 760,
            MinimumHeight = 520
        };

        var autosaveHost = services?.GetService<ReportAutosaveHost>();
        // Autosave is told whether the window is in the foreground, following activation changes.
        window.Activated += (_, _) => autosaveHost?.SetUiActive(true);
        window.Deactivated += (_, _) => autosaveHost?.SetUiActive(false);
        window.Destroying += OnWindowDestroying;
        return window;
    }

    /// <summary>
    /// The last safety net: every shell (including the "Licence Required"
    /// activation screen) gets a final save, and the clean-shutdown marker is
    /// cleared so the next launch knows this was a normal exit.
    /// </summary>
    private static void OnWindowDestroying(object? sender, EventArgs e)
    {
        try
        {
            var services = IPlatformApplication.Current?.Services;
            if (services is null)
                return;

            // Save first and skip the backup when the save did not complete:
            // backing up around a failed flush just bakes the same missing
            // edit into another "most recent" snapshot.
            IsClosing = true;
            bool flushed = RunShutdownTask(() => services.GetService<ReportAutosaveHost>()?.FlushAsync());
            // A missing settings store counts as backup-on-exit enabled.
            if (services.GetService<IAppSettingsStore>()?.Load().AutoBackupOnExit ?? true)
                RunShutdownTask(() => services.GetService<IDataBackupService>()?.CreateBackupAsync());
            // Periodic backups are disposed only after the exit backup has run.
            services.GetService<PeriodicBackupHost>()?.Dispose();

            // Only a successful flush marks the exit clean: a failed one should
            // leave the session marker behind so recovery is offered next launch.
            if (flushed)
                services.GetService<IReportDraftService>()?.MarkSessionEnded();
            else
                AppDiagnostics.Warn("Shutdown", "Report flush did not complete; leaving the session marker so recovery is offered on next launch.");
        }
        catch
        {
            // Never let a shutdown failure take the whole process down with it.
        }
        finally
        {
            IsClosing = false;
        }
    }

    /// <summary>True while the closing window's final save and backup run (the main loop no longer turns then).</summary>
    internal static bool IsClosing { get; private set; }

    // Bounded so a wedged awaitable can never hang shutdown forever.
    // Returns true only when the task completed without failing.
    private static bool RunShutdownTask(Func<Task?> start)
    {
        // The window closes on the main thread, whose loop no longer turns while this waits: the task
        // runs on a loop of its own on this thread, so its awaits (and the tab commit, which needs the
        // main thread) come back here.
        var previous = SynchronizationContext.Current;
        var loop = new ShutdownLoop();
        SynchronizationContext.SetSynchronizationContext(loop);
        try
        {
            var task = start();
            // A missing service yields a null task, which counts as success so the session can still
            // be marked ended.
            if (task is null)
                return true;
            // Holds up the closing thread for at most 15 seconds per task, so the flush plus the
            // backup can hold up shutdown for at most 30 seconds.
            loop.RunUntilDone(task, TimeSpan.FromSeconds(15));
            task.GetAwaiter().GetResult();
            return true;
        }
        catch (TimeoutException)
        {
            AppDiagnostics.Warn("Shutdown", "A shutdown save or backup exceeded the 15-second limit.");
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("Shutdown", "A shutdown save or backup failed.", ex);
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }

        return false;
    }

    /// <summary>Runs the continuations posted to it on the thread that waits in <see cref="RunUntilDone"/>.</summary>
    private sealed class ShutdownLoop : SynchronizationContext
    {
        private readonly System.Collections.Concurrent.BlockingCollection<(SendOrPostCallback Callback, object? State)> _queue = new();

        public override void Post(SendOrPostCallback d, object? state)
        {
            try
            {
                _queue.Add((d, state));
            }
            catch (InvalidOperationException)
            {
                // The task has finished; late continuations have nowhere to run.
            }
        }

        public void RunUntilDone(Task task, TimeSpan limit)
        {
            task.ContinueWith(_ => _queue.CompleteAdding(), TaskScheduler.Default);
            var deadline = DateTime.UtcNow + limit;
            while (!_queue.IsCompleted)
            {
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !_queue.TryTake(out var work, left))
                {
                    if (_queue.IsCompleted)
                        return;
                    throw new TimeoutException();
                }
                work.Callback(work.State);
            }
        }
    }
}
