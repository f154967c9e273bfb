/*
 * Signs users in through the auth API and keeps the resulting session in the local store, then
 * answers subscription questions offline from that stored session. Only login, refresh and logout
 * write the store. Login and refresh both stamp the current UTC time into the two validation
 * timestamps that IsActive compares against the clock. IsActive also compares the stored hash with
 * this device's fingerprint, so a session copied to another machine reads as inactive.
 */
using App.Core.Auth;
using App.Core.Licensing;
using App.Core.Sync;
using App.Shared.Auth;
using App.Shared.Subscriptions;

namespace App.Infrastructure.Auth;

/// <summary>
/// Sign-in binds the session to this device; the subscription counts as active until the expiry the
/// server last gave, which an online refresh updates (an inactive answer ends it at once), and never while the clock
/// is earlier than the last time sign-in or a refresh recorded (the clock was set back).
/// </summary>
public sealed class SubscriptionAuthService(
    IAuthApiClient api,
    LocalSubscriptionSessionStore store,
    IDeviceFingerprintProvider device,
    IConnectivityMonitor connectivity) : ISubscriptionAuthService
{
    public async Task<LoginResponse?> LoginAsync(string email, string password, CancellationToken cancellationToken = default)
    {
        // The same hashed fingerprint is sent to the server and stored, so later checks compare
        // against this value.
        var hash = device.GetHashedFingerprint();
        var response = await api.LoginAsync(
            new LoginRequest(email.Trim(), password, hash, device.GetPlatform(), device.GetMachineName()), cancellationToken);
        // A null reply stores nothing and leaves any earlier session in place.
        if (response is null) return null;
        var now = DateTime.UtcNow;
        // When the server gives no expiry date, the days remaining are counted from now. With
        // neither value, the expiry is now, so the session is inactive at once. For example, 30
        // days remaining gives an expiry exactly 30 days after this moment.
        store.Save(new SubscriptionSession(response.AccessToken, response.Email, response.ExpiresAtUtc,
            response.SubscriptionExpiresAtUtc ?? now.AddDays(response.SubscriptionDaysRemaining ?? 0), hash, now, now));
        return response;
    }

    public Task LogoutAsync(CancellationToken cancellationToken = default)
    {
        store.Clear();
        return Task.CompletedTask;
    }

    public Task<bool> HasActiveSubscriptionAsync(CancellationToken cancellationToken = default) =>
        Task.FromResult(IsActive(store.Load()));

    public Task<SubscriptionStatusDto?> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        var session = store.Load();
        // Days are rounded up: 2.1 days left reports 3, and less than a day but still active
        // reports 1. With no stored session the result is null, not an expired status.
        return Task.FromResult(session is null ? null : IsActive(session)
            ? new SubscriptionStatusDto(true, "active", (int)Math.Ceiling((session.SubscriptionExpiresAtUtc - DateTime.UtcNow).TotalDays))
            : new SubscriptionStatusDto(false, "expired", 0));
    }

    public async Task<bool> RefreshSubscriptionIfOnlineAsync(CancellationToken cancellationToken = default)
    {
        // With no stored session or while offline, nothing is sent and false is returned.
        if (store.Load() is not { } session || !connectivity.IsOnline) return false;
        SubscriptionStatusDto? status;
        try
        {
            // Network errors, and timeouts not caused by the caller's token, return false. A
            // cancellation that the caller requested propagates.
            status = await api.RefreshSubscriptionAsync(
                new RefreshSubscriptionRequest(session.Email, session.DeviceHash, device.GetMachineName()), cancellationToken);
        }
        catch (HttpRequestException) { return false; }
        catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested) { return false; }
        // A null status leaves the stored session untouched.
        if (status is null) return false;
        var now = DateTime.UtcNow;
        // The expiry is recomputed from the local clock plus the server's day count. An inactive
        // status sets the expiry to now, ending the session immediately. Both validation stamps
        // are local time.
        store.Save(session with
        {
            SubscriptionExpiresAtUtc = status.IsActive ? now.AddDays(status.DaysRemaining) : now,
            LastOnlineValidationUtc = now,
            LastKnownServerUtc = now,
        });
        return true;
    }

    public SubscriptionSession? GetStoredSession() => store.Load();

    /// <summary>
    /// Three conditions must all hold: the expiry is still ahead, neither recorded stamp lies in
    /// the future, and the current fingerprint equals the stored hash.
    /// </summary>
    private bool IsActive(SubscriptionSession? session) =>
        session is not null && session.SubscriptionExpiresAtUtc > DateTime.UtcNow
        && !(session.LastOnlineValidationUtc > DateTime.UtcNow || session.LastKnownServerUtc > DateTime.UtcNow)
        && session.DeviceHash == device.GetHashedFingerprint();
}
