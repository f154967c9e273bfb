/*
 * Tests the access check that AddSoldeVanInfrastructure wires up. Each test builds its own service
 * provider over a fresh temporary data directory and the fixture server's URL, and registers a
 * fixed device fingerprint after the infrastructure. The session tests do one of two things: write
 * the session file directly, or log in through ISubscriptionAuthService against an account the
 * server creates at test/accounts and then edit the stored file or record. Either way,
 * IAppAccessService is asked again and must refuse. The licence test packs and saves a licence,
 * writes a validation-time file beside it, and checks that the licence is refused and no longer
 * loads. All tests share one collection with parallel runs disabled because the licence theory
 * changes TZ.
 */
using System.Globalization;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using App.Core.Auth;
using App.Core.Data;
using App.Core.Licensing;
using App.Infrastructure;
using App.Infrastructure.Auth;
using App.Infrastructure.Licensing;
using App.Shared.Subscriptions;
using Microsoft.Extensions.DependencyInjection;

namespace VeldaNex.Tests;

/// <summary>The access check as AddSoldeVanInfrastructure joins it, against the sign-in session file on disk, and when the
/// validation file's date or the clock is moved (the code has no time source of its own, so the stored dates are moved).</summary>
[Collection(nameof(AccessTests))]
public sealed class AccessTests(StandInServer server) : IClassFixture<StandInServer>
{
    /// <summary>
    /// The fingerprint hash that Device returns; the hand-written session and the packed licence
    /// carry the same value, so the device matches in every check here.
    /// </summary>
    private const string DeviceHash = "device-access";

    /// <summary>
    /// Returns constant values, so every test presents the same device.
    /// </summary>
    private sealed class Device : IDeviceFingerprintProvider
    {
        public string GetPlatform() => "linux";
        public string GetHashedFingerprint() => DeviceHash;
        public string GetMachineName() => "test-bench";
        public string GetOsVersion() => "1";
    }

    /// <summary>
    /// Gives each test its own app over a new access-* temp directory with a data folder inside, so
    /// no session, licence or validation file carries over between tests. The Device registration
    /// comes after AddSoldeVanInfrastructure, so it is the one resolved for
    /// IDeviceFingerprintProvider.
    /// </summary>
    private ServiceProvider Install()
    {
        var data = Path.Combine(Directory.CreateTempSubdirectory("access-").FullName, "data");
        var services = new ServiceCollection().AddSoldeVanInfrastructure(data, server.Url, registerHostedSync: false);
        services.AddSingleton<IDeviceFingerprintProvider>(new Device());
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// The session file sits in the directory that holds the database file reported by
    /// IDataPathProvider.
    /// </summary>
    private static string SessionFile(IServiceProvider app) =>
        Path.Combine(Path.GetDirectoryName(app.GetRequiredService<IDataPathProvider>().DatabaseFile)!, "subscription-session.json");

    [Fact]
    public async Task Hand_written_session_file_with_a_future_expiry_is_refused()
    {
        using var app = Install();
        // Plain JSON that the server never issued, with expiries 30 and 365 days ahead and the
        // matching device hash; besides the refusal, GetStoredSession must then return null rather
        // than the file's content.
        var forged = new SubscriptionSession("token", "someone@rig.example", DateTime.UtcNow.AddDays(30), DateTime.UtcNow.AddDays(365), DeviceHash);
        File.WriteAllText(SessionFile(app), JsonSerializer.Serialize(forged));

        Assert.False(await app.GetRequiredService<IAppAccessService>().CanUseAppAsync());
        Assert.Null(app.GetRequiredService<ISubscriptionAuthService>().GetStoredSession());
    }

    [Fact]
    public async Task Saved_session_lets_in_and_the_same_file_with_a_moved_expiry_is_refused()
    {
        (await server.Http.PostAsJsonAsync("test/accounts?days=1", new CreateSubscriberRequest("access@rig.example", "password1"))).EnsureSuccessStatusCode();
        using var app = Install();
        // Logging in to the account created with days=1 writes the session file that the edit
        // below starts from.
        await app.GetRequiredService<ISubscriptionAuthService>().LoginAsync("access@rig.example", "password1");
        var access = app.GetRequiredService<IAppAccessService>();
        Assert.True(await access.CanUseAppAsync());

        // Move the expiry a year on inside the stored payload and keep its seal.
        var parts = File.ReadAllText(SessionFile(app)).Trim().Split('.');
        // The saved file has two dot-separated parts; the first is base64url text, so '-' and '_'
        // are turned back into '+' and '/' before decoding.
        var body = parts[0].Replace('-', '+').Replace('_', '/');
        // Restores '=' padding to a multiple of four; for example, a 22-character part gets (4 -
        // 22 % 4) % 4 = 2 pad characters, and a 24-character part gets 0.
        var session = JsonNode.Parse(Convert.FromBase64String(body.PadRight(body.Length + (4 - body.Length % 4) % 4, '=')))!;
        session["SubscriptionExpiresAtUtc"] = DateTime.UtcNow.AddDays(365);
        var edited = Convert.ToBase64String(Encoding.UTF8.GetBytes(session.ToJsonString())).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        // The payload is re-encoded as base64url without padding, but the second part is written
        // back unchanged, so it no longer fits the edited payload.
        File.WriteAllText(SessionFile(app), edited + "." + parts[1]);

        // The same access instance that accepted the original file must now refuse the edited one.
        Assert.False(await access.CanUseAppAsync());
    }

    [Theory]
    [InlineData(24 * 365 * 5, "O")]
    [InlineData(3, "yyyy-MM-ddTHH:mm:ss'+00:00'")] // an offset date west of UTC (once read as local time, hours too early)
    public async Task Validation_file_dated_in_the_future_does_not_skip_the_licence_servers_refusal(int hoursAhead, string format)
    {
        // Saves TZ and switches to a zone west of UTC; ClearCachedData drops the cached local
        // zone, so local-time conversions pick up Chicago.
        var zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "America/Chicago");
        TimeZoneInfo.ClearCachedData();
        try
        {
            using var app = Install();
            // A sealed licence as activation would store it (the stand-in server never activates one).
            var store = app.GetRequiredService<ILocalLicenseStore>();
            // PackLocalLicense seals an active payload issued now, valid for 365 days, for
            // DeviceHash; SaveAsync stores it in the local licence store.
            await store.SaveAsync(app.GetRequiredService<LicenseTokenService>().PackLocalLicense(new LicensePayload
            {
                LicenseKey = "KEY-CLOCK", Email = "clock@rig.example", DeviceHash = DeviceHash,
                IssuedAtUtc = DateTime.UtcNow, ExpiresAtUtc = DateTime.UtcNow.AddDays(365), Status = nameof(LicenseStatus.Active),
            }, "server-token"));
            // The last-validation time is written hoursAhead in the future: five years in
            // round-trip "O" form, or three hours with a literal +00:00 offset.
            File.WriteAllText(Path.Combine(app.GetRequiredService<IDataPathProvider>().DataDirectory, "license-validated.txt"),
                DateTime.UtcNow.AddHours(hoursAhead).ToString(format, CultureInfo.InvariantCulture));

            // A validation time ahead of the clock must not count as a recent check: the status is
            // unlicensed and LoadAsync then returns no licence.
            Assert.False((await app.GetRequiredService<IAppAccessService>().GetStatusAsync()).IsLicensed);
            Assert.Null(await store.LoadAsync());
        }
        finally
        {
            // Restores the previous TZ even when an assertion failed, and clears the cache again
            // so later tests see the original zone.
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public async Task Clock_set_back_behind_the_last_recorded_check_refuses_the_subscription()
    {
        (await server.Http.PostAsJsonAsync("test/accounts?days=1", new CreateSubscriberRequest("clock@rig.example", "password1"))).EnsureSuccessStatusCode();
        using var app = Install();
        await app.GetRequiredService<ISubscriptionAuthService>().LoginAsync("clock@rig.example", "password1");

        // Seen from a clock set back three days, every recorded time lies three days ahead.
        var sessions = app.GetRequiredService<LocalSubscriptionSessionStore>();
        var session = sessions.Load()!;
        // The record copy shifts the expiry and both last-check times three days later; the two
        // check times are nullable, so ?. keeps a missing time missing.
        sessions.Save(session with
        {
            SubscriptionExpiresAtUtc = session.SubscriptionExpiresAtUtc.AddDays(3),
            LastOnlineValidationUtc = session.LastOnlineValidationUtc?.AddDays(3),
            LastKnownServerUtc = session.LastKnownServerUtc?.AddDays(3),
        });

        // Refusal is expected even though the shifted expiry, one day plus three, still lies
        // ahead.
        Assert.False(await app.GetRequiredService<IAppAccessService>().CanUseAppAsync());
    }
}

/// <summary>The licence test moves the process's time zone, so no other test runs beside it.</summary>
[CollectionDefinition(nameof(AccessTests), DisableParallelization = true)]
public sealed class AccessCollection;
