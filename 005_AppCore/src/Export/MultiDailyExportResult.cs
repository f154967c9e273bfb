/*
 * Outcome of a batch of daily exports, with exported and skipped counts and an optional output
 * folder.
 */
namespace App.Core.Export;

public sealed record MultiDailyExportResult(
    bool    Success,
    int     ExportedCount,
    int     SkippedCount,
    string? OutputDirectory,
    string? Error);
