/*
 * Renders a wellbore schematic onto a MAUI canvas, with a measured-depth scale column on the left,
 * a well track on the right and a legend strip along the bottom. LoadSchematic supplies the
 * segments and derives the depth range, widest diameter, depth ticks and legend entries that every
 * later Draw reuses. Draw lays out the areas from the current rectangle, then paints casings and
 * open hole, and after them components and a bit on top. Those painters queue their text labels
 * instead of drawing them. The queue is drawn after all geometry, highest priority first, and a
 * label that would overlap an earlier one is dropped.
 */
using App.Bootstrap;
using App.Shared;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Services.WellboreSimulator;
using Microsoft.Maui.Graphics;
using Resources;
using System.Globalization;

namespace App.Client.Maui.Output;
public sealed class WellboreSchematicDrawable : IDrawable
{
    /// <summary>
    /// Number of legend columns. Draw uses it to size the legend band, and DrawLegend uses it to
    /// place entries, so both follow this one value.
    /// </summary>
    private const int LegendColumns = 2;

    /// <summary>
    /// These colour properties are expression-bodied, so ColorResources.ResolveColor runs on every
    /// access. The readonly fields below are read once, when the type is initialised.
    /// </summary>
    private static Color TrackBg => ColorResources.ResolveColor(LS._("#E3F2FD"), Colors.WhiteSmoke);
    private static Color TrackBorder => ColorResources.ResolveColor(LS._("#90A4AE"), Colors.Gray);
    private static Color GoldText => ColorResources.ResolveColor(LS._("#8B5A00"), Colors.Goldenrod);
    private static Color TextPrimary => ColorResources.ResolveColor(LS._("#1F2933"), Colors.Black);
    private static Color TextMuted => ColorResources.ResolveColor(LS._("#607D8B"), Colors.Gray);
    private static Color TextSecondary => ColorResources.ResolveColor(LS._("#52606D"), Colors.Gray);
    private static readonly Color WellTop = Color.FromArgb(StringTable.WellTopColor());
    private static readonly Color WellBottom = Color.FromArgb(StringTable.WellBottomColor());
    private static readonly Color WellOutline = Color.FromArgb(StringTable.WellOutlineColor());
    private static readonly Color OpenHole = Color.FromArgb(StringTable.OpenHoleLegendColor());
    private static readonly Color CurrentDepthMarker = Color.FromArgb(StringTable.CurrentDepthColor());
    private static readonly Color ComponentTopLine = Color.FromArgb(StringTable.ComponentTopLineColor());
    /// <summary>
    /// Fill colours for casing walls, chosen by casing order. The first casing takes index 0 and
    /// the second takes index 1. The third and every later casing share the last entry, because
    /// callers clamp the index to Length - 1.
    /// </summary>
    private static readonly Color[] PipePalette =
    [
        Color.FromArgb(LS._("#D8E8F3")),
        Color.FromArgb(LS._("#B9D6E8")),
        Color.FromArgb(LS._("#9DCBE6"))
    ];
    /// <summary>
    /// Stroke colours paired index-for-index with PipePalette, so both arrays must keep the same
    /// length.
    /// </summary>
    private static readonly Color[] PipeStrokePalette =
    [
        Color.FromArgb(LS._("#7FA2C0")),
        Color.FromArgb(LS._("#3E7CB1")),
        Color.FromArgb(LS._("#2E6F96"))
    ];
    /// <summary>
    /// Segments in caller order. That order decides which casing gets which palette colour, the
    /// order of the legend, and which covering casing DrawComponent picks when several overlap.
    /// </summary>
    private List<Segment> segments = new();
    /// <summary>
    /// Depth that maps to the bottom of the track. The default of 1000 lets Draw work before
    /// LoadSchematic has been called.
    /// </summary>
    private decimal maxMd = 1000m;
    private decimal currentMd;
    /// <summary>
    /// Widest positive inner or outer diameter. RectFor scales every width against it, so the
    /// widest pipe fills 78% of the track.
    /// </summary>
    private decimal maxOuterIn = 8.5m;
    /// <summary>
    /// Tick depths shared by the depth column, the grid lines in the well track and DepthWidth.
    /// </summary>
    private decimal[] depthAxis = new[] { 0m, 1000m };
    private List<(Color TrackFill, string Label)> legendEntries = new();
    /// <summary>
    /// Boxes of labels already drawn in the current Draw, used to reject overlapping labels. Draw
    /// clears it on each pass.
    /// </summary>
    private readonly List<RectF> placedLabelAreas = new();
    /// <summary>
    /// Labels queued by the casing, component and bit painters, drawn together once all well
    /// geometry is on the canvas.
    /// </summary>
    private readonly List<SchematicLabel> pendingLabels = new();

    /// <summary>
    /// Replaces the whole model and recomputes every derived field, so Draw needs no further setup
    /// after this call.
    /// </summary>
    public void LoadSchematic(IReadOnlyList<Segment> segments, decimal? maxMd, decimal? currentMd)
    {
        this.segments = segments.ToList();
        // A positive maxMd argument wins. Otherwise the deepest segment bottom is used, and 1000
        // when there are no segments. For example, with maxMd null and bottoms of 500 and 3200,
        // maxMd becomes 3200.
        this.maxMd = maxMd is > 0m ? maxMd.Value : segments.Count > 0 ? segments.Max(s => s.BottomFt) : 1000m;
        // Catches the case where every segment bottom is zero or negative, which would otherwise
        // divide by zero or flip the scale in MdToY.
        if (this.maxMd <= 0m) this.maxMd = 1000m;
        // With no current depth given, the marker sits at total depth.
        this.currentMd = currentMd ?? this.maxMd;
        // Zero and negative diameters are ignored. With none left, 8.5 keeps the divisor in
        // RectFor positive.
        maxOuterIn = segments.SelectMany(s => new[] { s.OuterIn, s.InnerIn }).Where(v => v > 0m).DefaultIfEmpty(8.5m).Max();
        depthAxis = DepthAxis(this.maxMd);
        // Runs after segments is assigned, because LegendEntries reads the field.
        legendEntries = LegendEntries();
    }

    /// <summary>
    /// Linear depth-to-y mapping: depth 0 is the rectangle top and maxMd its bottom. For example,
    /// md 1500 with maxMd 3000, Top 20 and Height 400 gives 20 + 0.5 × 400 = 220. Depths beyond
    /// maxMd land below the rectangle.
    /// </summary>
    private float MdToY(decimal md, RectF rect)
    {
        return rect.Top + (float)((double)md / (double)maxMd * rect.Height);
    }

    /// <summary>Track-centred rectangle whose width expresses one segment's internal or external diameter.</summary>
    private RectF RectFor(RectF section, decimal diameterIn, float y, float height)
    {
        // Width is proportional to diameter over maxOuterIn, with 78% of the section width as the
        // full scale. For example, a 100 px track, maxOuterIn 20 and a diameter of 9.625 gives 78
        // × 0.48125 ≈ 37.5 px.
        var width = maxOuterIn > 0m ? section.Width * 0.78f * (float)(diameterIn / maxOuterIn) : section.Width * 0.78f;
        // Clamping keeps a zero-diameter segment at least 1 px wide and stops an oversize diameter
        // from passing the 78% limit.
        width = Math.Clamp(width, 1f, section.Width * 0.78f);
        return new RectF(section.Center.X - width / 2f, y, width, height);
    }

    /// <summary>
    /// Round-number depth ticks, about ten at most over the well, plus the total depth
    /// when it lies well clear of the last tick.
    /// </summary>
    private static decimal[] DepthAxis(decimal maxMd)
    {
        // Kept as a guard for direct calls. LoadSchematic never passes a value of 0 or less.
        if (maxMd <= 0m) return new[] { 0m, 1000m };
        var candidates = new[] { 50m, 100m, 250m, 500m, 1000m, 2500m, 5000m, 10000m, 25000m };
        var step = candidates[^1];
        foreach (var candidate in candidates)
        {
            // The first step that gives at most ten intervals wins. For example, maxMd 3200 is too
            // many intervals for 50, 100 and 250, and 3200 / 500 = 6.4 picks 500. Above 250000 the
            // loop never breaks, so the step stays 25000 and there are more than ten ticks.
            if (maxMd / candidate <= 10m) { step = candidate; break; }
        }
        var ticks = new List<decimal> { 0m };
        for (var d = step; d <= maxMd; d += step) ticks.Add(d);
        // The total depth is added only if it lies at least 40% of a step past the last tick. For
        // example, 3200 − 3000 = 200 equals 0.4 × 500, so 3200 is appended. With 3100 the gap is
        // 100, and the axis ends at 3000.
        if (maxMd - ticks[^1] >= step * 0.4m) ticks.Add(Math.Round(maxMd));
        return ticks.ToArray();
    }

    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        // Below 40 × 60 there is no room for the fixed header, legend and 72 px minimum track, so
        // nothing is drawn.
        if (dirtyRect.Width < 40 || dirtyRect.Height < 60) return;
        canvas.Antialias = true;

        var outer = dirtyRect;
        outer.Inflate(-4, -4);

        // Despite its name, this is the legend row count: entries divided by LegendColumns,
        // rounded up, with a minimum of 1. For example, 5 entries give (5 + 1) / 2 = 3 rows, so
        // the legend is 18 × 3 + 6 = 60 px tall.
        var legendColumns = Math.Max(1, (legendEntries.Count + LegendColumns - 1) / LegendColumns);
        var legendHeight = 18 * legendColumns + 6;
        var headerHeight = 18f;
        var depthWidth = DepthWidth(canvas, depthAxis, outer.Width);
        var gutter = 6f;
        // Depth scale column: left-aligned, below the header and above the legend, with its width
        // set by the widest tick label.
        var geometry = new RectF(
            outer.Left,
            outer.Top + headerHeight,
            depthWidth,
            outer.Height - headerHeight - legendHeight);
        // The well track takes the rest of the width after a 6 px gutter. It never gets narrower
        // than 72 px, even if that runs past the outer edge.
        var track = new RectF(
            geometry.Right + gutter,
            geometry.Top,
            Math.Max(72, outer.Right - geometry.Right - gutter),
            geometry.Height);
        // Label state belongs to a single pass. Without these clears, boxes left over from a
        // previous frame would block new labels.
        placedLabelAreas.Clear();
        pendingLabels.Clear();

        // Drawing order sets layering. Scale and track come first. Labels are drawn after all well
        // geometry so pipes cannot cover them. The depth marker goes over the labels, and the
        // legend is drawn last in its own band.
        DrawRangeLabels(canvas, outer, geometry, track, headerHeight);
        DrawDepthTrack(canvas, geometry, depthAxis, track);
        DrawWellTrack(canvas, track);
        DrawPendingLabels(canvas);
        DrawCurrentDepthMarker(canvas, track, geometry);

        DrawLegend(canvas, new RectF(outer.Left, outer.Bottom - legendHeight, outer.Width, legendHeight));
    }

    /// <summary>
    /// Draws the queued labels, highest priority first, so that a later label which would
    /// overlap one already placed is skipped.
    /// </summary>
    private void DrawPendingLabels(ICanvas canvas)
    {
        // Casing shoe labels have priority 1,000,000 and the bit label 900,000. Component labels
        // use their pixel height, so shoes claim space first, then the bit, then taller
        // components. A label that overlaps an earlier one is skipped inside DrawCenteredString.
        foreach (var pending in pendingLabels.OrderByDescending(l => l.Priority))
            DrawCenteredString(canvas, pending.Text, pending.WellRect, pending.AnchorX, pending.CenterY, pending.AlignRight, pending.FontSize);
        // Emptied here so the labels are not drawn a second time.
        pendingLabels.Clear();
    }

    /// <summary>
    /// Converts inches into the current display unit with invariant-culture formatting. The inch
    /// mark is appended only when the display unit is inches. Any other unit gets a space and the
    /// unit name.
    /// </summary>
    private static string FormatDiameter(decimal inches)
    {
        var units = DisplayUnits.Current;
        return units.FromBase((double)inches, StringTable.DiameterQuantity(), null).ToString(StringTable.DiameterFormat(), CultureInfo.InvariantCulture)
            + (units.Unit(StringTable.DiameterQuantity(), null) == StringTable.InchUnit()
                ? StringTable.InchMark()
                : StringTable.Space() + units.Unit(StringTable.DiameterQuantity(), null));
    }

    /// <summary>
    /// Label text shared by the track labels and the legend.
    /// </summary>
    private static string Describe(Segment segment)
    {
        // For a bit, a custom label is kept only if it does not already contain the bit keyword.
        // Otherwise a fixed prefix plus the diameter is used, so the keyword does not appear
        // twice.
        if (segment.Kind == StringTable.BitKind())
        {
            if (!string.IsNullOrWhiteSpace(segment.Label) && !segment.Label.Contains(StringTable.BitKeyword(), StringComparison.OrdinalIgnoreCase))
                return segment.Label.Trim() + StringTable.Space() + FormatDiameter(segment.OuterIn);
            return StringTable.BitLabelPrefix() + FormatDiameter(segment.OuterIn);
        }
        // For other kinds, a blank label falls back to the style's display name, which comes from
        // classifying that same blank label. The outer diameter and its suffix are always
        // appended.
        return (string.IsNullOrWhiteSpace(segment.Label) ? SegmentStyle.ForSegment(segment).DisplayName : segment.Label.Trim())
            + StringTable.Space() + FormatDiameter(segment.OuterIn) + StringTable.OuterDiameterSuffix();
    }

    private void DrawRangeLabels(ICanvas canvas, RectF outer, RectF geometry, RectF track, float headerHeight)
    {
        canvas.FontSize = 10;
        canvas.FontColor = GoldText;
        // The depth heading is right-aligned over the depth column so it sits above the tick
        // labels. The program header is centred over the well track.
        canvas.DrawString(DisplayUnits.Current.Text(StringTable.MeasuredDepthHeaderKey()), geometry.Left, outer.Top, geometry.Width, headerHeight, HorizontalAlignment.Right, VerticalAlignment.Center);
        canvas.FontColor = TextSecondary;
        canvas.DrawString(StringTable.ProgramHeader(), track.Left, outer.Top, track.Width, headerHeight, HorizontalAlignment.Center, VerticalAlignment.Center);
    }

    /// <summary>
    /// Tick y positions come from MdToY against this column's own rectangle. Because it shares top
    /// and height with the track, ticks line up with the grid lines in DrawWellTrack.
    /// </summary>
    private void DrawDepthTrack(ICanvas canvas, RectF rect, decimal[] ticks, RectF track)
    {
        canvas.FillColor = TrackBg;
        canvas.FillRectangle(rect);
        canvas.StrokeColor = TrackBorder;
        canvas.StrokeSize = 1;
        canvas.DrawRectangle(rect);
        var axisX = rect.Right - 2;
        canvas.DrawLine(axisX, rect.Top + 2, axisX, rect.Bottom - 2);
        canvas.FontSize = 9;
        canvas.FontColor = TextPrimary;
        foreach (var tick in ticks)
        {
            var y = MdToY(tick, rect);
            canvas.StrokeColor = Color.FromArgb(StringTable.DepthTickColor());
            canvas.StrokeSize = 1;
            canvas.DrawLine(axisX - 5, y, axisX, y);
            var text = FormatDepth(tick);
            // Each tick label is an 18 px band centred on the tick and right-aligned, leaving 11
            // px for the 5 px tick mark and a gap.
            canvas.DrawString(text, rect.Left + 2, y - 9, rect.Width - 11, 18, HorizontalAlignment.Right, VerticalAlignment.Center);
        }
    }

    private void DrawWellTrack(ICanvas canvas, RectF track)
    {
        FillVertical(canvas, track, WellTop, WellBottom);
        canvas.StrokeColor = WellOutline;
        canvas.StrokeSize = 1.25f;
        canvas.DrawRectangle(track);
        // With no segments, the track shows a message instead of grid lines and pipes.
        if (segments.Count == 0)
        {
            canvas.FontSize = 9;
            canvas.FontColor = TextMuted;
            canvas.DrawString(StringTable.EmptySchematicMessage(), track.Left + 4, track.Top, track.Width - 8, track.Height, HorizontalAlignment.Center, VerticalAlignment.Center);
            return;
        }

        canvas.StrokeColor = Color.FromArgb(StringTable.GridLineColor());
        canvas.StrokeSize = 1;
        foreach (var tick in depthAxis)
        {
            var y = MdToY(tick, track);
            canvas.DrawLine(track.Left + 2, y, track.Right - 2, y);
        }

        var casingIndex = 0;
        // First pass: the casings and open hole that form the hole walls. Drawing them first lets
        // the components and bit in the second pass appear inside them.
        foreach (var segment in segments.Where(s => s.Kind == StringTable.CasingKind() || s.Kind == StringTable.OpenHoleKind()))
        {
            // Zero-length and inverted segments are skipped. Only casings that pass this check
            // advance the palette index.
            if (segment.BottomFt <= segment.TopFt) continue;
            var top = MdToY(segment.TopFt, track);
            var bottom = MdToY(segment.BottomFt, track);
            // Each segment is at least 1 px tall, so very short intervals stay visible.
            var height = Math.Max(1f, bottom - top);
            if (segment.Kind == StringTable.CasingKind())
                DrawCasing(canvas, track, top, height, segment, casingIndex++);
            else if (segment.Kind == StringTable.OpenHoleKind())
                DrawOpenHole(canvas, track, top, height, segment);
        }

        // Second pass: components and the bit, painted over the hole from the first pass.
        foreach (var segment in segments.Where(s => s.Kind == StringTable.ComponentKind() || s.Kind == StringTable.BitKind()))
        {
            if (segment.BottomFt <= segment.TopFt) continue;
            var top = MdToY(segment.TopFt, track);
            var bottom = MdToY(segment.BottomFt, track);
            // A bit shorter than 12 px is extended upward to 12 px, keeping its bottom at the true
            // depth, so the triangle shape stays readable.
            if (segment.Kind == StringTable.BitKind() && bottom - top < 12) top = bottom - 12;
            var height = Math.Max(1f, bottom - top);
            if (segment.Kind == StringTable.ComponentKind())
                DrawComponent(canvas, track, top, height, segment);
            else if (segment.Kind == StringTable.BitKind())
                DrawBit(canvas, track, top, bottom, height, segment);
        }
    }

    private void DrawCasing(ICanvas canvas, RectF track, float top, float height, Segment segment, int index)
    {
        var paletteIndex = Math.Min(index, PipePalette.Length - 1);
        var outerRect = RectFor(track, segment.OuterIn, top, height);
        // The inner diameter is capped at the outer one, so the bore never spills past the pipe
        // body. The walls would then have zero width, and DrawPipeWall skips them.
        var innerIn = Math.Min(segment.InnerIn, segment.OuterIn);
        var boreRect = RectFor(track, innerIn, top, height);
        // Each wall is the strip between the outer edge and the bore edge on its side. It is drawn
        // as two rectangles so the bore between them keeps its own fill.
        var leftWall = new RectF(outerRect.Left, top, Math.Max(0f, boreRect.Left - outerRect.Left), height);
        var rightWall = new RectF(boreRect.Right, top, Math.Max(0f, outerRect.Right - boreRect.Right), height);
        canvas.FillColor = ColorResources.ResolveColor(StringTable.BoreFillColor(), Colors.LightGray);
        canvas.FillRectangle(boreRect);
        DrawPipeWall(canvas, leftWall, PipePalette[paletteIndex], PipeStrokePalette[paletteIndex]);
        DrawPipeWall(canvas, rightWall, PipePalette[paletteIndex], PipeStrokePalette[paletteIndex]);

        var label = FormatDepth(segment.BottomFt);
        var depthUnit = DisplayUnits.Current.Unit(StringTable.DepthQuantity(), null);
        // A labelled casing shows "label, separator, shoe depth, unit". An unlabelled one shows
        // the shoe prefix instead of the label.
        if (!string.IsNullOrWhiteSpace(segment.Label))
            label = segment.Label + StringTable.ShoeDepthSeparator() + label + StringTable.Space() + depthUnit;
        else
            label = StringTable.ShoeLabelPrefix() + label + StringTable.Space() + depthUnit;

        var shoeY = top + height;
        canvas.StrokeColor = Color.FromArgb(StringTable.ShoeLineColor());
        canvas.StrokeSize = 1.5f;
        canvas.DrawLine(outerRect.Left, shoeY, outerRect.Right, shoeY);
        // The shoe label is right-aligned 3 px inside the track edge and 8 px above the shoe line.
        // Its fixed priority of 1,000,000 puts it ahead of every component and the bit in
        // DrawPendingLabels.
        pendingLabels.Add(new SchematicLabel(label, track, track.Right - 3, shoeY - 8, true, 9f, 1_000_000f));
    }

    /// <summary>
    /// Draws one label box clipped to the well rectangle, unless it would overlap a label already
    /// placed in this pass.
    /// </summary>
    private void DrawCenteredString(ICanvas canvas, string text, RectF wellRect, float anchorX, float centerY, bool alignRight, float fontSize = 9f)
    {
        if (string.IsNullOrWhiteSpace(text)) return;
        var available = wellRect.Width - 6;
        // 16 px or less of usable width leaves no room for even one character plus padding.
        if (available <= 16) return;

        SizeF Measure(string value) => canvas.GetStringSize(value, null, fontSize, HorizontalAlignment.Left, VerticalAlignment.Center);

        var shown = text;
        // Trailing characters are removed until the text plus 8 px of padding fits, always keeping
        // at least one character.
        while (shown.Length > 1 && Measure(shown).Width + 8 > available)
            shown = shown.Substring(0, shown.Length - 1);
        // If anything was cut, one more character gives way to the ellipsis. A single surviving
        // character is shown without one.
        if (shown.Length < text.Length && shown.Length > 1)
            shown = shown.Substring(0, shown.Length - 1) + StringTable.Ellipsis();

        var width = Measure(shown).Width + 8;
        // With right alignment the box ends at anchorX, which places a label to the left of its
        // body. Otherwise the box starts at anchorX.
        var x = alignRight ? anchorX - width : anchorX;
        x = Math.Clamp(x, wellRect.Left + 2, wellRect.Right - width - 2);
        // The 15 px box is centred on centerY and held 1 px inside the top and bottom of the well
        // rectangle.
        var y = Math.Clamp(centerY - 7.5f, wellRect.Top + 1, wellRect.Bottom - 15 - 1);
        var box = new RectF(x, y, width, 15);
        var padded = box;
        // The test box is grown 1 px above and below, so labels closer than that count as
        // overlapping. The unpadded box is what gets recorded.
        padded.Inflate(0, 1);
        if (placedLabelAreas.Any(area => area.IntersectsWith(padded))) return;
        placedLabelAreas.Add(box);

        canvas.FillColor = Color.FromArgb(StringTable.LabelBackgroundColor());
        canvas.FillRoundedRectangle(box, 3);
        canvas.FontSize = fontSize;
        canvas.FontColor = Colors.White;
        canvas.DrawString(shown, box.X, box.Y, box.Width, box.Height, HorizontalAlignment.Center, VerticalAlignment.Center);
    }

    private void DrawPipeWall(ICanvas canvas, RectF rect, Color fill, Color stroke)
    {
        // Walls collapse to zero width when the bore is as wide as the pipe.
        if (rect.Width <= 0) return;
        // The gradient runs left to right from the palette fill to its paired stroke colour,
        // shading the wall across its thickness.
        FillHorizontal(canvas, rect, fill, stroke);
        canvas.StrokeColor = Color.FromArgb(StringTable.PipeWallStrokeColor());
        canvas.StrokeSize = 1;
        canvas.DrawRectangle(rect);
    }

    private void DrawOpenHole(ICanvas canvas, RectF track, float top, float height, Segment segment)
    {
        var bore = RectFor(track, segment.InnerIn, top, height);
        FillVertical(canvas, bore, Color.FromArgb(StringTable.OpenHoleTopColor()), Color.FromArgb(StringTable.OpenHoleBottomColor()));
        // Same hue as the well outline at 55% opacity, marking the hole edges more lightly than
        // casing.
        canvas.StrokeColor = Color.FromRgba(WellOutline.Red, WellOutline.Green, WellOutline.Blue, 0.55f);
        canvas.StrokeSize = 1;
        canvas.StrokeDashPattern = new[] { 4f, 3f };
        canvas.DrawLine(bore.Left + 1, top, bore.Left + 1, top + height);
        canvas.DrawLine(bore.Right - 1, top, bore.Right - 1, top + height);
        // Canvas state carries over between calls, so the dash pattern is cleared to keep later
        // strokes solid.
        canvas.StrokeDashPattern = null;
    }

    private void DrawComponent(ICanvas canvas, RectF track, float top, float height, Segment segment)
    {
        var style = SegmentStyle.ForSegment(segment);
        // The component's midpoint depth picks the hole behind it. The first casing or open-hole
        // segment in list order that spans the midpoint (both ends inclusive) supplies the inner
        // diameter. If none does, maxOuterIn is used.
        var midpointFt = (segment.TopFt + segment.BottomFt) / 2m;
        var holeIn = segments
            .Where(s => (s.Kind == StringTable.CasingKind() || s.Kind == StringTable.OpenHoleKind()) && s.TopFt <= midpointFt && s.BottomFt >= midpointFt)
            .Select(s => s.InnerIn)
            .DefaultIfEmpty(maxOuterIn)
            .First();
        // The hole background goes down first, so the component body is drawn inside a visible
        // bore.
        var hole = RectFor(track, holeIn, top, height);
        canvas.FillColor = Color.FromArgb(StringTable.ComponentBoreColor());
        canvas.FillRectangle(hole);

        var body = RectFor(track, segment.OuterIn, top, height);
        var left = body.Left;
        var width = body.Width;
        canvas.StrokeColor = ComponentTopLine;
        canvas.StrokeSize = 1.2f;
        canvas.DrawLine(body.Left, top, body.Right, top);
        FillHorizontal(canvas, body, style.Light, style.Dark);

        // The component's own bore is capped at its outer diameter, like the casing bore.
        var bore = RectFor(track, Math.Min(segment.InnerIn, segment.OuterIn), top, height);
        canvas.FillColor = ColorResources.ResolveColor(StringTable.BoreFillColor(), Colors.LightGray);
        canvas.FillRectangle(bore);

        // Accent stripe down the left edge, 12% of the body width and never less than 2 px.
        var stripe = Math.Max(2f, width * 0.12f);
        canvas.FillColor = style.Accent;
        canvas.FillRectangle(left + 1, top + 1, stripe, height - 2);
        canvas.StrokeColor = Color.FromArgb(StringTable.ComponentHighlightColor());
        canvas.StrokeSize = 1;
        // Highlight line on the left and shade line on the right, giving the body a rounded look.
        canvas.DrawLine(left + 1, top, left + 1, top + height);
        canvas.StrokeColor = Color.FromArgb(StringTable.ComponentShadeColor());
        canvas.DrawLine(left + width - 1, top, left + width - 1, top + height);
        // Component labels use the default priority, the body's pixel height, so taller components
        // win label space.
        QueueSideLabel(canvas, track, body, Describe(segment), top, height);
    }

    private void DrawBit(ICanvas canvas, RectF track, float top, float bottom, float height, Segment segment)
    {
        var style = SegmentStyle.Generic();
        var body = RectFor(track, segment.OuterIn, top, height);
        var width = body.Width;
        var left = body.Left;

        // Downward triangle: the full body width at the top, narrowing to a point at the bottom
        // centre.
        var outline = new PathF();
        outline.MoveTo(left, top);
        outline.LineTo(left + width, top);
        outline.LineTo(left + width / 2, bottom);
        outline.Close();
        // The vertical gradient is scaled to the bit's bounding box, so it runs from top to tip
        // whatever the triangle's size.
        canvas.SetFillPaint(new LinearGradientPaint { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1), GradientStops = new[] { new PaintGradientStop(0f, style.Light), new PaintGradientStop(1f, style.Dark) } }, new RectF(left, top, width, height));
        canvas.FillPath(outline);

        // The accent tip is 35% of the height, but never more than 8 px. For a 12 px bit that is
        // 4.2 px, and for 40 px it is 8 px.
        var tipHeight = Math.Min(height * 0.35f, 8f);
        var tip = new PathF();
        tip.MoveTo(left + width * 0.22f, bottom - tipHeight);
        tip.LineTo(left + width * 0.78f, bottom - tipHeight);
        tip.LineTo(left + width / 2, bottom);
        tip.Close();
        canvas.FillColor = style.Accent;
        canvas.FillPath(tip);

        canvas.StrokeColor = Color.FromArgb(StringTable.BitOutlineColor());
        canvas.StrokeSize = 1;
        // The outline goes on last so the accent tip does not cover it.
        canvas.DrawPath(outline);
        // Priority 900,000 ranks the bit label below shoe labels but above any component, whose
        // priority is its height in pixels.
        QueueSideLabel(canvas, track, body, Describe(segment), top, height, 900_000f);
    }

    private void QueueSideLabel(ICanvas canvas, RectF track, RectF body, string text, float top, float height, float? priority = null)
    {
        if (string.IsNullOrWhiteSpace(text)) return;
        // Together with the next line, this puts centerY at the middle of the body for every
        // height.
        var centerY = top + Math.Max(height, 15f) / 2;
        if (height < 15) centerY = top + height / 2;
        var rightSpace = track.Right - body.Right;
        var leftSpace = body.Left - track.Left;
        // The label goes on the side of the body with more room. When the left side is wider, it
        // is right-aligned, ending 4 px left of the body.
        var alignRight = rightSpace < leftSpace;
        pendingLabels.Add(new SchematicLabel(text, track, alignRight ? body.Left - 4 : body.Right + 4, centerY, alignRight, 8.5f, priority ?? height));
    }

    private void DrawCurrentDepthMarker(ICanvas canvas, RectF track, RectF geometry)
    {
        // The marker is drawn only for a depth inside (0, maxMd]. A current depth of zero or past
        // total depth shows no marker.
        if (currentMd <= 0m || currentMd > maxMd) return;
        var y = MdToY(currentMd, track);
        canvas.StrokeColor = CurrentDepthMarker;
        canvas.StrokeSize = 2;
        // The line starts at the depth column's axis and crosses the gutter and the full track.
        canvas.DrawLine(geometry.Right - 2, y, track.Right, y);

        var text = StringTable.Space() + FormatDepth(currentMd) + StringTable.Space()
            + DisplayUnits.Current.Unit(StringTable.DepthQuantity(), null) + StringTable.Space();
        canvas.FontSize = 9;
        canvas.FontColor = Colors.White;
        var width = 56f;
        // A 56 px box right-aligned 4 px inside the track and vertically centred on the marker
        // line.
        var box = new RectF(track.Right - width - 4, y - 8, width, 16);
        canvas.FillColor = CurrentDepthMarker;
        canvas.FillRectangle(box);
        canvas.DrawString(text, box.X, box.Y, box.Width, box.Height, HorizontalAlignment.Center, VerticalAlignment.Center);
    }

    private void DrawLegend(ICanvas canvas, RectF rect)
    {
        var columns = LegendColumns;
        var swatch = 10f;
        // Columns are at least 80 px wide, so in a rect narrower than 160 px the second column
        // extends past the right edge.
        var columnWidth = Math.Max(rect.Width / columns, 80f);
        var rowHeight = 18f;
        canvas.FontSize = 8;
        canvas.FontColor = TextMuted;
        for (var i = 0; i < legendEntries.Count; i++)
        {
            var (fill, label) = legendEntries[i];
            // Entries fill rows left to right. Index 0 goes to column 0, row 0; index 1 to column
            // 1, row 0; index 2 to column 0, row 1.
            var column = i % columns;
            var row = i / columns;
            var x = rect.Left + column * columnWidth;
            var centerY = rect.Top + row * rowHeight + rowHeight / 2;
            canvas.FillColor = fill;
            canvas.FillRectangle(x, centerY - swatch / 2, swatch, swatch);
            canvas.StrokeColor = TrackBorder;
            canvas.StrokeSize = 1;
            canvas.DrawRectangle(x, centerY - swatch / 2, swatch, swatch);
            // The text cell begins 3 px after the swatch and gets the full row height, so it is
            // vertically centred with the swatch.
            canvas.DrawString(label, x + swatch + 3, rect.Top + row * rowHeight, columnWidth - swatch - 6, rowHeight, HorizontalAlignment.Left, VerticalAlignment.Center);
        }
    }

    private static void FillHorizontal(ICanvas canvas, RectF rect, Color start, Color end)
    {
        // Gradient points are relative to the rectangle passed to SetFillPaint: from its left
        // middle to its right middle.
        var paint = new LinearGradientPaint
        {
            StartPoint = new Point(0, 0.5),
            EndPoint = new Point(1, 0.5),
            GradientStops = new[] { new PaintGradientStop(0f, start), new PaintGradientStop(1f, end) }
        };
        canvas.SetFillPaint(paint, rect);
        canvas.FillRectangle(rect);
    }

    private static void FillVertical(ICanvas canvas, RectF rect, Color start, Color end)
    {
        // Same as FillHorizontal, except the gradient runs from the top middle to the bottom
        // middle.
        var paint = new LinearGradientPaint
        {
            StartPoint = new Point(0.5, 0),
            EndPoint = new Point(0.5, 1),
            GradientStops = new[] { new PaintGradientStop(0f, start), new PaintGradientStop(1f, end) }
        };
        canvas.SetFillPaint(paint, rect);
        canvas.FillRectangle(rect);
    }

    /// <summary>
    /// Builds legend rows in segment order. Any segment whose kind matches none of the four
    /// branches gets no entry.
    /// </summary>
    private List<(Color TrackFill, string Label)> LegendEntries()
    {
        var items = new List<(Color TrackFill, string Label)>();
        var casingIndex = 0;
        foreach (var segment in segments)
        {
            if (segment.Kind == StringTable.CasingKind())
            {
                // Every casing in the list advances this index, including zero-length ones.
                var fill = PipePalette[Math.Min(casingIndex++, PipePalette.Length - 1)];
                string label;
                // A labelled casing shows the label and its inner diameter. An unlabelled one
                // shows the casing prefix with the outer and inner diameters.
                if (!string.IsNullOrWhiteSpace(segment.Label))
                    label = segment.Label.Trim() + StringTable.LegendSeparator() + FormatDiameter(segment.InnerIn) + StringTable.LegendInchSuffix();
                else
                    label = StringTable.CasingLegendPrefix() + FormatDiameter(segment.OuterIn) + StringTable.LegendDiameterSeparator() + FormatDiameter(segment.InnerIn) + StringTable.LegendInchSuffix();
                Add(fill, label);
            }
            else if (segment.Kind == StringTable.OpenHoleKind())
            {
                Add(OpenHole, StringTable.OpenHoleLegendPrefix() + FormatDiameter(segment.InnerIn));
            }
            else if (segment.Kind == StringTable.ComponentKind())
            {
                var accent = SegmentStyle.ForSegment(segment).Accent;
                // A component entry adds the interval length (bottom − top) in display depth units
                // to the shared description.
                Add(accent, Describe(segment) + StringTable.LegendSeparator() + FormatDepth(segment.BottomFt - segment.TopFt)
                    + StringTable.Space() + DisplayUnits.Current.Unit(StringTable.DepthQuantity(), null));
            }
            else if (segment.Kind == StringTable.BitKind())
            {
                Add(SegmentStyle.Generic().Accent, Describe(segment));
            }
        }
        return items;

        // Entries are unique by label text. A later segment with identical text is dropped, even
        // if its colour differs.
        void Add(Color fill, string label)
        {
            if (items.Any(item => item.Label == label)) return;
            items.Add((fill, label));
        }
    }

    /// <summary>
    /// Width of the depth column: at least 36 px, or the widest tick label plus 16 px of padding.
    /// It is capped at 72 px and at 35% of the available width. For example, an available width of
    /// 300 gives a cap of min(72, 105) = 72.
    /// </summary>
    private static float DepthWidth(ICanvas canvas, decimal[] ticks, float available)
    {
        // Sets the canvas font size too, so the measurement matches what DrawDepthTrack later
        // draws at size 9.
        canvas.FontSize = 9;
        var width = 36f;
        foreach (var tick in ticks)
        {
            var text = FormatDepth(tick);
            var size = canvas.GetStringSize(text, null, 9f, HorizontalAlignment.Left, VerticalAlignment.Center);
            width = Math.Max(width, size.Width + 16);
        }
        return Math.Min(width, Math.Min(72f, available * 0.35f));
    }

    private static string FormatDepth(decimal depthFt)
    {
        // Converts base feet into the display depth unit. There is no culture argument, so the
        // number uses the current culture, unlike FormatDiameter's invariant formatting.
        return DisplayUnits.Current.FromBase((double)depthFt, StringTable.DepthQuantity(), null).ToString(StringTable.DepthFormat());
    }

    /// <summary>
    /// One queued label. WellRect bounds the box, and AnchorX is its left edge, or its right edge
    /// when AlignRight is set. Higher Priority is drawn first.
    /// </summary>
    private sealed record SchematicLabel(string Text, RectF WellRect, float AnchorX, float CenterY, bool AlignRight, float FontSize, float Priority);

    /// <summary>
    /// Colours and display name for a segment class. A new instance is built on each call, so
    /// callers should not expect shared references.
    /// </summary>
    private sealed class SegmentStyle
    {
        public required Color Light { get; init; }
        public required Color Dark { get; init; }
        public required Color Accent { get; init; }
        public required string DisplayName { get; init; }

        /// <summary>
        /// Picks a style only from the segment's label. A blank or unmatched label falls back to
        /// Unknown().
        /// </summary>
        public static SegmentStyle ForSegment(Segment segment)
        {
            return Classify(segment.Label) switch
            {
                SegmentKind.Conductor => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6799(),
                    Light = Color.FromArgb(StringTable.LookupString6800()),
                    Dark = Color.FromArgb(StringTable.LookupString6801()),
                    Accent = Color.FromArgb(StringTable.LookupString6802())
                },
                SegmentKind.Surface => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6803(),
                    Light = Color.FromArgb(StringTable.LookupString6804()),
                    Dark = Color.FromArgb(StringTable.LookupString6805()),
                    Accent = Color.FromArgb(StringTable.LookupString6806())
                },
                SegmentKind.Intermediate => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6807(),
                    Light = Color.FromArgb(StringTable.LookupString6808()),
                    Dark = Color.FromArgb(StringTable.LookupString6809()),
                    Accent = Color.FromArgb(StringTable.LookupString6810())
                },
                SegmentKind.Production => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6811(),
                    Light = Color.FromArgb(StringTable.LookupString6812()),
                    Dark = Color.FromArgb(StringTable.LookupString6813()),
                    Accent = Color.FromArgb(StringTable.LookupString6814())
                },
                SegmentKind.Liner => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6815(),
                    Light = Color.FromArgb(StringTable.LookupString6816()),
                    Dark = Color.FromArgb(StringTable.LookupString6817()),
                    Accent = Color.FromArgb(StringTable.LookupString6818())
                },
                SegmentKind.Tubing => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6819(),
                    Light = Color.FromArgb(StringTable.LookupString6820()),
                    Dark = Color.FromArgb(StringTable.LookupString6821()),
                    Accent = Color.FromArgb(StringTable.LookupString6822())
                },
                SegmentKind.Packer => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6823(),
                    Light = Color.FromArgb(StringTable.LookupString6824()),
                    Dark = Color.FromArgb(StringTable.LookupString6825()),
                    Accent = Color.FromArgb(StringTable.LookupString6826())
                },
                SegmentKind.Perforation => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6827(),
                    Light = Color.FromArgb(StringTable.LookupString6828()),
                    Dark = Color.FromArgb(StringTable.LookupString6829()),
                    Accent = Color.FromArgb(StringTable.LookupString6830())
                },
                SegmentKind.Plug => new SegmentStyle
                {
                    DisplayName = StringTable.LookupString6831(),
                    Light = Color.FromArgb(StringTable.LookupString6832()),
                    Dark = Color.FromArgb(StringTable.LookupString6833()),
                    Accent = Color.FromArgb(StringTable.LookupString6834())
                },
                _ => Unknown()
            };
        }

        /// <summary>
        /// Style for labels that Classify cannot place. Its display name is what Describe shows for
        /// unlabelled non-bit segments.
        /// </summary>
        public static SegmentStyle Unknown()
        {
            return new SegmentStyle
            {
                DisplayName = StringTable.LookupString6835(),
                Light = Color.FromArgb(StringTable.LookupString6836()),
                Dark = Color.FromArgb(StringTable.LookupString6837()),
                Accent = Color.FromArgb(StringTable.LookupString6838())
            };
        }

        /// <summary>
        /// Style used for every bit, whatever its label, both in DrawBit and in the bit legend
        /// entry.
        /// </summary>
        public static SegmentStyle Generic()
        {
            return new SegmentStyle
            {
                DisplayName = StringTable.LookupString6839(),
                Light = Color.FromArgb(StringTable.LookupString6840()),
                Dark = Color.FromArgb(StringTable.LookupString6841()),
                Accent = Color.FromArgb(StringTable.LookupString6842())
            };
        }

        /// <summary>
        /// First match wins, so the order of the checks settles labels that contain keys from
        /// several kinds. The label is upper-cased with the invariant culture, and Contains,
        /// StartsWith and EndsWith with string arguments compare ordinally, so only upper-case
        /// table strings can match.
        /// </summary>
        private static SegmentKind Classify(string label)
        {
            if (string.IsNullOrWhiteSpace(label)) return SegmentKind.Unknown;
            var upper = label.ToUpperInvariant();
            // The Conductor display name is also one of the Conductor keys, so a label containing
            // that name classifies back to Conductor.
            if (upper.Contains(StringTable.LookupString6799()) || upper.Contains(StringTable.LookupString6843()) || upper.Contains(StringTable.LookupString6844()))
                return SegmentKind.Conductor;
            if (upper.Contains(StringTable.LookupString6845()) || upper.Contains(StringTable.LookupString6846()) || upper.Contains(StringTable.LookupString6847()))
                return SegmentKind.Intermediate;
            if (upper.Contains(StringTable.LookupString6848()))
                return SegmentKind.Production;
            if (upper.Contains(StringTable.LookupString6849()) || upper.Contains(StringTable.LookupString6850()) || upper.Contains(StringTable.LookupString6851()))
                return SegmentKind.Liner;
            if (upper.Contains(StringTable.LookupString6852()) || upper.Contains(StringTable.LookupString6853()) || upper.Contains(StringTable.LookupString6854()) || upper.Contains(StringTable.LookupString6855()))
                return SegmentKind.Tubing;
            if (upper.Contains(StringTable.LookupString6856()) || upper.Contains(StringTable.LookupString6857()))
                return SegmentKind.Packer;
            // As with Conductor, the Perforation display name is also one of the Perforation keys.
            if (upper.Contains(StringTable.LookupString6827()) || upper.Contains(StringTable.LookupString6858()))
                return SegmentKind.Perforation;
            if (upper.Contains(StringTable.LookupString6859()) || upper.Contains(StringTable.LookupString6860()))
                return SegmentKind.Plug;
            // Surface is tested almost last, so a label that also holds a key from an earlier kind
            // is not classed as Surface. This test also matches on the start or end of the label,
            // not only on what it contains.
            if (upper.Contains(StringTable.LookupString6861()) || upper.Contains(StringTable.LookupString6862()) || upper.StartsWith(StringTable.LookupString6863())
                || upper.Contains(StringTable.LookupString6864()) || upper.EndsWith(StringTable.LookupString6865()))
                return SegmentKind.Surface;
            if (upper.Contains(StringTable.LookupString6866()) || upper.Contains(StringTable.LookupString6867()) || upper.Contains(StringTable.LookupString6868()))
                return SegmentKind.Surface;
            return SegmentKind.Unknown;
        }

        private enum SegmentKind
        {
            /// <summary>
            /// Unknown is 0, so the default value of the enum falls through to the Unknown() style
            /// in ForSegment.
            /// </summary>
            Unknown = 0,
            Conductor = 1,
            Surface = 2,
            Intermediate = 3,
            Production = 4,
            Liner = 5,
            Tubing = 6,
            Packer = 7,
            Perforation = 8,
            Plug = 9,
        }
    }
}
