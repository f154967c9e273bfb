/*
 * Renders a shear-stress chart for one stored mud sample onto a MAUI graphics canvas. SetSample
 * stores the sample and a readings flag. Each Draw call passes both to
 * RheologyCalculator.BuildChartData, then scales the measured readings and the model curve into
 * one plot area that shares a single axis range. The shear-rate axis is fixed at 0 to 1200, and
 * the stress axis runs from zero up to a maximum rounded by CeilToStep. Colours come from a
 * ChartPalette rebuilt on every draw, and each exit from Draw restores the canvas state saved on
 * entry.
 */
using Microsoft.Maui.Graphics;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Output;

/// <summary>
/// Draws a Fann shear-stress chart: measured viscometer readings as points and
/// the fitted rheology model as a curve, shear stress against shear rate.
/// The ordinate maximum is rounded up to a nice step above the highest
/// reading or model point.
/// </summary>
public sealed class FannChartDrawable : IDrawable
{
    /// <summary>
    /// Upper end of the shear-rate axis.
    /// </summary>
    private const double XAxisMax = 1200d;

    /// <summary>
    /// Stays null until SetSample is first called, and while it is null Draw shows only the
    /// no-sample placeholder.
    /// </summary>
    private MudSampleData? _sample;
    /// <summary>
    /// Forwarded unchanged to BuildChartData on every draw.
    /// </summary>
    private bool _useAllReadings;

    /// <summary>
    /// Stores state without drawing, so the chart changes only on the next Draw call.
    /// </summary>
    public void SetSample(MudSampleData sample, bool useAllReadings)
    {
        _sample = sample;
        _useAllReadings = useAllReadings;
    }

    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        canvas.SaveState();
        // The palette is resolved on every draw, so a change in the application's resources shows
        // at the next redraw.
        var colors = ChartPalette.CreateDefault();
        canvas.FillColor = colors.Background;
        canvas.FillRectangle(dirtyRect);

        if (_sample is null)
        {
            DrawPlaceholder(canvas, dirtyRect, AppStrings.ChtFannNoSample, colors);
            canvas.RestoreState();
            return;
        }

        var chart = RheologyCalculator.BuildChartData(_sample, _useAllReadings);
        var points = chart.MeasuredReadings;
        var model = chart.ModelCurve;
        // This check must run before the axis maths, because Max on an empty list throws; an empty
        // model curve is allowed and counts as 0.
        if (points.Count == 0)
        {
            DrawPlaceholder(canvas, dirtyRect, AppStrings.ChtFannNoReadings, colors);
            canvas.RestoreState();
            return;
        }

        var rawYMax = Math.Max(
            points.Max(p => p.ShearStressLb100ft2),
            model.Count > 0 ? model.Max(p => p.ShearStressLb100ft2) : 0);
        // For example, a raw maximum of 130 gives a step of 50, so the axis top is 150.
        var yMax = CeilToStep(rawYMax);
        const double xMax = XAxisMax;
        const double xStep = 200d;

        // The margins leave 60 px on the left for the tick labels and axis title, 36 px on top for
        // the title, and 52 px below for the tick labels and axis caption.
        var plotArea = new RectF(
            dirtyRect.Left + 60,
            dirtyRect.Top + 36,
            dirtyRect.Width - 60 - 18,
            dirtyRect.Height - 36 - 52);

        canvas.FontColor = colors.Accent;
        canvas.FontSize = 10;
        // The yield value is appended with at most one decimal only when BuildChartData supplies
        // one; otherwise the title is just the model name.
        var title = chart.YieldPointLb100ft2 is { } yp
            ? $"{chart.ModelName} (τ0={yp:0.#} {ViscometerYardstick.LbPer100Ft2Abbrev})"
            : chart.ModelName;
        canvas.DrawString(DisplayUnits.Current.Text(title),
            new RectF(dirtyRect.Left + 8, dirtyRect.Top + 6, dirtyRect.Width - 16, 22),
            HorizontalAlignment.Left, VerticalAlignment.Center);

        canvas.StrokeColor = colors.Axis;
        canvas.StrokeSize = 1;
        canvas.DrawLine(new PointF(plotArea.Left, plotArea.Bottom),
            new PointF(plotArea.Right, plotArea.Bottom));
        canvas.DrawLine(new PointF(plotArea.Left, plotArea.Top),
            new PointF(plotArea.Left, plotArea.Bottom));

        canvas.StrokeColor = colors.Grid;
        canvas.FontColor = colors.Text;
        canvas.FontSize = 9;

        // The small epsilon keeps the final 1200 tick when repeated addition drifts, giving seven
        // ticks from 0 to 1200; no gridline is drawn at 0 because the axis line is already there.
        for (var xValue = 0d; xValue <= xMax + xStep * 0.001d; xValue += xStep)
        {
            var normalized = xValue / xMax;
            var x = plotArea.Left + (float)normalized * plotArea.Width;
            if (xValue > 0)
                canvas.DrawLine(new PointF(x, plotArea.Top), new PointF(x, plotArea.Bottom));
            var label = $"{xValue:0}";
            canvas.DrawString(label, new RectF(x - 26, plotArea.Bottom + 4, 52, 14),
                HorizontalAlignment.Center, VerticalAlignment.Top);
        }

        // The stress axis always has six intervals, so tick values are yMax / 6 and need not be
        // round: a yMax of 50 gives ticks about 8.33 apart.
        const int yTickCount = 6;
        var yStepValue = yMax / yTickCount;
        for (var tick = 0; tick <= yTickCount; tick++)
        {
            var normalized = tick / (double)yTickCount;
            var y = plotArea.Bottom - (float)normalized * plotArea.Height;
            var value = tick * yStepValue;
            if (tick > 0)
                canvas.DrawLine(new PointF(plotArea.Left, y), new PointF(plotArea.Right, y));
            // Each tick value is passed through the current display-unit conversion before
            // formatting, so the labels follow the selected units while the tick positions stay in
            // base units.
            var label = DisplayUnits.Current.FromBase(
                value,
                MudDashes.DefaultDash,
                null).ToString(ViscometerYardstick.LbPer100Ft2Format);
            canvas.DrawString(label, new RectF(dirtyRect.Left + 4, y - 7, 50, 14),
                HorizontalAlignment.Right, VerticalAlignment.Center);
        }

        canvas.FontColor = colors.Accent;
        canvas.FontSize = 9;
        canvas.DrawString(
            DisplayUnits.Current.Text(ViscometerYardstick.ChartYAxisTitle),
            new RectF(dirtyRect.Left + 4, plotArea.Top + 8, 50, 28),
            HorizontalAlignment.Center, VerticalAlignment.Center);
        canvas.FontColor = colors.Text;
        canvas.FontSize = 10;
        canvas.DrawString(AppStrings.FannXAxisTitle,
            new RectF(plotArea.Left, plotArea.Bottom + 22, plotArea.Width, 18),
            HorizontalAlignment.Center, VerticalAlignment.Center);

        var path = new PathF();
        for (var index = 0; index < model.Count; index++)
        {
            // Rates outside 0 to 1200 are pinned to the plot edges. Stresses cannot exceed yMax,
            // because yMax was built from them, so the upper clamp only guards negatives.
            var normalized = Math.Clamp(model[index].ShearRatePerSec, 0, xMax) / xMax;
            var x = plotArea.Left + (float)normalized * plotArea.Width;
            var yNorm = Math.Clamp(model[index].ShearStressLb100ft2, 0, yMax) / yMax;
            var y = plotArea.Bottom - (float)yNorm * plotArea.Height;
            // The first model point starts the path, and each later point adds a straight segment
            // to it.
            if (index == 0) path.MoveTo(x, y);
            else path.LineTo(x, y);
        }
        canvas.StrokeColor = colors.Accent;
        canvas.StrokeSize = 2;
        canvas.DrawPath(path);

        canvas.FillColor = colors.Point;
        canvas.FontColor = colors.Point;
        canvas.FontSize = 9;
        foreach (var point in points)
        {
            var normalized = Math.Clamp(point.ShearRatePerSec, 0, xMax) / xMax;
            var x = plotArea.Left + (float)normalized * plotArea.Width;
            var yNorm = Math.Clamp(point.ShearStressLb100ft2, 0, yMax) / yMax;
            var y = plotArea.Bottom - (float)yNorm * plotArea.Height;
            canvas.FillCircle(x, y, 3.5f);
            // The label is the shear rate divided by 1.7034, rounded, plus the rotation suffix: a
            // rate of 1021.8 is shown as 600.
            var readingLabel = $"{point.ShearRatePerSec / 1.7034:0}{ViscometerYardstick.RotationSuffix}";
            var labelY = y - 22;
            // Labels normally sit 22 px above the dot and are moved 12 px below it when they would
            // cross the top of the plot.
            if (labelY < plotArea.Top + 6)
                labelY = y + 12;
            canvas.DrawString(readingLabel,
                new RectF(x - 28, labelY, 56, 14),
                HorizontalAlignment.Center, VerticalAlignment.Center);
        }
        canvas.RestoreState();
    }

    /// <summary>
    /// Picks a 1-2-5 step near one sixth of the value and rounds the value up to a multiple of it.
    /// For example, 47 gives a raw step of 7.83, which is raised to 10, so the result is 50. Zero
    /// or negative input returns 1, which keeps yMax nonzero for the divisions below.
    /// </summary>
    private static double CeilToStep(double value)
    {
        if (value <= 0) return 1d;
        var raw = value / 6d;
        var magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
        var normalized = raw / magnitude;
        var niceNormalized = normalized <= 1 ? 1 : normalized <= 2 ? 2 : normalized <= 5 ? 5 : 10;
        var step = niceNormalized * magnitude;
        return Math.Ceiling(value / step) * step;
    }

    private static void DrawPlaceholder(ICanvas canvas, RectF rect, string message, ChartPalette colors)
    {
        canvas.FontColor = colors.Text;
        canvas.FontSize = 12;
        canvas.DrawString(message, rect, HorizontalAlignment.Center, VerticalAlignment.Center);
    }

    /// <summary>
    /// Chart palette resolved from the application's resources, with fallbacks.
    /// </summary>
    private readonly record struct ChartPalette(
        Color Background,
        Color Axis,
        Color Grid,
        Color Text,
        Color Accent,
        Color Point)
    {
        /// <summary>
        /// Axis and Text both use the secondary text colour.
        /// </summary>
        public static ChartPalette CreateDefault()
        {
            return new ChartPalette(
                Background: ResolveColor(AppThemeResources.Surface, Colors.White),
                Axis: ResolveColor(AppThemeResources.TextSecondary, Colors.Gray),
                Grid: ResolveColor(AppThemeResources.Border, Colors.LightGray),
                Text: ResolveColor(AppThemeResources.TextSecondary, Colors.Gray),
                Accent: ResolveColor(AppThemeResources.AccentRust, Colors.Goldenrod),
                Point: ResolveColor(AppThemeResources.Primary, Colors.DodgerBlue));
        }

        /// <summary>
        /// Falls back whenever there is no current application or the key holds something other
        /// than a Color.
        /// </summary>
        private static Color ResolveColor(string key, Color fallback)
        {
            return Application.Current?.Resources.TryGetValue(key, out var value) == true && value is Color color
                ? color
                : fallback;
        }
    }
}
