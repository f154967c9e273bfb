using System.Globalization;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Output;

public sealed class FannChartDrawable : IDrawable
{
    /// <summary>
    /// The shear-rate axis always spans 0–1200 1/s, whatever the readings.
    /// </summary>
    private const double ShearRateAxisMax = 1200.0;

    /// <summary>
    /// Null until SetSample is called; Draw then shows a message instead of a chart.
    /// </summary>
    private MudSampleData? _sample;
    private bool _useAllReadings;

    public void SetSample(MudSampleData sample, bool useAllReadings) {
        _sample = sample;
        _useAllReadings = useAllReadings;
    }

    public void Draw(ICanvas canvas, RectF dirtyRect) {
        // GraphicsView can ask for a tiny pixel pass before layout settles; chart
        // offsets must never consume a negative or NaN drawing size.
        if (dirtyRect.Width < 24 || dirtyRect.Height < 24 ||
            float.IsNaN(dirtyRect.Width) || float.IsNaN(dirtyRect.Height)) return;
        // The graphics view belongs to an already-presented report.  Never let
        // a platform rendering edge crash navigation/export for the whole app.
        try { DrawCore(canvas, dirtyRect); }
        catch (Exception error) { global::App.Infrastructure.Diagnostics.AppDiagnostics.Warn(
            "Chart", GetType().Name + " skipped a frame: " + error.Message); }
    }

    /// <summary>Theme-aware chart colours pulled from the app's MudColors, with
    /// a designed light fallback (chart also renders inside the PDF export).</summary>
    private readonly record struct ChartPalette(Color Background, Color Axis,
        Color Grid, Color Text, Color Accent, Color Point, Color Strong) {
        public static ChartPalette Current() => new(
            Resolve("MudBgCard", Colors.White), Resolve("MudBorder", Colors.Gray),
            Resolve("MudBorderSubtle", Colors.LightGray), Resolve("MudTextSecondary", Colors.Gray),
            Resolve("MudGoldText", Colors.Goldenrod), Resolve("MudAccent", Colors.DodgerBlue),
            Resolve("MudTextPrimary", Colors.Black));

        /// <summary>
        /// The fallback is used when there is no current application, the key is missing, or the
        /// resource is not a Color.
        /// </summary>
        private static Color Resolve(string key, Color fallback) =>
            Application.Current?.Resources.TryGetValue(key, out var value) ?? false
                ? value as Color ?? fallback : fallback;
    }

    private void DrawCore(ICanvas canvas, RectF dirtyRect) {
        canvas.SaveState();
        var pal = ChartPalette.Current();
        canvas.FillColor = pal.Background;
        canvas.FillRectangle(dirtyRect);

        // Axis labels follow the selected display unit; computed curve and the
        // measured dial readings stay in lb/100ft² and are converted only here.
        if (_sample is null) { DrawMessage(canvas, dirtyRect, "No mud sample", pal); canvas.RestoreState(); return; }
        var chart = RheologyCalculator.BuildChartData(_sample, _useAllReadings);
        var measured = chart.MeasuredReadings;
        var curve = chart.ModelCurve;
        // Every early return must restore the state saved at the top of DrawCore.
        if (measured.Count == 0) { DrawMessage(canvas, dirtyRect, "Enter rheology readings to display chart", pal); canvas.RestoreState(); return; }

        var units = DisplayUnits.Current;
        var stressUnit = units.Unit("Yield point");
        // All stresses, both measured and modelled, are converted with the unit chosen for the
        // yield point.
        double stressOf(double baseStress) => units.FromBase(baseStress, "Yield point");
        // The 1e-6 floor keeps the maximum positive, so NiceScale never takes its (1,1) path and
        // YFor never divides by zero.
        double maxStress = Math.Max(1e-6,
            stressOf(Math.Max(measured.Max(point => point.ShearStressLb100ft2),
                curve.Count > 0 ? curve.Max(point => point.ShearStressLb100ft2) : 0.0)));
        // Nice (1/2/2.5/5×10ⁿ) step, with the ceiling rounded up to a step boundary.
        var yScale = NiceScale(maxStress, 5);
        var tickLabels = TickLabels(yScale.Step, yScale.Max);

        float tickFont = dirtyRect.Height < 170 ? 9f : 10f;
        float yLabelWidth = tickLabels.Max(label => Measure(canvas, label, tickFont).Width);
        // The top strip takes 10% of the height, limited to 16–22 px. For example, height 150
        // gives 16 and height 300 gives 22.
        float topMargin = Math.Min(22f, Math.Max(16f, dirtyRect.Height * 0.1f));

        // The vertical axis title spans nearly the whole plot height when
        // rotated, so the available length is the plot height.  It only
        // shrinks when the label actually cannot fit.
        string yTitle = "\u03C4 (" + PlainAxisUnit(stressUnit) + ")";
        string xTitle = "\u03B3 (1/s)";
        float axisFontSize = dirtyRect.Height < 170 ? 10f : 12f;
        // The rotated (vertical) title is what sets the left gutter width, so
        // shrink it to whatever fits, down to an 8pt floor.
        SizeF verticalLabelSize = Measure(canvas, yTitle, axisFontSize);
        if (verticalLabelSize.Width < 8) { yTitle = "Shear stress (" + PlainAxisUnit(stressUnit) + ")";
            verticalLabelSize = Measure(canvas, yTitle, axisFontSize); }
        // The available length is the plot height estimate, never below 40 px. The font shrinks in
        // 0.5 pt steps and stops at 8 pt even if the title still does not fit.
        while (axisFontSize > 8f && verticalLabelSize.Width > Math.Max(40f, dirtyRect.Height - topMargin - 36f)) {
            axisFontSize -= 0.5f;
            verticalLabelSize = Measure(canvas, yTitle, axisFontSize);
        }

        float horizontalAxisHeight = axisFontSize * 2 + 8;
        float xAxisHeight = tickFont + 8f;
        float xLabelHeight = tickFont * 2;
        // The left gutter holds the rotated title band, then the right-aligned tick labels, then
        // an 8 px gap.
        float leftMargin = horizontalAxisHeight + yLabelWidth + 8;
        float rightMargin = 10;
        float bottomMargin = xAxisHeight + xLabelHeight + 4;
        // The plot keeps at least 8 px in each direction so the scale maths never sees a zero or
        // negative size.
        RectF plot = new RectF(dirtyRect.Left + leftMargin, dirtyRect.Top + topMargin,
            Math.Max(8, dirtyRect.Width - leftMargin - rightMargin),
            Math.Max(8, dirtyRect.Height - topMargin - bottomMargin));
        // Allow one Y interval per 18 px of plot height, between 2 and 5. The scale is rebuilt
        // only when the first pass produced more ticks than that.
        int maxYIntervals = Math.Clamp((int)(plot.Height / 18), 2, 5);
        if (tickLabels.Count - 1 > maxYIntervals) {
            yScale = NiceScale(maxStress, maxYIntervals);
            tickLabels = TickLabels(yScale.Step, yScale.Max);
        }

        float XFor(double shearRate) =>
            plot.Left + (float)(Math.Clamp(shearRate, 0, ShearRateAxisMax) / ShearRateAxisMax) * plot.Width;
        float YFor(double displayStress) =>
            plot.Bottom - (float)(Math.Clamp(displayStress, 0, yScale.Max) / yScale.Max) * plot.Height;
        float YForBase(double baseStress) => YFor(stressOf(baseStress));

        // Title strip: the model name and yield point across the chart's width.
        canvas.FontColor = pal.Accent;
        string yieldLine = chart.YieldPointLb100ft2 is double yieldPoint
            ? $"{chart.ModelName} · YP {FormatReading(stressOf(yieldPoint))} {stressUnit}"
            : chart.ModelName;
        float yieldFont = dirtyRect.Width < 260 ? 9f : 11f;
        // Shrink the title strip until it fits the width minus 4 px on each side, but never below
        // 8 pt.
        while (yieldFont > 8 && Measure(canvas, yieldLine, yieldFont).Width > dirtyRect.Width - 8)
            yieldFont -= 0.5f;
        canvas.FontSize = yieldFont;
        canvas.DrawString(yieldLine, new RectF(dirtyRect.Left + 4, dirtyRect.Top + 1, dirtyRect.Width - 8, topMargin - 2),
            HorizontalAlignment.Left, VerticalAlignment.Center, TextFlow.ClipBounds);

        // Axes, ticks and labels use the same responsive font in both directions.
        canvas.StrokeColor = pal.Axis;
        canvas.StrokeSize = 1;
        canvas.DrawLine(plot.Left, plot.Bottom, plot.Right, plot.Bottom);
        canvas.DrawLine(plot.Left, plot.Top, plot.Left, plot.Bottom);
        canvas.FontColor = pal.Text;
        canvas.FontSize = tickFont;

        // "1200" is the widest X tick label, so its width plus padding sizes every X label slot.
        float maxTickLabelWidth = Measure(canvas, "1200", tickFont).Width + 10;
        int maxXTickCount = Math.Clamp((int)(plot.Width / Math.Max(36, maxTickLabelWidth)), 2, 6);
        double[] shearIntervals = [200, 300, 400, 600];
        double xInterval = 600;
        foreach (var interval in shearIntervals) {
            // Take the finest interval whose tick count fits. For example, with maxXTickCount 4,
            // 200 gives 6 ticks and is too many, 300 gives 4, so ticks fall at 0/300/600/900/1200.
            // The 600 default gives 2, which the clamp always allows.
            if (ShearRateAxisMax / interval <= maxXTickCount) {
                xInterval = interval;
                break;
            }
        }
        // Rounding absorbs float error in the division, so the last tick lands on 1200.
        int xTickCount = (int)Math.Round(ShearRateAxisMax / xInterval);
        for (int index = 0; index <= xTickCount; index++) {
            double shearRate = index * xInterval;
            float x = XFor(shearRate);
            // No grid line at zero, because the axis line is already drawn there.
            if (shearRate > 0) {
                canvas.StrokeColor = pal.Grid;
                canvas.DrawLine(x, plot.Top, x, plot.Bottom);
            }
            canvas.DrawString(shearRate.ToString("0", CultureInfo.InvariantCulture),
                new RectF(x - maxTickLabelWidth / 2, plot.Bottom + 1, maxTickLabelWidth, xAxisHeight - 2),
                HorizontalAlignment.Center, VerticalAlignment.Center, TextFlow.OverflowBounds);
        }


        for (int index = 0; index < tickLabels.Count; index++) {
            double stress = index * yScale.Step;
            float y = YFor(stress);
            // No grid line at zero stress, because the X axis already sits there.
            if (stress > 0) {
                canvas.StrokeColor = pal.Grid;
                canvas.DrawLine(plot.Left, y, plot.Right, y);
            }
            canvas.FontColor = pal.Text;
            canvas.FontSize = tickFont;
            canvas.DrawString(tickLabels[index], new RectF(dirtyRect.Left + horizontalAxisHeight, y - 8, yLabelWidth + 2, 16),
                HorizontalAlignment.Right, VerticalAlignment.Center, TextFlow.ClipBounds);
        }

        // Vertical axis title: text turned 90° counter-clockwise so it reads
        // bottom-to-top along the left wall.
        DrawRotatedAxisTitle(canvas, yTitle, axisFontSize, verticalLabelSize,
            dirtyRect.Left + horizontalAxisHeight / 2, plot, pal.Strong);

        canvas.FontColor = pal.Text;
        canvas.FontSize = tickFont;
        canvas.DrawString(xTitle, new RectF(plot.Left, plot.Bottom + xAxisHeight, plot.Width, xLabelHeight),
            HorizontalAlignment.Center, VerticalAlignment.Center, TextFlow.OverflowBounds);

        // Model curve.
        var modelPath = new PathF();
        for (int index = 0; index < curve.Count; index++) {
            float x = XFor(curve[index].ShearRatePerSec);
            float y = YForBase(curve[index].ShearStressLb100ft2);
            if (index == 0) modelPath.MoveTo(x, y);
            else modelPath.LineTo(x, y);
        }
        canvas.StrokeColor = pal.Accent;
        canvas.StrokeSize = 2;
        canvas.DrawPath(modelPath);

        // Measured readings: dot + a label placed near its point, kept clear of
        // the other labels, the point's own dot and the curve where possible.
        canvas.FillColor = pal.Point;
        canvas.FontColor = pal.Point;
        float pointFont = tickFont;
        canvas.FontSize = pointFont;
        var placedRects = new List<RectF>();
        foreach (var point in measured) {
            float x = XFor(point.ShearRatePerSec);
            float y = YForBase(point.ShearStressLb100ft2);
            canvas.FillCircle(x, y, 3.5f);
            // Label each dot with its rotor speed by dividing shear rate by 1.7034. For example,
            // 1022 1/s shows as "600 rpm".
            string rpmText = $"{point.ShearRatePerSec / RheologyCalculator.Fann35ShearRatePerRpm:0} rpm";
            SizeF labelSize = Measure(canvas, rpmText, pointFont);
            var label = PlacePointLabel(x, y, labelSize.Width + 2, Math.Max(12, labelSize.Height), plot,
                placedRects, curve, XFor, YForBase);
            // Record the label only after it has been placed, so later readings avoid it. Earlier
            // readings in the list get first choice of position.
            placedRects.Add(label);
            canvas.DrawString(rpmText, label,
                HorizontalAlignment.Center, VerticalAlignment.Center, TextFlow.ClipBounds);
        }

        canvas.RestoreState();
    }

    private static SizeF Measure(ICanvas canvas, string text, float size) =>
        canvas.GetStringSize(text, null, size, HorizontalAlignment.Left, VerticalAlignment.Center);

    private static void DrawRotatedAxisTitle(
        ICanvas canvas, string text, float fontSize, SizeF measured, float centerX, RectF plot, Color color) {
        float labelWidth = fontSize * 2;
        canvas.SaveState();
        // After moving to the gutter centre and rotating −90°, the text box is centred on the
        // origin. Its thickness is twice the font size.
        canvas.Translate(centerX, plot.Top + plot.Height / 2);
        canvas.Rotate(-90);
        canvas.FontColor = color;
        canvas.FontSize = fontSize;
        // Width is kept at least 1 so an empty measurement still yields a drawable box.
        canvas.DrawString(text, new RectF(-measured.Width / 2, -labelWidth / 2, Math.Max(measured.Width, 1), labelWidth),
            HorizontalAlignment.Center, VerticalAlignment.Center, TextFlow.OverflowBounds);
        canvas.RestoreState();
    }

    /// <summary>
    /// Superscript digits and minus become plain characters, e.g. "lb/100ft²" becomes "lb/100ft2".
    /// Only the axis title uses this form; the title strip keeps the unit as given.
    /// </summary>
    private static string PlainAxisUnit(string unit) =>
        unit.Replace("\u00B2", "2").Replace("\u00B3", "3").Replace("\u00B9", "1").Replace("\u207B", "-");

    /// <summary>Picks a "nice" (1/2/2.5/5 × 10ⁿ) step for <paramref name="intervals"/>
    /// equal spans, then rounds the ceiling up to the next step boundary. Nothing
    /// requires the data to land on a whole tick. Returns (1,1) for a
    /// non-positive maximum or no intervals.</summary>
    private static (double Step, double Max) NiceScale(double maxValue, int intervals) {
        if (maxValue <= 0 || intervals < 1) return (1, 1);
        // Example: maxValue 23 over 5 intervals gives rough 4.6 and magnitude 1, so step 5 and max
        // 25.
        double rough = maxValue / intervals;
        double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
        double normalized = rough / magnitude;
        double step = (normalized <= 1 ? 1 : normalized <= 2 ? 2 : normalized <= 2.5 ? 2.5 : normalized <= 5 ? 5 : 10) * magnitude;
        // Subtracting a tiny fraction of a step keeps an exact multiple from being pushed up a
        // whole step. For example, maxValue 20 with step 5 gives max 20, not 25.
        double max = Math.Ceiling((maxValue - step * 1e-9) / step) * step;
        if (max < maxValue) max += step;        // float-rounding guard; keeps maxValue within bounds
        return (step, max);
    }

    /// <summary>The list of evenly-spaced tick labels for a <c>NiceScale</c>
    /// (or any evenly-spaced step), always starting at zero.</summary>
    private static List<string> TickLabels(double step, double max) {
        // Rounding max/step gives the interval count despite float error, with at least one
        // interval.
        int intervals = Math.Max(1, (int)Math.Round(max / step));
        var labels = new List<string>(intervals + 1);
        // Decimals follow the tick step, not the maximum.
        for (int index = 0; index <= intervals; index++) labels.Add(FormatTick(index * step, step));
        return labels;
    }

    private static string FormatTick(double value, double step) {
        // Step 1 or more starts with no decimals, 0.1–1 with one, and anything smaller with two;
        // more are added until the step itself (e.g. 2.5 or 0.25) is shown exactly.
        int decimals = step >= 1 ? 0 : step >= 0.1 ? 1 : 2;
        while (decimals < 15 && Math.Abs(Math.Round(step, decimals) - step) > step * 1e-9) decimals++;
        string format = decimals == 0 ? "0" : "0." + new string('0', decimals);
        return Math.Round(value, decimals).ToString(format, CultureInfo.InvariantCulture);
    }

    /// <summary>Yield-point reading for the title strip: fewer decimals as the
    /// magnitude grows.</summary>
    private static string FormatReading(double value) {
        double magnitude = Math.Abs(value);
        // Example: 12.345 shows as "12.3", 0.5 as "0.50" and 150.2 as "150".
        string format = magnitude >= 100 ? "0" : magnitude >= 10 ? "0.0" : "0.00";
        return value.ToString(format, CultureInfo.InvariantCulture);
    }

    /// <summary>Picks where a point's RPM label goes — above it first, then
    /// further out, then underneath — and falls back to the first spot inside
    /// the plot or a plain clamp. A candidate qualifies only inside the plot
    /// and clear of the already-placed labels, the point's own dot and the
    /// modelled curve.</summary>
    private static RectF PlacePointLabel(float x, float y, float width, float height, RectF plot,
        List<RectF> placed, IReadOnlyList<RheologyCalculator.CurvePoint> curve,
        Func<double, float> xOf, Func<double, float> yOf) {
        RectF At(float left, float top) => new(left, top, width, height);
        RectF[] candidates = [
            At(x - width / 2, y - height - 8),       // above, centred
            At(x + 8, y - height - 8),               // above, shifted slightly right
            At(x + 8, y - height * 2 - 12),
            At(x + 8, y - height * 3 - 16),
            At(x - width - 6, y - height - 8),       // above, to the left
            At(x - width / 2, y + 8),                // below
            At(x - width - 6, y + 8),                // below, to the left
            At(x + 8, y + 8),                        // below, to the right
        ];
        RectF? firstInsidePlot = null;
        foreach (var candidate in candidates) {
            if (candidate.Top < plot.Top + 1 || candidate.Bottom > plot.Bottom - 1 ||
                candidate.Left < plot.Left + 2 || candidate.Right > plot.Right - 1) continue;
            // Remember the first in-bounds spot even if it overlaps something. It is the fallback
            // when no candidate is fully clear.
            firstInsidePlot ??= candidate;
            var probe = candidate;
            // Inflate by 2 px so neighbouring labels keep a small gap instead of just touching.
            probe.Inflate(2, 2);
            if (placed.Any(other => other.IntersectsWith(probe))) continue;   // another label in the way
            // A 10×10 box around the point covers the 3.5-radius dot with some margin.
            if (new RectF(x - 5, y - 5, 10, 10).IntersectsWith(candidate)) continue; // this point's own dot
            if (CrossesCurve(candidate, curve, xOf, yOf)) continue;
            return candidate;
        }
        // When no candidate fits inside the plot at all, clamp the above-right spot into the plot
        // bounds.
        return firstInsidePlot ?? At(
            Math.Clamp(x + 8, plot.Left + 2, plot.Right - width - 2),
            Math.Clamp(y - height - 8, plot.Top + 1, plot.Bottom - height - 1));
    }

    private static bool CrossesCurve(RectF box, IReadOnlyList<RheologyCalculator.CurvePoint> curve,
        Func<double, float> xOf, Func<double, float> yOf) {
        for (int index = 1; index < curve.Count; index++) {
            float x0 = xOf(curve[index - 1].ShearRatePerSec), y0 = yOf(curve[index - 1].ShearStressLb100ft2);
            float x1 = xOf(curve[index].ShearRatePerSec), y1 = yOf(curve[index].ShearStressLb100ft2);
            float LineY(float screenX) => y0 + ((screenX - x0) / (x1 - x0)) * (y1 - y0);
            // Clip the segment to the box's horizontal span. Because the segment is straight, its
            // lowest and highest screen Y inside that span lie at the two clipped ends.
            float left = Math.Max(box.Left, Math.Min(x0, x1)), right = Math.Min(box.Right, Math.Max(x0, x1));
            // Skip segments that miss the box horizontally, and near-vertical ones, where LineY
            // would divide by almost zero.
            if (right < left || Math.Abs(x1 - x0) < 0.01f) continue;
            float lo = Math.Min(LineY(left), LineY(right)), hi = Math.Max(LineY(left), LineY(right));
            // Allow 1 px of slack, so a curve that only grazes the box edge still counts as
            // crossing.
            if (hi >= box.Top - 1 && lo <= box.Bottom + 1) return true;
        }
        return false;
    }

    private static void DrawMessage(ICanvas canvas, RectF dirtyRect, string text, ChartPalette pal) {
        canvas.FontColor = pal.Text; canvas.FontSize = 12;
        canvas.DrawString(text, dirtyRect, HorizontalAlignment.Center, VerticalAlignment.Center, TextFlow.ClipBounds);
    }
}
