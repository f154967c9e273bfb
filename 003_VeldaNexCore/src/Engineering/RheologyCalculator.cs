/*
 * Fits a Bingham-plastic model to Fann viscometer dial readings and turns the result into chart
 * data. BuildChartData converts a MudSampleData's dial readings into shear-rate and shear-stress
 * points. It then either runs a least-squares fit over every usable point or uses the two-point
 * R600/R300 formulas in BinghamFromFann. Both paths hand dial-unit PV and YP to BuildBinghamCurve,
 * which draws the model line. When data is lacking, the chart keeps the measured points, has an
 * empty model curve and is named "Insufficient data".
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Engineering;

/// <summary>
/// Bingham-plastic fit against a Fann 35-series viscometer (R600/R300/...).
/// All factors and conversions are kept in one place.
/// </summary>
public static class RheologyCalculator
{
    /// <summary>
    /// Fann shear-stress constant: dial reading × 1.066 = lb/100 ft².
    /// </summary>
    public const double Fann35StressFactor = 1.066;

    /// <summary>
    /// Fann shear-rate-per-RPM constant: 1.7034 s⁻¹ per RPM.
    /// </summary>
    public const double Fann35ShearRatePerRpm = 1.7034;

    public sealed record FannReadings(double R600, double R300, double? R200, double? R100, double? R6, double? R3);

    public sealed record CurvePoint(double ShearRatePerSec, double ShearStressLb100ft2);

    public sealed record ChartData(
        IReadOnlyList<CurvePoint> MeasuredReadings,
        IReadOnlyList<CurvePoint> ModelCurve,
        string ModelName,
        double? PlasticViscosityCp,
        double? YieldPointLb100ft2);

    public sealed record Result(
        double PlasticViscosityCp,
        double YieldPointLb100ft2,
        double? Gel10Sec,
        double? Gel10Min,
        string Model);

    /// <summary>
    /// PV and YP from R600/R300, plus gel values derived from R3 and R6 when present.
    /// Negative results are clamped to zero.
    /// </summary>
    public static Result BinghamFromFann(FannReadings f)
    {
        // If R600<R300 the inputs are unusual; values are clamped to 0 rather than going negative.
        double pv = Math.Max(0, f.R600 - f.R300);
        // Example: R600 = 50 and R300 = 30 give PV = 20 and YP = 2·30 − 50 = 10.
        double yp = Math.Max(0, 2 * f.R300 - f.R600);
        // Example: R3 = 4 and R6 = 6 give 2·4 − 6 = 2. If R6 is missing, R3 is used in its place,
        // so the result is R3 itself.
        double? gel10Sec = f.R3.HasValue ? Math.Max(0, 2 * f.R3.Value - (f.R6 ?? f.R3.Value)) : null;
        // This value is null unless both R6 and R3 are present.
        double? gel10Min = (f.R6.HasValue && f.R3.HasValue) ? Math.Max(0, f.R6.Value - f.R3.Value) : null;
        // Only PV and YP are rounded to whole numbers; the gel values are returned unrounded.
        return new Result(
            Math.Round(pv, 0),
            Math.Round(yp, 0),
            gel10Sec,
            gel10Min,
            Model: "Bingham Plastic");
    }

    public static ChartData BuildChartData(MudSampleData sample, bool useAllReadings = false)
    {
        // Missing or zero readings are dropped, and points are sorted by RPM so the chart runs
        // from low to high shear. Example: 300 RPM at dial 30 becomes (511.02 s⁻¹, 31.98 lb/100
        // ft²).
        var measured = new[]
            {
                (600, sample.Fann600),
                (300, sample.Fann300),
                (200, sample.Fann200),
                (100, sample.Fann100),
                (6, sample.Fann6),
                (3, sample.Fann3),
            }
            .Where(point => point.Item2.HasValue && point.Item2! > 0)
            .OrderBy(point => point.Item1)
            .Select(point => new CurvePoint(point.Item1 * Fann35ShearRatePerRpm, (double)point.Item2! * Fann35StressFactor))
            .ToArray();

        if (measured.Length == 0)
        {
            return new ChartData(measured, Array.Empty<CurvePoint>(), "Insufficient data", null, null);
        }

        // The least-squares path uses whatever readings survived the filter and does not need R600
        // or R300 specifically.
        if (useAllReadings)
        {
            var fit = GetLeastSquaresBinghamPlastic(measured);
            if (fit is null)
            {
                return new ChartData(measured, Array.Empty<CurvePoint>(), "Insufficient data", null, null);
            }

            var allModelCurve = BuildBinghamCurve(fit.Value.PlasticViscosityCp, fit.Value.YieldPointLb100ft2);
            return new ChartData(
                measured,
                allModelCurve,
                "Bingham Plastic (Least Squares)",
                fit.Value.PlasticViscosityCp,
                fit.Value.YieldPointLb100ft2);
        }

        // The two-point path needs both R600 and R300 to be positive, even if other readings
        // exist.
        if (!sample.Fann600.HasValue || sample.Fann600.Value <= 0 || !sample.Fann300.HasValue || sample.Fann300.Value <= 0)
        {
            return new ChartData(measured, Array.Empty<CurvePoint>(), "Insufficient data", null, null);
        }

        var result = BinghamFromFann(new FannReadings(
            (double)sample.Fann600.Value,
            (double)sample.Fann300.Value,
            sample.Fann200.HasValue ? (double)sample.Fann200.Value : null,
            sample.Fann100.HasValue ? (double)sample.Fann100.Value : null,
            sample.Fann6.HasValue ? (double)sample.Fann6.Value : null,
            sample.Fann3.HasValue ? (double)sample.Fann3.Value : null));
        var modelCurve = BuildBinghamCurve(result.PlasticViscosityCp, result.YieldPointLb100ft2);
        return new ChartData(
            measured,
            modelCurve,
            "Bingham Plastic",
            result.PlasticViscosityCp,
            result.YieldPointLb100ft2);
    }

    private static (double PlasticViscosityCp, double YieldPointLb100ft2)? GetLeastSquaresBinghamPlastic(IReadOnlyList<CurvePoint> readings)
    {
        // A line cannot be fitted through fewer than two points.
        if (readings.Count < 2)
        {
            return null;
        }

        var x = readings.Average(point => point.ShearRatePerSec);
        var y = readings.Average(point => point.ShearStressLb100ft2);
        var denominator = readings.Sum(point => Math.Pow(point.ShearRatePerSec - x, 2));
        // The sum of squared deviations is zero only when every point has the same shear rate.
        if (denominator <= 0)
        {
            return null;
        }

        // This is an ordinary least-squares slope in converted units. The intercept is clamped at
        // zero here, while the slope is clamped only later as PV.
        var slope = readings.Sum(point => (point.ShearRatePerSec - x) * (point.ShearStressLb100ft2 - y)) / denominator;
        var intercept = Math.Max(0, y - slope * x);
        // The slope is converted back to dial units per RPM and scaled to the 300-RPM span.
        // Example: fitting exactly R300 = 30 and R600 = 50 makes this come back to 20, matching
        // BinghamFromFann.
        var plasticViscosity = slope * 300 * Fann35ShearRatePerRpm / Fann35StressFactor;
        // YP is the intercept converted from lb/100 ft² back into dial units.
        return (Math.Max(0, plasticViscosity), intercept / Fann35StressFactor);
    }

    /// <summary>
    /// Bingham-plastic model in dial units: stress = YP + PV·RPM/300, converted with shear-rate
    /// γ = 1.7034·RPM and shear-stress τ = 1.066·dial. The curve runs from 0 to maximumRpm (default 600).
    /// </summary>
    public static IReadOnlyList<CurvePoint> BuildBinghamCurve(
        double plasticViscosityCp,
        double yieldPointLb100ft2,
        int maximumRpm = 600,
        int pointCount = 25)
    {
        if (maximumRpm <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(maximumRpm));
        }

        if (pointCount < 2)
        {
            throw new ArgumentOutOfRangeException(nameof(pointCount));
        }

        var pv = Math.Max(0, plasticViscosityCp);
        var yp = Math.Max(0, yieldPointLb100ft2);
        var points = new CurvePoint[pointCount];
        for (var i = 0; i < pointCount; i++)
        {
            // RPM values are evenly spaced from 0 to maximumRpm inclusive. With the defaults, 25
            // points step by 25 RPM.
            var rpm = (double)maximumRpm * i / (pointCount - 1);
            // At 300 RPM this gives YP + PV, and at 600 RPM it gives YP + 2·PV. These reproduce
            // R300 and R600 from the two-point formulas.
            var stress = yp + pv * rpm / 300.0;
            points[i] = new CurvePoint(rpm * Fann35ShearRatePerRpm, stress * Fann35StressFactor);
        }

        return points;
    }
}
