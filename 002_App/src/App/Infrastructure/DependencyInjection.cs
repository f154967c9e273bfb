/*
 * Registers the app's infrastructure services with the dependency injection container and returns
 * the same collection so calls can be chained. The data location is settled once, at registration
 * time, and its database file's folder becomes the shared state folder for the license store,
 * subscription session store and sync queue database. Two SQLite context factories are added, one
 * for the main database and one for the sync queue. Typed HTTP clients share one resolved API base
 * address but each has its own timeout. One update service instance serves two interfaces.
 */
using App.Core.AI;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using VeldaNex.Data;
using VeldaNex.Core.Excel;
using App.Core.Export;
using App.Core.Auth;
using App.Core.Data;
using App.Core.Import;
using App.Core.Licensing;
using App.Core.Settings;
using App.Core.Sync;
using App.Core.Mobile;
using App.Core.Updates;
using Microsoft.Extensions.DependencyInjection.Extensions;
using App.Infrastructure.AI;
using App.Infrastructure.Auth;
using App.Infrastructure.Data;
using App.Infrastructure.Export;
using App.Infrastructure.Import;
using App.Infrastructure.Licensing;
using App.Infrastructure.Mobile;
using App.Infrastructure.Networking;
using App.Infrastructure.Settings;
using App.Infrastructure.Sync;
using App.Infrastructure.Updates;

namespace App.Infrastructure;

public static class DependencyInjection
{
    public static IServiceCollection AddSoldeVanInfrastructure(
        this IServiceCollection services,
        string? dataDirectory = null,
        string? apiBaseUrl = null,
        bool registerHostedSync = true)
    {
        // The path provider is built directly rather than by the container, so its setup calls run
        // during registration, before any service is resolved, and the same instance is registered
        // below.
        var pathProvider = new MauiDataPathProvider(dataDirectory);
        pathProvider.EnsureDirectories();
        DatabasePaths.Configure(pathProvider.DataDirectory);
        // GetDirectoryName gives null for a root or empty path, so the data directory is the
        // fallback. For a database file "/data/app/db/main.db" the shared folder is "/data/app/db"
        // and the queue file is "/data/app/db/sync_queue.db".
        var sharedStateDir = Path.GetDirectoryName(pathProvider.DatabaseFile) ?? pathProvider.DataDirectory;
        var syncQueuePath = Path.Combine(sharedStateDir, "sync_queue.db");
        services.AddSingleton<IDataPathProvider>(pathProvider);
        services.AddSingleton<LicenseTokenService>();
        services.AddSingleton<TrialGuardTokenService>();
        services.AddSingleton<ITrialGuardStore, FileTrialGuardStore>();
        services.AddSingleton<ILocalLicenseStore>(_ => new LocalLicenseStore(sharedStateDir));
        services.AddSingleton<ILicenseValidationTracker, LicenseValidationTracker>();
        services.AddSingleton<IDataBackupService, DataBackupService>();
        // GetService returns null when a service is not registered, so backup and logging are
        // optional here, while the path provider is required and resolution throws without it.
        services.AddSingleton<IDatabaseHealthService>(sp => new SqliteDatabaseHealthService(
            sp.GetRequiredService<IDataPathProvider>(),
            sp.GetService<IDataBackupService>(),
            sp.GetService<Microsoft.Extensions.Logging.ILogger<SqliteDatabaseHealthService>>()));
        services.AddSingleton<IReportDraftService, FileReportDraftService>();
        services.AddSingleton<ILicenseService, LicenseService>();
        services.AddSingleton<ITrialService, TrialService>();
        services.AddSingleton<ITrialOfferService, TrialOfferService>();
        services.AddSingleton(_ => new LocalSubscriptionSessionStore(sharedStateDir));
        services.AddSingleton<ISubscriptionAuthService, SubscriptionAuthService>();
        services.AddSingleton<App.Core.Licensing.IAppAccessService, AppAccessService>();
        // TryAdd keeps any IConnectivityMonitor registered before this call, so a platform can
        // supply its own monitor and the headless one is only the default.
        services.TryAddSingleton<IConnectivityMonitor, HeadlessConnectivityMonitor>();

        // A factory is registered rather than a context, so consumers create their own contexts
        // against the same database file.
        services.AddDbContextFactory<SoldeVanDbContext>(options =>
            options.UseSqlite($"Data Source={pathProvider.DatabaseFile}"));

        services.AddSingleton<IWellRepository, WellRepository>();
        services.AddSingleton<IReportRepository, ReportRepository>();
        // This initializer needs SyncQueueInitializer, which is registered further down.
        // Resolution happens later, so order here does not matter, but both must be registered
        // before the provider is built.
        services.AddSingleton(sp => new SoldeVanDatabaseInitializer(
            sp.GetRequiredService<IDbContextFactory<SoldeVanDbContext>>(),
            sp.GetRequiredService<IDataPathProvider>(),
            sp.GetService<IDatabaseHealthService>(),
            sp.GetService<Microsoft.Extensions.Logging.ILogger<SoldeVanDatabaseInitializer>>(),
            sp.GetRequiredService<SyncQueueInitializer>()));
        services.AddSingleton<ICalvorixExcelService, CalvorixExcelService>();
        services.AddSingleton<ICalvorixImportService, CalvorixImportService>();
        services.AddSingleton<IWellExchangeService, WellExchangeService>();
        services.AddSingleton<IExcelImportService, ExcelImportService>();
        services.AddSingleton<IFluidDatabaseService, FluidDatabaseService>();
        services.AddSingleton<ITubularDatabaseService, TubularDatabaseService>();
        services.AddSingleton<IReportExportService, ReportExportService>();
        services.AddSingleton<IMultiDailyExportService, MultiDailyExportService>();
        services.AddSingleton<IAppSettingsStore, MauiAppSettingsStore>();

        services.AddDbContextFactory<SyncQueueDbContext>(options =>
            options.UseSqlite($"Data Source={syncQueuePath}"));
        // One queue context is created from the factory and reused by every service that asks for
        // SyncQueueDbContext directly.
        services.AddSingleton(sp => sp.GetRequiredService<IDbContextFactory<SyncQueueDbContext>>().CreateDbContext());
        services.AddSingleton<SyncQueueInitializer>();
        services.AddSingleton<ReportSyncMerger>();
        services.AddSingleton<ISyncService, BackgroundSyncService>();
        // The hosted service is the same singleton as ISyncService, obtained by cast, so the
        // host-started loop and injected callers share state. If ISyncService is registered with
        // another type, this cast throws when the host starts.
        if (registerHostedSync)
            services.AddHostedService(sp => (BackgroundSyncService)sp.GetRequiredService<ISyncService>());

        // The address is resolved once and reused by every client below. new Uri throws for an
        // address that is not absolute.
        var apiUrl = ApiBaseUrl.Resolve(apiBaseUrl);
        services.AddHttpClient<ILicenseApiClient, LicenseApiClient>(client =>
        {
            client.BaseAddress = new Uri(apiUrl);
            client.Timeout = TimeSpan.FromSeconds(30);
        });
        services.AddHttpClient<IAuthApiClient, AuthApiClient>(client =>
        {
            client.BaseAddress = new Uri(apiUrl);
            client.Timeout = TimeSpan.FromSeconds(30);
        });
        services.AddHttpClient<ISyncApiClient, SyncApiClient>(client =>
        {
            client.BaseAddress = new Uri(apiUrl);
            client.Timeout = TimeSpan.FromSeconds(60);
        });
        services.AddHttpClient<IMobilePairingApiClient, MobilePairingApiClient>(client =>
        {
            client.BaseAddress = new Uri(apiUrl);
            client.Timeout = TimeSpan.FromSeconds(30);
        });
        services.AddHttpClient<ITrialTelemetryClient, TrialTelemetryClient>(client =>
        {
            client.BaseAddress = new Uri(apiUrl);
            client.Timeout = TimeSpan.FromSeconds(15);
        });
        services.AddTransient<IMudAiService, MudAiService>();

        services.AddHttpClient(ApiBaseUrl.ReleaseClientName, client =>
        {
            client.BaseAddress = new Uri(apiUrl);
            client.Timeout = TimeSpan.FromSeconds(20);
        });

        // No base address is set, so downloads must use absolute URLs. The long timeout allows
        // large transfers.
        services.AddHttpClient(AppReleaseInfo.DownloadClientName, client =>
        {
            client.Timeout = TimeSpan.FromMinutes(30);
        });

        services.AddSingleton(sp =>
        {
            var factory = sp.GetRequiredService<IHttpClientFactory>();
            var version = AppReleaseInfo.CurrentVersion;
            var application = AppContext.BaseDirectory;
            var updaterPath = Path.Combine(application, AppReleaseInfo.UpdaterExecutableName);
            // The updater next to the app is preferred. If it is missing, the running executable
            // is used when it exists. Otherwise the missing path is passed on unchanged.
            if (!File.Exists(updaterPath))
            {
                var processUpdater = Environment.ProcessPath;
                if (!string.IsNullOrWhiteSpace(processUpdater) && File.Exists(processUpdater))
                    updaterPath = processUpdater;
            }
            return new ProductionAppUpdateService(
                factory.CreateClient(ApiBaseUrl.ReleaseClientName),
                factory.CreateClient(AppReleaseInfo.DownloadClientName),
                version,
                application,
                updaterPath,
                sp.GetService<Microsoft.Extensions.Logging.ILogger<ProductionAppUpdateService>>());
        });
        // Both interfaces forward to the one ProductionAppUpdateService singleton, so checking and
        // installing share a single instance and its clients.
        services.AddSingleton<IUpdateService>(sp => sp.GetRequiredService<ProductionAppUpdateService>());
        services.AddSingleton<IAppUpdateInstaller>(sp => sp.GetRequiredService<ProductionAppUpdateService>());

        return services;
    }
}
