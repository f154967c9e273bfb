/*
 * Declares the subscription session workflow: log in with email and password, log out, check or
 * fetch status, refresh while online, and read the stored session.
 */
using App.Shared.Auth;
using App.Shared.Subscriptions;

namespace App.Core.Auth;

public interface ISubscriptionAuthService
{
    Task<LoginResponse?> LoginAsync(string email, string password, CancellationToken cancellationToken = default);
    Task LogoutAsync(CancellationToken cancellationToken = default);
    Task<bool> HasActiveSubscriptionAsync(CancellationToken cancellationToken = default);
    Task<SubscriptionStatusDto?> GetStatusAsync(CancellationToken cancellationToken = default);
    Task<bool> RefreshSubscriptionIfOnlineAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// The only synchronous member, and its result may be null.
    /// </summary>
    SubscriptionSession? GetStoredSession();
}
