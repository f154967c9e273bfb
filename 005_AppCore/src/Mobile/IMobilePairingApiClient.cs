/*
 * Pairs a mobile device, lists paired devices and revokes one by device id. Every call takes an
 * access token as a parameter, so the caller must hold one first.
 */
namespace App.Core.Mobile;

public interface IMobilePairingApiClient
{
    Task<MobilePairCreateResponse> CreatePairAsync(
        MobilePairCreateRequest request,
        string accessToken,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<MobilePairedDevice>> ListDevicesAsync(
        string accessToken,
        CancellationToken cancellationToken = default);

    Task RevokeDeviceAsync(
        string deviceId,
        string accessToken,
        CancellationToken cancellationToken = default);
}
