using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Storage;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views;
using App.Core.Licensing;
using App.Core.Sync;
using App.Infrastructure;
using App.Infrastructure.Data;
using App.Infrastructure.Diagnostics;
using VeldaNex.Core.WellFiles;
using Microsoft.Maui.Controls.Hosting;
using System;
using System.Collections.Generic;
using System.IO;

namespace App.Client.Maui;

public static class MauiProgram
{
    // Mapper keys the platform styling hooks are appended under.
    private const string StylingMappingKey = "AppStyling";
    private const string LayoutMappingKey = "AppLayout";
    private const string EntryChromeMappingKey = "EntryChrome";
    private const string PickerMappingKey = nameof(Picker);

    private const string LogFileName = "client";
    private const string InfrastructureClientName = "maui";
    private const string ExecutableName = "App.Client.Maui.exe";

    private static string ResolveLogDirectory()
    {
        foreach (string dir in Candidates())
        {
            if (TryUse(dir)) return dir;
        }

        return Path.Combine(Path.GetTempPath(), SoldeVanConstants.AppFolderName, SoldeVanConstants.LogDirectoryName);

        static IEnumerable<string> Candidates()
        {
            yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                SoldeVanConstants.AppFolderName, SoldeVanConstants.LogDirectoryName);
            yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                SoldeVanConstants.AppFolderName, SoldeVanConstants.LogDirectoryName);
            yield return Path.Combine(Path.GetTempPath(),
                SoldeVanConstants.AppFolderName, SoldeVanConstants.LogDirectoryName);
        }
    }

    /// <summary>
    /// True when we can create and write a file under <paramref name="directory"/>.
    /// </summary>
    private static bool TryUse(string directory)
    {
        try
        {
            Directory.CreateDirectory(directory);
            var probe = Path.Combine(directory, $".write-test-{Guid.NewGuid():N}");
            File.WriteAllText(probe, "probe");
            File.Delete(probe);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static MauiApp CreateMauiApp()
    {
        // Take over any update that was just extracted before the app loads.
        TakeOverPendingUpdate();

        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
            });

        // Borderless, vertically-centred edit fields on Windows.
        PropertyMapperExtensions.AppendToMapping(EntryHandler.Mapper, StylingMappingKey, ApplyEntryStyling);
        PropertyMapperExtensions.AppendToMapping(EntryHandler.Mapper, LayoutMappingKey, ApplyEntryStyling);
        PropertyMapperExtensions.AppendToMapping(EntryHandler.Mapper, EntryChromeMappingKey, ApplyEntryStyling);

        // Centred button content on Windows.
        PropertyMapperExtensions.AppendToMapping(ButtonHandler.Mapper, StylingMappingKey, ApplyButtonStyling);
        PropertyMapperExtensions.AppendToMapping(ButtonHandler.Mapper, LayoutMappingKey, ApplyButtonStyling);

        PropertyMapperExtensions.AppendToMapping(PickerHandler.Mapper, PickerMappingKey,
            global::App.Bootstrap.PickerStyling.MapPicker);

        var dataDirectory = ResolveLogDirectory();
        AppDiagnostics.Initialize(dataDirectory, LogFileName, 14);
        AppDiagnostics.HookGlobalHandlers();

        // Move per-machine user data into the shared location before
        // anything reads it.
        try
        {
            LegacyDataMigration.MigrateMauiAppDataToShared(
                soldeVanAppData: dataDirectory,
                mauiAppData: Path.Combine(FileSystem.AppDataDirectory, SoldeVanConstants.LogDirectoryName));
        }
        catch { /* Best-effort; startup must never depend on this. */ }

        builder.Services.AddSingleton<IConnectivityMonitor, MauiConnectivityMonitor>();
        builder.Services.AddSoldeVanInfrastructure(dataDirectory, InfrastructureClientName, false);
        builder.Services.AddSingleton<MauiSyncScheduler>();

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

#if WINDOWS
        // Platform-only services.
        builder.Services.AddSingleton<IDeviceFingerprintProvider, Platforms.Windows.DeviceFingerprintProvider>();

        builder.Services.RemoveAll<ITrialGuardStore>();
        builder.Services.AddSingleton<ITrialGuardStore, Platforms.Windows.WindowsTrialGuardStore>();

        // Native folder picker for the managed-shared-data location setting.
        builder.Services.AddSingleton<global::App.Client.Maui.Services.IFolderPickerService,
            global::App.Client.Maui.Services.WindowsFolderPickerService>();

        builder.Services.AddSingleton<Services.IReportPrintService,
            Services.WindowsReportPrintService>();
#endif

        builder.Logging.AddSoldeVanFileLogger(dataDirectory, LogFileName, LogLevel.Information);

        // Sync the bundled core resources before anything reads them.
        try { VeldaNexResourceLibrary.EnsureSynced(false); }
        catch { }

        var app = builder.Build();

        // Resolve these eagerly so they start with the app. A failure here
        // must not keep the app from coming up.
        try
        {
            app.Services.GetRequiredService<LocalizedLabels>();
            app.Services.GetRequiredService<MauiSyncScheduler>();
        }
        catch (Exception ex)
        {
            AppDiagnostics.LogCrash(ex, "builder", logToConsole: false);
        }

        return app;
    }

    /// <summary>
    /// Build the smallest possible app that just shows <paramref name="error"/>.
    /// </summary>
    public static MauiApp CreateStartupErrorApp(Exception error)
    {
        string? crashFile = null;
        try
        {
            crashFile = AppDiagnostics.LogCrash(error, "startup", logToConsole: true);
        }
        catch
        {
            // Diagnostics failing is acceptable; showing the page is not.
        }

        StartupErrorApp.Error = error;
        StartupErrorApp.CrashFile = crashFile;

        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<StartupErrorApp>();
        return builder.Build();
    }

    /// <summary>
    /// Swap in an extracted update before any of the app is loaded.
    /// </summary>
    static void TakeOverPendingUpdate()
    {
        try
        {
            // The directory this very copy lives in.
            var mine = AppContext.BaseDirectory;

            var exe = Path.Combine(mine, ExecutableName);
            if (!File.Exists(exe) && !string.IsNullOrWhiteSpace(Environment.ProcessPath))
                exe = Environment.ProcessPath;

            var pending = global::App.Core.Updates.PendingUpdateStore.TryHandoff(
                global::App.Core.Updates.AppReleaseInfo.CurrentVersion, mine, exe);

            if (pending) Environment.Exit(0);
        }
        catch
        {
            // An update that cannot be taken over is not a reason to stop
            // this install from running at all.
        }
    }

    internal static void ApplyEntryStyling(IEntryHandler h, IEntry e)
    {
#if WINDOWS
        if (h.PlatformView is { } tb)
        {
            tb.VerticalContentAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center;
            tb.VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Stretch;
            tb.HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Stretch;
            tb.Padding = new Microsoft.UI.Xaml.Thickness(4, 2, 4, 2);
            tb.BorderThickness = new Microsoft.UI.Xaml.Thickness(0);
        }
#endif
    }

    internal static void ApplyButtonStyling(IButtonHandler h, IButton b)
    {
#if WINDOWS
        if (h.PlatformView is { } button)
        {
            button.VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center;
            button.VerticalContentAlignment = Microsoft.UI.Xaml.VerticalAlignment.Center;
            button.HorizontalContentAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Center;
        }
#endif
    }
}
