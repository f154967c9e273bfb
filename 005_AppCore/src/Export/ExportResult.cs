/*
 * Outcome of one export: a success flag, an optional file path and an optional error.
 */
namespace App.Core.Export;

public sealed record ExportResult(
    bool    Success,
    string? FilePath,
    string? Error);
