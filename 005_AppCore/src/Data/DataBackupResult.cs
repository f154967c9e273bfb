/*
 * Reports whether a backup succeeded, with an optional file path or error text.
 */
namespace App.Core.Data;

public sealed record DataBackupResult(
    bool Success,
    string? FilePath,
    string? Error);
