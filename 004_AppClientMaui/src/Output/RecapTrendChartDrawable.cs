/*
 * Draws a recap trend series as a line chart onto a MAUI canvas, with theme-aware colors.
 * SetSeries stores the series, and each later Draw call renders whatever is stored at that moment.
 * Draw screens out tiny or NaN areas and catches any drawing exception, so a failing frame is
 * logged and skipped. DrawCore fills the background, then draws one of three things: a placeholder
 * message, a single marker, or a polyline with point dots. It then adds min and max labels, and
 * every point goes through Y, which scales values between the series minimum and maximum.
 */
using System;
using System.Linq;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Services;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Output;

public sealed class RecapTrendChartDrawable : IDrawable
{
    private RecapTrendSeries? _series;

    public void SetSeries(RecapTrendSeries series) => _series = series;

    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        // Areas under 24 units on either side leave no room for the margins, so nothing is drawn.
        if (dirtyRect.Width < 24 || dirtyRect.Height < 24 || float.IsNaN(dirtyRect.Width) || float.IsNaN(dirtyRect.Height))
        {
            return;
        }

        // Any drawing exception is turned into a diagnostic warning, so that frame is left blank.
        try
        {
            DrawCore(canvas, dirtyRect);
        }
        catch (Exception ex)
        {
            Infrastructure.Diagnostics.AppDiagnostics.Warn(
                "Chart",
                $"{GetType().Name} skipped a frame: {ex.Message}");
        }
    }

    private void DrawCore(ICanvas canvas, RectF dirtyRect)
    {
        // SaveState is balanced by RestoreState on every return path, so canvas settings do not
        // leak to other drawables.
        canvas.SaveState();
        canvas.FillColor = ThemeColors.Get("MudBgCard", Colors.White);
        canvas.FillRectangle(dirtyRect);

        if (_series is null || _series.Points.Count == 0)
        {
            canvas.FontColor = ThemeColors.Get("MudTextSecondary", Colors.Gray);
            canvas.FontSize = 12;
            canvas.DrawString("No trend data", dirtyRect, HorizontalAlignment.Center, VerticalAlignment.Center);
            canvas.RestoreState();
            return;
        }

        // Points with a null Value are dropped, so a series of only nulls gets its own message.
        var values = _series.Points.Where(p => p.Value.HasValue).Select(p => p.Value!.Value).ToList();
        if (values.Count == 0)
        {
            canvas.FontColor = ThemeColors.Get("MudTextSecondary", Colors.Gray);
            canvas.FontSize = 12;
            canvas.DrawString("No values for this metric", dirtyRect, HorizontalAlignment.Center, VerticalAlignment.Center);
            canvas.RestoreState();
            return;
        }

        // The plot area leaves 48 units on the left for the axis labels, 28 at the top for the
        // title, 12 on the right and 28 at the bottom.
        var plot = new RectF(
            dirtyRect.Left + 48,
            dirtyRect.Top + 28,
            dirtyRect.Width - 48 - 12,
            dirtyRect.Height - 28 - 28);

        var min = values.Min();
        var max = values.Max();
        // A flat series would make Y divide by zero, so the range is widened by one on each side.
        // For example, all values 5 give min 4 and max 6, and the line is drawn at mid-height.
        if (Math.Abs(max - min) < 0.0001m)
        {
            min -= 1;
            max += 1;
        }

        // Axes
        canvas.StrokeColor = ThemeColors.Get("MudBorder", Colors.Gray);
        canvas.StrokeSize = 1;
        canvas.DrawLine(plot.Left, plot.Bottom, plot.Right, plot.Bottom);
        canvas.DrawLine(plot.Left, plot.Top, plot.Left, plot.Bottom);

        // Title
        canvas.FontColor = ThemeColors.Get("MudGold", Colors.Goldenrod);
        canvas.FontSize = 11;
        canvas.DrawString(
            DisplayUnits.Current.Text($"{_series.Metric} ({_series.Unit})"),
            new RectF(dirtyRect.Left + 8, dirtyRect.Top + 6, dirtyRect.Width - 16, 20),
            HorizontalAlignment.Left,
            VerticalAlignment.Center);

        // Line (or single marker when there is only one reading)
        var points = _series.Points.Where(p => p.Value.HasValue).ToList();
        // With one reading, the index-based spacing would divide by zero, so a single marker is
        // centered horizontally instead.
        if (points.Count == 1)
        {
            var x = plot.Left + plot.Width / 2f;
            var py = Y(plot, points[0].Value!.Value, min, max);
            canvas.FillColor = ThemeColors.Get("MudGold", Colors.Goldenrod);
            canvas.FillCircle(x, py, 4);
        }
        else
        {
        var path = new PathF();
        for (var i = 0; i < points.Count; i++)
        {
            var v = points[i].Value!.Value;
            // Readings are spread evenly by index, not by time. For example, 3 points on a width
            // of 300 sit at offsets 0, 150 and 300.
            var x = plot.Left + plot.Width * i / (points.Count - 1);
            var y = Y(plot, v, min, max);
            if (i == 0)
            {
                path.MoveTo(x, y);
            }
            else
            {
                path.LineTo(x, y);
            }
        }

        canvas.StrokeColor = ThemeColors.Get("MudGold", Colors.Goldenrod);
        canvas.StrokeSize = 2;
        canvas.DrawPath(path);

        // Points
        canvas.FillColor = ThemeColors.Get("MudGold", Colors.Goldenrod);
            for (var i = 0; i < points.Count; i++)
            {
                var v = points[i].Value!.Value;
                var x = plot.Left + plot.Width * i / (points.Count - 1);
                var y = Y(plot, v, min, max);
                canvas.FillCircle(x, y, 3);
            }
        }

        canvas.FontColor = ThemeColors.Get("MudTextSecondary", Colors.Gray);
        canvas.FontSize = 9;
        // The labels show the widened min and max when the series is flat. They are right-aligned
        // in a 40-wide box next to the axis ends.
        canvas.DrawString(
            DisplayUnits.Current.FormatValue(NumberDisplay.Format(min, 2) ?? "", _series.Unit),
            new RectF(dirtyRect.Left + 4, plot.Bottom - 8, 40, 16),
            HorizontalAlignment.Right,
            VerticalAlignment.Center);
        canvas.DrawString(
            DisplayUnits.Current.FormatValue(NumberDisplay.Format(max, 2) ?? "", _series.Unit),
            new RectF(dirtyRect.Left + 4, plot.Top - 4, 40, 16),
            HorizontalAlignment.Right,
            VerticalAlignment.Center);

        canvas.RestoreState();
    }

    private static float Y(RectF plot, decimal value, decimal min, decimal max)
    {
        // The value is mapped linearly so that min sits at the bottom. For example, value 15 in a
        // range of 10 to 20 on a height of 100 lands 50 above the bottom.
        var normalized = (double)((value - min) / (max - min));
        return plot.Bottom - (float)(normalized * plot.Height);
    }
}
