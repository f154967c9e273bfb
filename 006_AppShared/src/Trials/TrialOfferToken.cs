/*
 * Builds and checks compact trial-offer tokens: Create encodes a claim as a versioned, pipe-joined
 * Base64 payload and appends an HMAC-SHA256 signature. TryParse verifies that signature before
 * decoding anything, then rebuilds the claim. TryValidate layers checks on top of parsing: device
 * match, how long the trial had run when the offer appeared, and the offer's 24-hour window, each
 * widened by a grace margin.
 */
using System.Security.Cryptography;
using System.Text;
using App.Shared.Subscriptions;

namespace App.Shared.Trials;

/// <summary>
/// Immutable trial-offer evidence carried inside a signed, self-contained token,
/// so it can be validated without server-side session state.
/// </summary>
public sealed record TrialOfferClaim(
    string DeviceHash,
    DateTime TrialStartedAtUtc,
    DateTime OfferShownAtUtc)
{
    public DateTime OfferExpiresAtUtc => OfferShownAtUtc.AddHours(24);
}

public static class TrialOfferToken
{
    private const string Version = "v1";
    private const string SigningDomain = "<trial-offer-signing-key>";
    private static readonly TimeSpan MaxFutureSkew = TimeSpan.FromHours(1);
    private static readonly TimeSpan TrialAgeGrace = TimeSpan.FromDays(1);
    /// <summary>
    /// The HMAC key is the SHA-256 digest of the UTF-8 bytes of SigningDomain, computed once per
    /// process.
    /// </summary>
    private static readonly byte[] SigningKey = SHA256.HashData(Encoding.UTF8.GetBytes(SigningDomain));

    public static string Create(TrialOfferClaim claim)
    {
        var payload = string.Join('|', Version, claim.DeviceHash, Unix(claim.TrialStartedAtUtc), Unix(claim.OfferShownAtUtc));
        var encodedPayload = Convert.ToBase64String(Encoding.UTF8.GetBytes(payload));
        // The signature covers the Base64 text, not the raw payload, so TryParse can verify it
        // without decoding first.
        return encodedPayload + '.' + Sign(encodedPayload);
    }

    public static bool TryParse(string token, out TrialOfferClaim? claim)
    {
        claim = null;
        if (string.IsNullOrWhiteSpace(token)) return false;

        // With a count of 2, any later dots stay in the signature part, which then fails the
        // comparison.
        var parts = token.Trim().Split('.', 2);
        if (parts.Length != 2) return false;
        // Sign emits lowercase hex, so the supplied signature is lowercased before the
        // constant-time comparison.
        if (!FixedTimeEquals(Sign(parts[0]), parts[1].Trim().ToLowerInvariant())) return false;

        try
        {
            // Malformed Base64 or out-of-range Unix seconds throw; the catch below turns these
            // into false.
            var fields = Encoding.UTF8.GetString(Convert.FromBase64String(parts[0])).Split('|');
            if (fields.Length != 4 || fields[0] != Version) return false;
            if (string.IsNullOrWhiteSpace(fields[1])) return false;
            if (!long.TryParse(fields[2], out var startedAt) || !long.TryParse(fields[3], out var offerShownAt)) return false;
            claim = new TrialOfferClaim(fields[1], FromUnix(startedAt), FromUnix(offerShownAt));
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static bool TryValidate(string token, string? deviceHash, DateTime nowUtc,
        out TrialOfferClaim? claim, out string? error)
    {
        error = null;
        if (!TryParse(token, out claim) || claim is null)
        {
            error = "invalid trial-offer token";
            return false;
        }

        // The device check runs only when a hash is supplied; it is trimmed and compared
        // ordinally.
        if (!string.IsNullOrWhiteSpace(deviceHash) &&
            !string.Equals(deviceHash.Trim(), claim.DeviceHash, StringComparison.Ordinal))
        {
            error = "trial-offer token does not match this device";
            return false;
        }

        var trialAge = claim.OfferShownAtUtc - claim.TrialStartedAtUtc;
        // The one-day grace lets an offer pass one day before TrialOfferUnlockAfter; the upper
        // bound below allows 46 days.
        if (trialAge < SubscriptionPricing.TrialOfferUnlockAfter - TrialAgeGrace)
        {
            error = "trial offer claimed before 24 hours";
            return false;
        }
        if (trialAge > TimeSpan.FromDays(45) + TrialAgeGrace)
        {
            error = "trial offer claimed after the trial could exist";
            return false;
        }
        if (nowUtc < claim.OfferShownAtUtc - MaxFutureSkew)
        {
            error = "trial-offer timestamp is in the future";
            return false;
        }
        // With the one-hour skew, an offer shown at 10:00 stays valid until 11:00 the next day.
        if (nowUtc > claim.OfferExpiresAtUtc + MaxFutureSkew)
        {
            error = $"trial {SubscriptionPricing.TrialOfferDiscountRate:P0} offer has expired";
            return false;
        }
        return true;
    }

    private static long Unix(DateTime value)
    {
        // SpecifyKind relabels without converting, and whole seconds only survive, so round-trips
        // drop fractions.
        var utc = DateTime.SpecifyKind(value, DateTimeKind.Utc);
        return new DateTimeOffset(utc).ToUnixTimeSeconds();
    }

    private static DateTime FromUnix(long value) => DateTimeOffset.FromUnixTimeSeconds(value).UtcDateTime;

    private static string Sign(string payload)
    {
        using (var hmac = new HMACSHA256(SigningKey))
        {
            return Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(payload))).ToLowerInvariant();
        }
    }

    private static bool FixedTimeEquals(string left, string right)
    {
        if (left.Length != right.Length) return false;
        var diff = 0;
        // OR-ing every XOR avoids an early exit, so timing doesn't reveal the first mismatch.
        for (var i = 0; i < left.Length; i++) diff |= left[i] ^ right[i];
        return diff == 0;
    }
}
