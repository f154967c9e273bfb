/*
 * Draws one metric from a RecapTrendSeries as a line across a fixed plot area, leaving out points
 * whose value is null. SetSeries stores the series. Draw reads it and shows a placeholder when
 * there are no non-null values; otherwise it sizes the Y range from those values and spaces the
 * points evenly along X by their position in the list. ToY maps each decimal value into the plot's
 * vertical pixel range, and every return path restores the canvas state saved at entry.
 */
using App.Bootstrap;
using Microsoft.Maui.Graphics;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Output;

/// <summary>
/// Compact cross-sample trend chart: one metric over recent samples, drawn
/// in the order the series supplies them. Y fits the visible min/max; a flat
/// metric is widened by one unit each way so it still reads as "steady"
/// rather than collapsing to a zero-height band.
/// </summary>
public sealed class RecapTrendChartDrawable : IDrawable
{
    /// <summary>
    /// A null series is accepted and shows the no-history placeholder.
    /// </summary>
    private RecapTrendSeries? _series;

    public void SetSeries(RecapTrendSeries? series) => _series = series;

    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        canvas.SaveState();
        canvas.FillColor = ColorResources.ResolveColor(AppThemeResources.Surface, Colors.White);
        canvas.FillRectangle(dirtyRect);

        // Handles a missing series or an empty one; a series whose values are all null reaches the
        // second placeholder below.
        if (_series is null || _series.Points.Count == 0)
        {
            canvas.FontColor = ColorResources.ResolveColor(AppThemeResources.TextSecondary, Colors.Gray);
            canvas.FontSize = 12;
            canvas.DrawString(
                AppStrings.ChtTrendNoHistory,
                dirtyRect,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);
            canvas.RestoreState();
            return;
        }

        // Nulls are dropped here only to find the range and to detect an all-null series.
        var values = _series.Points
            .Where(p => p.Value is not null)
            .Select(p => p.Value!.Value)
            .ToList();
        if (values.Count == 0)
        {
            canvas.FontColor = ColorResources.ResolveColor(AppThemeResources.TextSecondary, Colors.Gray);
            canvas.FontSize = 12;
            canvas.DrawString(
                AppStrings.ChtTrendNoHistory,
                dirtyRect,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);
            canvas.RestoreState();
            return;
        }

        var plotArea = new RectF(
            dirtyRect.Left + 48,
            dirtyRect.Top + 28,
            dirtyRect.Width - 48 - 12,
            dirtyRect.Height - 28 - 28);

        // Y range: tighten to the visible min/max, with a tiny guard so a
        // constant series doesn't collapse to a zero-height band.
        var yMin = values.Min();
        var yMax = values.Max();
        // The widening also matters to ToY, because a zero-width decimal range would throw on
        // division. For example, values 5 and 5 become the range 4 to 6, and the point plots at
        // mid-height.
        if (Math.Abs(yMax - yMin) < 0.0001m)
        {
            yMin -= 1m;
            yMax += 1m;
        }

        // Axes.
        canvas.StrokeColor = ColorResources.ResolveColor(AppThemeResources.TextSecondary, Colors.Gray);
        canvas.StrokeSize = 1;
        canvas.DrawLine(plotArea.Left, plotArea.Bottom, plotArea.Right, plotArea.Bottom);
        canvas.DrawLine(plotArea.Left, plotArea.Top, plotArea.Left, plotArea.Bottom);

        // Header label.
        canvas.FontColor = ColorResources.ResolveColor(AppThemeResources.AccentRust, Colors.Goldenrod);
        canvas.FontSize = 11;
        canvas.DrawString(
            DisplayUnits.Current.Text($"{_series.Metric} ({_series.Unit})"),
            new RectF(dirtyRect.Left + 8, dirtyRect.Top + 6, dirtyRect.Width - 16, 20),
            HorizontalAlignment.Left,
            VerticalAlignment.Center);

        // Polyline.
        var validPoints = _series.Points
            .Where(p => p.Value is not null)
            .ToList();
        // Besides handling the single dot, this branch keeps the divisor Count - 1 in the X
        // spacing from being zero.
        if (validPoints.Count == 1)
        {
            // A single sample can't draw a line — fall back to a dot in the
            // horizontal middle so "I have one sample" still renders meaningfully.
            var x = plotArea.Left + plotArea.Width / 2;
            var y = ToY(plotArea, validPoints[0].Value!.Value, yMin, yMax);
            canvas.FillColor = ColorResources.ResolveColor(AppThemeResources.AccentRust, Colors.Goldenrod);
            canvas.FillCircle(x, y, 4f);
        }
        else
        {
            var path = new PathF();
            for (var i = 0; i < validPoints.Count; i++)
            {
                // The first point lands on the left edge and the last on the right; with three
                // points and a width of 300, the offsets are 0, 150 and 300.
                var x = plotArea.Left + plotArea.Width * i / (validPoints.Count - 1);
                var y = ToY(plotArea, validPoints[i].Value!.Value, yMin, yMax);
                if (i == 0)
                    path.MoveTo(x, y);
                else
                    path.LineTo(x, y);
            }

            canvas.StrokeColor = ColorResources.ResolveColor(AppThemeResources.AccentRust, Colors.Goldenrod);
            canvas.StrokeSize = 2;
            canvas.DrawPath(path);

            // The dots are drawn after the path so they sit on top of the line.
            canvas.FillColor = ColorResources.ResolveColor(AppThemeResources.AccentRust, Colors.Goldenrod);
            for (var i = 0; i < validPoints.Count; i++)
            {
                var x = plotArea.Left + plotArea.Width * i / (validPoints.Count - 1);
                var y = ToY(plotArea, validPoints[i].Value!.Value, yMin, yMax);
                canvas.FillCircle(x, y, 3f);
            }
        }

        // Min/max labels along the Y axis.
        canvas.FontColor = ColorResources.ResolveColor(AppThemeResources.TextSecondary, Colors.Gray);
        canvas.FontSize = 9;
        // The labels use yMin and yMax after any widening, so a flat series of 5 is labelled 4 and
        // 6. The dash is shown when NumberDisplay.Format returns null.
        canvas.DrawString(
            DisplayUnits.Current.FormatValue(
                NumberDisplay.Format(yMin, 2) ?? AppStrings.DisplayDashPlain,
                _series.Unit),
            new RectF(dirtyRect.Left + 4, plotArea.Bottom - 8, 40, 16),
            HorizontalAlignment.Right,
            VerticalAlignment.Center);
        canvas.DrawString(
            DisplayUnits.Current.FormatValue(
                NumberDisplay.Format(yMax, 2) ?? AppStrings.DisplayDashPlain,
                _series.Unit),
            new RectF(dirtyRect.Left + 4, plotArea.Top - 4, 40, 16),
            HorizontalAlignment.Right,
            VerticalAlignment.Center);

        canvas.RestoreState();
    }

    /// <summary>
    /// The value is normalised in decimal and then cast to double, so yMin maps to plot.Bottom and
    /// yMax to plot.Top. For example, 5 in the range 4 to 6 with a bottom of 200 and a height of
    /// 100 gives 150.
    /// </summary>
    private static float ToY(RectF plot, decimal value, decimal yMin, decimal yMax)
    {
        var normalized = (double)((value - yMin) / (yMax - yMin));
        return plot.Bottom - (float)(normalized * plot.Height);
    }
}
