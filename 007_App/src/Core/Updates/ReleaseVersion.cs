/*
 * Turns release tags into comparable Version values and decides whether a tag is newer.
 */
namespace App.Core.Updates;

public static class ReleaseVersion
{
    /// <summary>
    /// For example, "v1.2.3-beta+7" is reduced to "1.2.3" and gives 1.2.3.0. A lone "5" gives 5.0.
    /// </summary>
    public static Version? Parse(string? tag)
    {
        if (string.IsNullOrWhiteSpace(tag))
            return null;

        var normalized = tag.Trim();
        if (normalized.Length > 0 && (normalized[0] == 'v' || normalized[0] == 'V'))
            normalized = normalized[1..];

        var plus = normalized.IndexOf('+');
        if (plus >= 0)
            normalized = normalized[..plus];

        var dash = normalized.IndexOf('-');
        if (dash >= 0)
            normalized = normalized[..dash];

        normalized = normalized.Trim();
        if (normalized.Length == 0)
            return null;

        var parts = normalized.Split('.');
        // A single number becomes major.0. Anything else with fewer than two parts returns null.
        if (parts.Length < 2)
        {
            return parts.Length == 1 && int.TryParse(parts[0], out var major) && major >= 0
                ? new Version(major, 0)
                : null;
        }

        // Parts after the fourth are ignored, and missing parts stay 0, so "1.2" gives 1.2.0.0.
        const int maxParts = 4;
        var segments = new int[maxParts];
        var count = Math.Min(parts.Length, maxParts);
        for (var i = 0; i < count; i++)
        {
            // Empty or negative parts, as in "1..2", make the whole tag unparsable.
            if (!int.TryParse(parts[i], out segments[i]) || segments[i] < 0)
                return null;
        }

        return new Version(segments[0], segments[1], segments[2], segments[3]);
    }

    public static bool IsNewer(string? latestTag, string currentVersion)
    {
        var latest = Parse(latestTag);
        var current = Parse(currentVersion);

        // An unreadable latest tag never counts as newer, while an unreadable current version
        // makes any readable tag count as newer.
        if (latest is null)
            return false;

        if (current is null)
            return true;

        return latest > current;
    }
}
