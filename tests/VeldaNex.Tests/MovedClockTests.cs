using System.Globalization;
using System.Net.Http.Json;
using App.Core.Auth;
using App.Core.Data;
using App.Core.Licensing;
using App.Infrastructure;
using App.Infrastructure.Auth;
using App.Infrastructure.Licensing;
using App.Shared.Subscriptions;
using Microsoft.Extensions.DependencyInjection;

namespace VeldaNex.Tests;

/// <summary>The access check when the validation file's date or the clock is moved; the code has no time source of
/// its own, so the stored dates are moved instead.</summary>
[Collection(nameof(MovedClockTests))]
public sealed class MovedClockTests(StandInServer server) : IClassFixture<StandInServer>
{
    private const string DeviceHash = "device-clock";

    private sealed class Device : IDeviceFingerprintProvider
    {
        public string GetPlatform() => "linux";
        public string GetHashedFingerprint() => DeviceHash;
        public string GetMachineName() => "clock-bench";
        public string GetOsVersion() => "1";
    }

    private ServiceProvider Install()
    {
        var data = Path.Combine(Directory.CreateTempSubdirectory("clock-").FullName, "data");
        var services = new ServiceCollection().AddSoldeVanInfrastructure(data, server.Url, registerHostedSync: false);
        services.AddSingleton<IDeviceFingerprintProvider>(new Device());
        return services.BuildServiceProvider();
    }

    [Theory]
    [InlineData(24 * 365 * 5, "O")]
    [InlineData(3, "yyyy-MM-ddTHH:mm:ss'+00:00'")] // an offset date west of UTC (once read as local time, hours too early)
    public async Task Validation_file_dated_in_the_future_does_not_skip_the_licence_servers_refusal(int hoursAhead, string format)
    {
        var zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "America/Chicago");
        TimeZoneInfo.ClearCachedData();
        try
        {
            using var app = Install();
            // A sealed licence as activation would store it (the stand-in server never activates one).
            var store = app.GetRequiredService<ILocalLicenseStore>();
            await store.SaveAsync(app.GetRequiredService<LicenseTokenService>().PackLocalLicense(new LicensePayload
            {
                LicenseKey = "KEY-CLOCK", Email = "clock@rig.example", DeviceHash = DeviceHash,
                IssuedAtUtc = DateTime.UtcNow, ExpiresAtUtc = DateTime.UtcNow.AddDays(365), Status = nameof(LicenseStatus.Active),
            }, "server-token"));
            File.WriteAllText(Path.Combine(app.GetRequiredService<IDataPathProvider>().DataDirectory, "license-validated.txt"),
                DateTime.UtcNow.AddHours(hoursAhead).ToString(format, CultureInfo.InvariantCulture));

            Assert.False((await app.GetRequiredService<IAppAccessService>().GetStatusAsync()).IsLicensed);
            Assert.Null(await store.LoadAsync());
        }
        finally
        {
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
        sessions.Save(session with
        {
            SubscriptionExpiresAtUtc = session.SubscriptionExpiresAtUtc.AddDays(3),
            LastOnlineValidationUtc = session.LastOnlineValidationUtc?.AddDays(3),
            LastKnownServerUtc = session.LastKnownServerUtc?.AddDays(3),
        });

        Assert.False(await app.GetRequiredService<IAppAccessService>().CanUseAppAsync());
    }
}

/// <summary>The licence test moves the process's time zone, so no other test runs beside it.</summary>
[CollectionDefinition(nameof(MovedClockTests), DisableParallelization = true)]
public sealed class MovedClockCollection;
