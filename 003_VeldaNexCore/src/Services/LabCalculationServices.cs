/*
 * Immutable records that hold computed figures alongside text labels; being records, they compare
 * by value.
 */
namespace VeldaNex.Core.Services;

public sealed record BenchmarkResult(
    string Key, string Label, string Unit,
    decimal? Today, decimal? ToDate, decimal? TargetMin, decimal? TargetMax, string Status);

public sealed record RetentionResult(
    string Time, decimal? DepthFt,
    decimal? OilWtPercentWet, decimal? WaterWtPercentWet, decimal? OilGPerKgDry);

/// <summary>
/// Unlike the other records, every amount here is a non-nullable decimal, so a total can't carry a
/// missing value.
/// </summary>
public sealed record WasteHandlingTotal(
    string Handling, decimal VolumeBbl, decimal WeightTonnes, decimal Loads, decimal Cost);

public sealed record FiltrationResult(
    string Unit, string Media, decimal? MicronRating, decimal? CartridgesUsed, decimal? Hours,
    decimal? VolumeFilteredBbl, decimal? NtuIn, decimal? NtuOut, decimal? EfficiencyPercent);
