/*
 * Holds a tenant's WITSML login; ToConnection trims URL and username without null checks, so
 * callers check IsConfigured first, and a null password becomes an empty string.
 */
namespace VeldaNex.Core.Witsml;

/// <summary>Tenant WITSML server connection.</summary>
public sealed class WitsmlServerSettings
{
	public string? ServerUrl { get; set; }

	public string? Username { get; set; }

	public string? Password { get; set; }

	public bool AllowHttp { get; set; }

	public bool IsConfigured =>
		!string.IsNullOrWhiteSpace(ServerUrl) && !string.IsNullOrWhiteSpace(Username);

	public WitsmlRemoteClient.ConnectionSettings ToConnection() =>
		new(
			ServerUrl!.Trim(),
			Username!.Trim(),
			Password ?? "",
			AllowHttp);
}
