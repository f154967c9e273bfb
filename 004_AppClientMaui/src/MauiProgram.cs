/*
 * Builds the MAUI application: it may first hand off to a pending update and exit, then picks one
 * writable data directory that diagnostics, legacy migration, the infrastructure settings and the
 * file logger all share. Long-lived sessions and platform services are registered as singletons,
 * and view models and pages as transients. The method then builds the container and resolves two
 * services eagerly, so their construction failures are logged at startup. When building throws,
 * the app delegate falls back to CreateStartupErrorApp, which logs the crash and builds a minimal
 * app that shows the error.
 */
using App.Client.Maui.Localization;
using App.Client.Maui.Platforms.MacCatalyst;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views;
using App.Infrastructure;
using App.Infrastructure.Data;
using App.Infrastructure.Diagnostics;
using App.Infrastructure.Licensing;
using App.Core.Licensing;
using App.Core.Sync;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Storage;

namespace App.Client.Maui;

public static class MauiProgram
{
    /// <summary>
    /// Chooses a data directory the process can actually write to. Search order:
    /// 1) ~/Library/Application Support/VeldaNex/data under the user profile.
    /// 2) LocalApplicationData/VeldaNex/data.
    /// 3) Last-resort temp directory — keeps the app booting even on a read-only sandbox.
    /// </summary>
    private static string ResolveWritableDataDirectory()
    {
        // Candidates are produced lazily, so the writability probe stops at the first directory
        // that passes and later candidates are never created.
        foreach (var candidate in DataDirectoryCandidates())
        {
            if (IsWritable(candidate)) return candidate;
        }

        // Reached only when every candidate, including the temp one, failed the probe; this path
        // is returned without being checked again.
        return Path.Combine(Path.GetTempPath(), "VeldaNex", "data");
    }

    private static IEnumerable<string> DataDirectoryCandidates()
    {
        // GetFolderPath can return an empty string, which would make the first candidate a
        // relative path, so that candidate is skipped in that case.
        var userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        if (!string.IsNullOrWhiteSpace(userProfile))
        {
            yield return Path.Combine(userProfile, "Library", "Application Support", "VeldaNex", "data");
        }

        yield return Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "VeldaNex",
            "data");

        yield return Path.Combine(Path.GetTempPath(), "VeldaNex", "data");
    }

    /// <summary>
    /// Probes by doing real I/O instead of checking permissions, so the result reflects sandbox
    /// rules as well as file modes.
    /// </summary>
    private static bool IsWritable(string directory)
    {
        try
        {
            // Creating the directory is a side effect that persists even if the probe write fails
            // afterward.
            Directory.CreateDirectory(directory);
            // The GUID in "N" format gives 32 hex digits with no hyphens, so concurrent launches
            // cannot collide on the same probe file.
            var probe = Path.Combine(directory, $".write-test-{Guid.NewGuid():N}");
            File.WriteAllText(probe, "ok");
            File.Delete(probe);
            return true;
        }
        catch
        {
            // Any exception counts as not writable, including a failed delete after a successful
            // write, which leaves the probe file behind.
            return false;
        }
    }

    public static MauiApp CreateMauiApp()
    {
        // Hands over to an update downloaded last session before anything loads.
        TryApplyPendingUpdateAndExit();

        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
            });

        // Single source of truth for the data directory. Every later helper that asks for an
        // AppDataDirectory must consume this same instance, otherwise the EF DbContext might be
        // pointed at one folder while the file logger writes to another.
        var appDataDirectory = ResolveWritableDataDirectory();

        // Diagnostics start before the migration and service registration so that crashes in those
        // steps can be logged to the resolved directory.
        AppDiagnostics.Initialize(appDataDirectory, "maui", 14);
        AppDiagnostics.HookGlobalHandlers();

        try
        {
            // The resolved directory and the per-app MAUI "data" folder are handed to the
            // migration; any exception is swallowed, so startup continues with whatever the
            // resolved directory already holds.
            LegacyDataMigration.MigrateMauiAppDataToShared(
                appDataDirectory,
                Path.Combine(FileSystem.AppDataDirectory, "data"));
        }
        catch
        {
            // Migration is non-fatal.
        }

        // The settings store is read once, here at registration time, so a changed API address in
        // settings.json takes effect only on the next launch.
        builder.Services.AddSingleton<IConnectivityMonitor, MauiConnectivityMonitor>();
        // Infrastructure gets the same resolved directory as diagnostics and the file logger, and the
        // API address from settings.json (ApiBaseUrl.Resolve falls back to the local default).
        builder.Services.AddSoldeVanInfrastructure(
            appDataDirectory,
            new global::App.Infrastructure.Settings.MauiAppSettingsStore(new MauiDataPathProvider(appDataDirectory)).Load().ApiBaseUrl,
            false);
        builder.Services.AddSingleton<MauiSyncScheduler>();

        // Singletons give one instance for the container's lifetime, so every page or view model
        // that receives a session sees the same object and its state.
        builder.Services.AddSingleton<TubularPickSession>();
        builder.Services.AddSingleton<WellPickSession>();
        builder.Services.AddSingleton<OptionPickSession>();
        builder.Services.AddSingleton<UnsavedChangesSession>();
        builder.Services.AddSingleton<ImportConflictSession>();
        builder.Services.AddSingleton<OverlayPickerService>();
        builder.Services.AddSingleton<ProductAdditionSession>();
        builder.Services.AddSingleton<ActiveReportSession>();
        builder.Services.AddSingleton<ReportAutosaveHost>();
        builder.Services.AddSingleton<ReportLeaveGuard>();
        builder.Services.AddSingleton<ILocalizationService, LocalizationService>();
        builder.Services.AddSingleton<LocalizedLabels>();
        builder.Services.AddSingleton<IShellOverlayService, ShellOverlayService>();
        builder.Services.AddSingleton<ShellNavigationBroker>();
        builder.Services.AddSingleton<SubscriptionExpiryMonitor>();
        builder.Services.AddSingleton<AppUpdateHost>();
        builder.Services.AddSingleton<PeriodicBackupHost>();
        builder.Services.AddSingleton<ActivationNavigationState>();
        builder.Services.AddSingleton<AppSignOutService>();
        builder.Services.AddSingleton<TrialOfferPresenter>();

        // Transients are constructed anew on each resolve, so a page or view model starts from
        // fresh state every time it is requested.
        builder.Services.AddTransient<ActivationViewModel>();

        builder.Services.AddTransient<WellTabViewModel>();
        builder.Services.AddTransient<SurveyTabViewModel>();
        builder.Services.AddTransient<MudTabViewModel>();
        builder.Services.AddTransient<InventoryTabViewModel>();
        builder.Services.AddTransient<PumpTabViewModel>();
        builder.Services.AddTransient<VolumeTabViewModel>();
        builder.Services.AddTransient<ConcentrationTabViewModel>();
        builder.Services.AddTransient<RemarksTabViewModel>();
        builder.Services.AddTransient<FenmeRixTabViewModel>();
        builder.Services.AddTransient<MainShellViewModel>();
        builder.Services.AddTransient<SettingsViewModel>();

        builder.Services.AddTransient<ToolsHubViewModel>();
        builder.Services.AddTransient<CalculatorViewModel>();
        builder.Services.AddTransient<WellEditViewModel>();
        builder.Services.AddTransient<RecapViewModel>();
        builder.Services.AddTransient<WellComparisonViewModel>();
        builder.Services.AddTransient<FluidDatabaseViewModel>();
        builder.Services.AddTransient<SaltTableViewModel>();
        builder.Services.AddTransient<TubularDatabaseViewModel>();
        builder.Services.AddTransient<TubularPickerViewModel>();
        builder.Services.AddTransient<WellSelectorViewModel>();
        builder.Services.AddTransient<OptionPickerViewModel>();
        builder.Services.AddTransient<UnsavedChangesViewModel>();
        builder.Services.AddTransient<ImportConflictViewModel>();
        // Unlike the view models around it, the import workflow is a singleton, so one instance
        // and its state persist across imports.
        builder.Services.AddSingleton<ExcelImportWorkflow>();
        builder.Services.AddTransient<ProductAdditionViewModel>();
        builder.Services.AddTransient<OutputHubViewModel>();
        builder.Services.AddTransient<UnitConverterViewModel>();
        builder.Services.AddTransient<MudAiHubViewModel>();
        builder.Services.AddTransient<ImportTextViewModel>();
        builder.Services.AddTransient<HandoverNotesViewModel>();
        builder.Services.AddTransient<PrintPreviewViewModel>();
        builder.Services.AddTransient<DashboardViewModel>();
        builder.Services.AddTransient<HelpGuideViewModel>();

        builder.Services.AddTransient<ActivationPage>();
        builder.Services.AddTransient<MainShellPage>();
        builder.Services.AddTransient<SettingsPage>();
        builder.Services.AddTransient<ToolsHubPage>();
        builder.Services.AddTransient<CalculatorPage>();
        builder.Services.AddTransient<WellEditPage>();
        builder.Services.AddTransient<RecapPage>();
        builder.Services.AddTransient<WellComparisonPage>();
        builder.Services.AddTransient<FluidDatabasePage>();
        builder.Services.AddTransient<SaltTablePage>();
        builder.Services.AddTransient<TubularDatabasePage>();
        builder.Services.AddTransient<TubularPickerPage>();
        builder.Services.AddTransient<WellSelectorPage>();
        builder.Services.AddTransient<OptionPickerPage>();
        builder.Services.AddTransient<UnsavedChangesPage>();
        builder.Services.AddTransient<ImportConflictPage>();
        builder.Services.AddTransient<ProductAdditionPage>();
        builder.Services.AddTransient<OutputHubPage>();
        builder.Services.AddTransient<UnitConverterPage>();
        builder.Services.AddTransient<MudAiHubPage>();
        builder.Services.AddTransient<ImportTextPage>();
        builder.Services.AddTransient<HandoverNotesPage>();
        builder.Services.AddTransient<PrintPreviewPage>();
        builder.Services.AddTransient<Trajectory3DViewModel>();
        builder.Services.AddTransient<Trajectory3DPage>();
        builder.Services.AddTransient<DashboardPage>();
        builder.Services.AddTransient<HelpGuidePage>();

        // These run after the infrastructure registration, which matters for the trial guard store
        // because it removes earlier registrations.
        RegisterDeviceFingerprint(builder.Services);
        RegisterTrialGuard(builder.Services);
        RegisterFolderPicker(builder.Services);
        RegisterReportPrint(builder.Services);

        // The file logger writes to the same resolved directory used by diagnostics and
        // infrastructure.
        builder.Logging.AddSoldeVanFileLogger(appDataDirectory, "maui", LogLevel.Information);

        try
        {
            // Runs before Build, and failures are swallowed so a resource problem cannot stop
            // startup.
            VeldaNex.Core.WellFiles.VeldaNexResourceLibrary.EnsureSynced(overwrite: false);
        }
        catch
        {
            // Non-fatal — the app can still run.
        }

        var app = builder.Build();

        try
        {
            // Resolving these now runs their constructors at startup instead of on first use; the
            // results are discarded because the container keeps the singleton instances.
            _ = app.Services.GetRequiredService<LocalizedLabels>();
            _ = app.Services.GetRequiredService<MauiSyncScheduler>();
        }
        catch (Exception error)
        {
            // Logged as non-fatal and the built app is still returned, so a failing eager service
            // does not switch to the error shell.
            AppDiagnostics.LogCrash(error, nameof(MauiProgram) + ".EagerServices", fatal: false);
        }

        return app;
    }

    /// <summary>
    /// LogCrash returns the crash file path; if logging itself throws, crashFile stays null and the
    /// error app is built anyway.
    /// </summary>
    public static MauiApp CreateStartupErrorApp(Exception error)
    {
        string? crashFile = null;
        try
        {
            crashFile = AppDiagnostics.LogCrash(error, nameof(MauiProgram) + ".CreateMauiApp", fatal: true);
        }
        catch
        {
            // Last resort failure path; nothing else we can do.
        }

        // The static properties are set before the error app is built, so it can read the error
        // and crash file when it starts.
        StartupErrorApp.Error = error;
        StartupErrorApp.CrashFile = crashFile;

        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<StartupErrorApp>();
        return builder.Build();
    }

    private static void TryApplyPendingUpdateAndExit()
    {
        try
        {
            var baseDir = AppContext.BaseDirectory;
            // The client executable in the base directory is preferred; the running process path
            // is used only when that file is missing.
            var exePath = Path.Combine(baseDir, global::App.Core.Updates.PendingUpdateStore.ClientExeName);
            if (!File.Exists(exePath) && !string.IsNullOrWhiteSpace(Environment.ProcessPath))
            {
                exePath = Environment.ProcessPath;
            }

            if (global::App.Core.Updates.PendingUpdateStore.TryHandoff(
                    global::App.Core.Updates.AppReleaseInfo.CurrentVersion,
                    baseDir,
                    exePath))
            {
                // A successful handoff ends the process with exit code 0, so no builder or
                // services are created in this run.
                Environment.Exit(0);
            }
        }
        catch
        {
            // Never block launch on update plumbing.
        }
    }

    private static void RegisterDeviceFingerprint(IServiceCollection services)
    {
        services.AddSingleton<IDeviceFingerprintProvider, DeviceFingerprintProvider>();
    }

    private static void RegisterTrialGuard(IServiceCollection services)
    {
        // RemoveAll drops any earlier ITrialGuardStore registration, so both a single resolve and
        // an IEnumerable resolve yield only the file-based store.
        services.RemoveAll<ITrialGuardStore>();
        services.AddSingleton<ITrialGuardStore, FileTrialGuardStore>();
    }

    private static void RegisterFolderPicker(IServiceCollection services)
    {
        // The macOS folder picker is bound directly here, with no platform check around the
        // registration.
        services.AddSingleton<IFolderPickerService, MacFolderPickerService>();
    }

    private static void RegisterReportPrint(IServiceCollection services)
    {
        services.AddSingleton<IReportPrintService, DefaultReportPrintService>();
    }
}
