/*
 * Runs the client's infrastructure services against a local server process and checks trial,
 * licence, sign-in, payment, sync, update and WITSML flows end to end. Through IClassFixture, the
 * server starts once for the class on a free loopback port, and the constructor waits until it
 * answers. Install builds a service container the way the program does, each with a new data
 * folder and a fixed device fingerprint. Server-side data comes through the test routes enabled by
 * --test-routes on. Server state is therefore shared by every test in the class, while each
 * container's local state is its own.
 */
using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using App.Core.Auth;
using App.Core.Data;
using App.Core.Licensing;
using App.Core.Settings;
using App.Core.Sync;
using App.Core.Updates;
using App.Infrastructure;
using App.Infrastructure.Data;
using App.Infrastructure.Licensing;
using App.Infrastructure.Sync;
using App.Shared.Subscriptions;
using Microsoft.Extensions.DependencyInjection;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Witsml;

namespace VeldaNex.Tests;

/// <summary>The stand-in server (stubs/Server) run as its own program on a free loopback port.</summary>
public sealed class StandInServer : IDisposable
{
    private readonly Process _process;
    public string Url { get; }
    public HttpClient Http { get; }

    public StandInServer()
    {
        var dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "VeldaNex.Tests"), Path.Combine("stubs", "Server")), "Server.dll");
        // Binding to port 0 lets the OS choose a free loopback port. The port is read back and
        // released so the server can take it through --urls.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
        listener.Stop();
        var start = new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", Url, "--test-routes", "on" }, RedirectStandardOutput = true };
        _process = Process.Start(start)!;
        // An empty handler with BeginOutputReadLine keeps the redirected output drained, so the
        // server is never blocked writing to a full pipe.
        _process.OutputDataReceived += (_, _) => { };
        _process.BeginOutputReadLine();
        Http = new HttpClient { BaseAddress = new Uri(Url) };
        // The server counts as started once api/releases/latest answers with any status. A refused
        // connection surfaces from .Result as an AggregateException and is retried every 200 ms,
        // up to 100 times (about 20 s).
        for (var i = 0; i < 100; i++)
        {
            try { Http.GetAsync("api/releases/latest").Result.Dispose(); return; }
            catch (AggregateException) { Thread.Sleep(200); }
        }
        throw new InvalidOperationException("The stand-in server did not start.");
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree, not just the dotnet host.
        _process.Kill(true);
        _process.Dispose();
    }
}

public class NetworkTests(StandInServer server) : IClassFixture<StandInServer>
{
    /// <summary>
    /// Device returns whatever hash it was built with. Guard records written for "device-a"
    /// therefore match the default Install, and different hashes make two installs look like two
    /// machines.
    /// </summary>
    private sealed class Device(string hash) : IDeviceFingerprintProvider
    {
        public string GetPlatform() => "linux";
        public string GetHashedFingerprint() => hash;
        public string GetMachineName() => "test-bench";
        public string GetOsVersion() => "1";
    }

    // As the program builds it; the host supplies the device fingerprint.
    private ServiceProvider Install(string device = "device-a")
    {
        // Each container gets a new temporary data folder, so no local database, settings or trial
        // record carries between containers.
        var data = Path.Combine(Directory.CreateTempSubdirectory("net-").FullName, "data");
        var services = new ServiceCollection().AddSoldeVanInfrastructure(data, server.Url);
        services.AddSingleton<IDeviceFingerprintProvider>(new Device(device));
        return services.BuildServiceProvider();
    }

    [Fact]
    public async Task Fresh_install_starts_its_trial_and_is_let_in_with_45_days()
    {
        using var app = Install();
        var access = app.GetRequiredService<IAppAccessService>();
        // Access is refused until a trial starts; StartTrialAsync then grants the full 45 days.
        Assert.False(await access.CanUseAppAsync());

        var started = await app.GetRequiredService<ITrialService>().StartTrialAsync();
        var status = await access.GetStatusAsync();
        Assert.True(started.IsActive);
        Assert.True(status.CanUse && status.IsTrialActive);
        Assert.Equal(45, status.TrialDaysRemaining);
    }

    [Fact]
    public async Task Expired_trial_is_refused_and_does_not_restart()
    {
        using var app = Install();
        // A guard record for this device that started 46 days ago and expired yesterday must make
        // StartTrialAsync report an inactive trial rather than begin a new one.
        app.GetRequiredService<ITrialGuardStore>().Write(new TrialGuardRecord
        {
            DeviceHash = "device-a", StartedAtUtc = DateTime.UtcNow.AddDays(-46), ExpiresAtUtc = DateTime.UtcNow.AddDays(-1),
        });

        var again = await app.GetRequiredService<ITrialService>().StartTrialAsync();
        Assert.False(again.IsActive);
        Assert.False(await app.GetRequiredService<IAppAccessService>().CanUseAppAsync());
    }

    [Fact]
    public async Task Licence_activation_and_sign_in_are_refused_with_the_servers_message()
    {
        using var app = Install();
        var licence = app.GetRequiredService<ILicenseService>();
        // The server issues no licences, so even the development key is refused, with the server's
        // text passed through in Message.
        var activation = await licence.ActivateAsync(DevLicenseSupport.LicenseKey, DevLicenseSupport.Email);
        Assert.False(activation!.Success);
        Assert.Contains("issues no licences", activation.Message);
        Assert.False(await licence.IsLicensedAsync());

        var auth = app.GetRequiredService<ISubscriptionAuthService>();
        // A failed sign-in surfaces as an HttpRequestException carrying the server's message, and
        // no session is stored.
        var refused = await Assert.ThrowsAsync<HttpRequestException>(() => auth.LoginAsync("nobody@company.example", "password1"));
        Assert.Equal("Email or password is incorrect.", refused.Message);
        Assert.Null(auth.GetStoredSession());
    }

    [Fact]
    public async Task Account_signs_in_on_its_first_device_only()
    {
        (await server.Http.PostAsJsonAsync("test/accounts", new CreateSubscriberRequest("owner@rig.example", "password1"))).EnsureSuccessStatusCode();
        // The account is created through a test route, and the first device to sign in binds it. A
        // second Install with another fingerprint is then refused with BoundElsewhereMessage.
        using var first = Install("device-owner");
        await first.GetRequiredService<ISubscriptionAuthService>().LoginAsync("owner@rig.example", "password1");
        var status = await first.GetRequiredService<IAppAccessService>().GetStatusAsync();
        Assert.True(status.CanUse && status.IsSubscriptionActive);

        using var second = Install("device-other");
        var refused = await Assert.ThrowsAsync<HttpRequestException>(
            () => second.GetRequiredService<ISubscriptionAuthService>().LoginAsync("owner@rig.example", "password1"));
        Assert.Equal(SubscriptionPricing.BoundElsewhereMessage, refused.Message);
    }

    [Fact]
    public async Task Mid_trial_offer_unlocks_after_22_5_days_and_discounts_company_checkout()
    {
        using var app = Install();
        var guard = app.GetRequiredService<ITrialGuardStore>();
        var offers = app.GetRequiredService<ITrialOfferService>();
        // TrialStarted keeps a 45-day span: started daysAgo days back and expiring 45 − daysAgo
        // days ahead. The offer unlocks at half the trial, 22.5 days, so 20 days is too early and
        // 23 is past it.
        void TrialStarted(int daysAgo) => guard.Write(new TrialGuardRecord
        {
            DeviceHash = "device-a", StartedAtUtc = DateTime.UtcNow.AddDays(-daysAgo), ExpiresAtUtc = DateTime.UtcNow.AddDays(45 - daysAgo),
        });
        TrialStarted(20);
        Assert.False((await offers.GetStateAsync()).ShouldPresent);

        TrialStarted(23);
        Assert.True((await offers.GetStateAsync()).ShouldPresent);
        // Marking the offer presented keeps it active but stops it being offered again. Its Token,
        // sent with the payment request, makes the server price the company tier at
        // TrialOfferCompanyLicenseKobo.
        var offer = await offers.MarkPresentedAsync();
        Assert.True(offer.IsActive && !offer.ShouldPresent);
        var payment = await app.GetRequiredService<IAuthApiClient>().InitializePaymentAsync(new InitializePaymentRequest(
            "buyer@company.example", SubscriptionPricing.TierCompany, null, 1, null, "password1", "device-a", offer.Token));
        Assert.Equal(SubscriptionPricing.TrialOfferCompanyLicenseKobo, payment!.AmountKobo);
    }

    [Fact]
    public async Task Checkout_is_started_and_answers_unpaid()
    {
        using var app = Install();
        var api = app.GetRequiredService<IAuthApiClient>();
        // Without an offer token, the company tier costs CompanyLicenseKobo. Completing the
        // reference before anything is paid reports pending, not success.
        var payment = await api.InitializePaymentAsync(new InitializePaymentRequest(
            "buyer@company.example", SubscriptionPricing.TierCompany, null, 1, null, "password1", "device-a", null));
        Assert.Equal(SubscriptionPricing.CompanyLicenseKobo, payment!.AmountKobo);

        var completed = await api.CompletePaymentAsync(payment.Reference);
        Assert.False(completed!.Succeeded);
        Assert.Equal("pending", completed.Status);
    }

    [Fact]
    public async Task Well_and_report_pushed_from_one_data_folder_are_pulled_into_another()
    {
        using var first = Install();
        // Each folder's database is initialized before its repositories are used.
        await first.GetRequiredService<SoldeVanDatabaseInitializer>().InitializeAsync();
        var well = await first.GetRequiredService<IWellRepository>().AddAsync(new Well { Name = "Sync well" });
        var reports = first.GetRequiredService<IReportRepository>();
        var report = await reports.CreateAsync(well.Id);
        report.Remarks = "pushed from the first folder";
        await reports.SaveAsync(report);
        var sync = first.GetRequiredService<ISyncService>();
        // The well upsert and a DailyReport update carrying the serialized report are the two
        // operations counted as pushed.
        await sync.QueueWellUpsertSyncAsync(well);
        await sync.QueueOperationAsync(new SyncOperation
        {
            EntityType = "DailyReport", EntityId = report.Id.ToString(), Action = SyncAction.Update, PayloadJson = ReportJsonSerializer.Serialize(report),
        });
        Assert.Equal(2, (await sync.RunSyncCycleAsync()).Pushed);

        using var second = Install("device-b");
        await second.GetRequiredService<SoldeVanDatabaseInitializer>().InitializeAsync();
        // The second container pulls at least those two; more may arrive from other tests on the
        // shared server. The well and the report must come back under the same IDs with the same
        // content.
        var pulled = await second.GetRequiredService<ISyncService>().RunSyncCycleAsync();
        Assert.True(pulled.Pulled >= 2);
        Assert.Equal("Sync well", (await second.GetRequiredService<IWellRepository>().GetAsync(well.Id))!.Name);
        Assert.Equal("pushed from the first folder", (await second.GetRequiredService<IReportRepository>().GetAsync(report.Id))!.Remarks);
    }

    [Fact]
    public async Task Published_release_is_found_downloaded_checked_and_handed_to_the_updater()
    {
        var updates = Directory.CreateTempSubdirectory("ota-").FullName;
        // UpdatesDirectoryOverride is static, so the finally block resets it to keep later tests
        // out of this folder.
        PendingUpdateStore.UpdatesDirectoryOverride = updates;
        try
        {
            // A stand-in updater that records how it was started.
            var started = Path.Combine(updates, "started.txt");
            var updater = Path.Combine(updates, PendingUpdateStore.UpdaterExeName);
            // The updater is a shell script that writes its arguments to started.txt. It is marked
            // executable so it can be started as a program.
            File.WriteAllText(updater, $"#!/bin/sh\necho \"$@\" > '{started}'\n");
            File.SetUnixFileMode(updater, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            var package = new MemoryStream();
            using (var zip = new ZipArchive(package, ZipArchiveMode.Create, true))
                using (var writer = new StreamWriter(zip.CreateEntry("App.Client.Maui.dll").Open())) writer.Write("new build");
            // The tag's major version is one above AppReleaseInfo.CurrentVersion, so the check
            // must see this release as newer. The one-entry zip is uploaded through a test route.
            var tag = $"v{ReleaseVersion.Parse(AppReleaseInfo.CurrentVersion)!.Major + 1}.0.0";
            (await server.Http.PostAsync($"test/releases?tag={tag}", new ByteArrayContent(package.ToArray()))).EnsureSuccessStatusCode();

            using var app = Install();
            var check = await app.GetRequiredService<IUpdateService>().CheckForUpdatesAsync();
            Assert.True(check.CanApplyInPlace);
            Assert.Equal(tag, check.LatestVersion);
            var installer = app.GetRequiredService<IAppUpdateInstaller>();
            Assert.False((await installer.DownloadAsync(check with { PackageSha256 = new string('0', 64) })).Succeeded);
            var download = await installer.DownloadAsync(check);
            // PackageSha256 from the check must equal the SHA-256 of the uploaded zip bytes,
            // compared as hex regardless of case.
            Assert.Equal(Convert.ToHexString(SHA256.HashData(package.ToArray())), check.PackageSha256, ignoreCase: true);

            // TryBeginApply records the pending update and starts the updater. The loop waits up
            // to 5 s (50 × 100 ms) for the script's output, which must begin with --wait-pid for
            // this process and --zip for the downloaded file.
            Assert.True(installer.TryBeginApply(download.ZipPath!, check.LatestVersion!, check.PackageSha256!));
            var pending = PendingUpdateStore.Load()!;
            Assert.Equal((tag, download.ZipPath), (pending.Version, pending.ZipPath));
            for (var i = 0; i < 50 && !File.Exists(started); i++) Thread.Sleep(100);
            Assert.StartsWith($"--wait-pid {Environment.ProcessId} --zip {download.ZipPath}", File.ReadAllText(started));
        }
        finally
        {
            PendingUpdateStore.UpdatesDirectoryOverride = null;
        }
    }

    [Fact]
    public async Task Witsml_server_set_in_options_passes_the_test_and_its_fluids_report_is_fetched()
    {
        using var app = Install();
        var store = app.GetRequiredService<IAppSettingsStore>();
        var saved = store.Load();
        (saved.WitsmlServerUrl, saved.WitsmlUsername, saved.WitsmlPassword, saved.WitsmlAllowHttp) = (server.Url + "witsml/store", "engineer", "", true);
        store.Save(saved);
        // The settings are saved and loaded again, so WitsmlServer is used as the store builds it
        // from the saved fields.
        var settings = store.Load().WitsmlServer;
        Assert.True((await WitsmlRemoteClient.TestConnectionAsync(settings.ToConnection())).Success);

        // Another well's report first, then the one asked for, put in by a WMLS_AddToStore call.
        static string Report(string uid, string well, string mw) => $"""<fluidsReport uidWell="{uid}" uidWellbore="b" uid="r"><nameWell>{well}</nameWell><nameWellbore>Rig 9</nameWellbore><reportNo>7</reportNo><md uom="ft">8200</md><mudCheck><mudWeight uom="lbm/galUS">{mw}</mudWeight><plasticVisc uom="cP">18</plasticVisc></mudCheck></fluidsReport>""";
        // Reports for two wells go into one WMLS_AddToStore SOAP call, with the XML escaped into
        // XMLin. A Result of 1 is the store's success code.
        var xmlIn = $"""<fluidsReports xmlns="{WitsmlXmlHelpers.Ns.NamespaceName}" version="1.4.1.1">{Report("w0", "Other well", "9.1")}{Report("w1", "Net well", "10.4")}</fluidsReports>""";
        var add = await server.Http.PostAsync("witsml/store", new StringContent($"""<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body><WMLS_AddToStore xmlns="http://www.witsml.org/message/120"><WMLtypeIn>fluidsReport</WMLtypeIn><XMLin>{SecurityElement.Escape(xmlIn)}</XMLin></WMLS_AddToStore></soap:Body></soap:Envelope>""", Encoding.UTF8, "text/xml"));
        Assert.Contains("<Result>1</Result>", await add.Content.ReadAsStringAsync());

        // The fetch must pick the report by well and wellbore name. It should return the Net well
        // report's number 7, depth 8200 ft, mud weight 10.4 and PV 18, not the other well's 9.1
        // mud weight.
        var (ok, imported, error) = await WitsmlRemoteFetchService.FetchFluidsReportAsync(settings, "Net well", "Rig 9");
        Assert.True(ok, error);
        var report = imported!.Reports.Single();
        Assert.Equal((7, 8200m, 10.4m, 18m), (report.ReportNumber, report.MeasuredDepthFt, report.Mud.Samples[0].MudWeightPpg, report.Mud.Samples[0].PlasticViscosityCp));
    }
}
