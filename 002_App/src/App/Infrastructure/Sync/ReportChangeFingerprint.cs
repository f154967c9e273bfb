using VeldaNex.Core.Entities;

namespace App.Infrastructure.Sync;

/// <summary>
/// The report's full JSON as a canonical text: two fingerprints differ exactly when some stored value
/// differs.
/// </summary>
public static class ReportChangeFingerprint
{
    public static string From(DailyReport report) => ReportJsonSerializer.Serialize(report);

    /// <summary>No earlier fingerprint counts as changed.</summary>
    public static bool HasChanges(DailyReport report, string? fingerprint) => fingerprint is null || From(report) != fingerprint;
}
