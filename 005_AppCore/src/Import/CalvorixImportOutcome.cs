namespace App.Core.Import;

/// <summary>
/// Result of a CALVORIX import commit.
/// </summary>
public sealed record CalvorixImportOutcome(
    bool Success,
    Guid? ReportId,
    string? Error,
    bool WasMerge);
