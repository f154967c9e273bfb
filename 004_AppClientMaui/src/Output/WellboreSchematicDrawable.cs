/*
 * Draws a wellbore schematic onto a MAUI canvas. LoadSchematic copies the segment list and
 * derives, once, the depth range, the widest diameter, the tick depths and the legend entries.
 * Each Draw lays out a header row, a depth track, the well column and a legend footer. It maps
 * depth to Y linearly against _maxMd and diameter to width against _maxDiameter. Casing and
 * open-hole sections are painted before pipe and bit so the string sits on top. Labels are queued
 * as pending tags during painting, then flushed by priority and placed greedily so that none
 * overlap.
 */
using Microsoft.Maui.Graphics;
using VeldaNex.Core.Engineering;
using static VeldaNex.Core.Services.WellboreSimulator;
using System.Globalization;

namespace App.Client.Maui.Output;

/// <summary>
/// Wellbore schematic on a labeled MD (depth) scale.
///
/// Conventions:
///   * MD (ft) increases DOWNWARD along the vertical scale track.
///   * Bottom of the geometry represents maxMd; top represents surface.
///   * Casing shoes and the current bit MD are drawn as horizontal reference
///     lines that intersect the wellbore.
/// </summary>
public sealed class WellboreSchematicDrawable : IDrawable
{
    // Formation cross-section (light sandstone).
    static readonly Color FormationLight = Color.FromArgb("#E4DCC8");
    /// <summary>
    /// Top and bottom stops of the vertical gradient that fills the whole well column;
    /// FormationEdge outlines it and, at 55% alpha, dashes the open-hole edges.
    /// </summary>
    static readonly Color FormationDark = Color.FromArgb("#C4BA9C");
    static readonly Color FormationEdge = Color.FromArgb("#A09480");

    // Mud in open hole annulus (slate blue).
    static readonly Color MudAnnulus = Color.FromArgb("#306C9E");

    // Depth / land marker.
    static readonly Color DepthMarker = Color.FromArgb("#CC3030");

    // Pipe joint line (lighter than the fill gradient).
    static readonly Color JointLine = Color.FromArgb("#B4BECD");

    // Casing wall colors by casing order (first string → later strings).
    static readonly Color[] CasingLight = { Color.FromArgb("#A8B6C6"), Color.FromArgb("#94A2B4"), Color.FromArgb("#808E9E") };
    /// <summary>
    /// Paired by index with CasingLight. A fourth or later casing reuses the last entry because
    /// both readers clamp the index with Math.Min.
    /// </summary>
    static readonly Color[] CasingDark = { Color.FromArgb("#6C7A8E"), Color.FromArgb("#5C6A7E"), Color.FromArgb("#4E5A6E") };

    // Theme-aware track / chrome colours, resolved per draw (follows light/dark, customized).
    static Color TrackBg => ThemeColors.Get("MudBgInset", Colors.WhiteSmoke);
    /// <summary>
    /// These are properties, so ThemeColors.Get runs on every access instead of once; the second
    /// argument is what is passed as the default.
    /// </summary>
    static Color TrackBorder => ThemeColors.Get("MudBorder", Colors.Gray);
    static Color GoldText => ThemeColors.Get("MudGoldText", Colors.Goldenrod);
    static Color TextPrimary => ThemeColors.Get("MudTextPrimary", Colors.Black);
    static Color TextMuted => ThemeColors.Get("MudTextMuted", Colors.Gray);
    static Color TextSecondary => ThemeColors.Get("MudTextSecondary", Colors.Gray);

    /// <summary>
    /// Segment order matters: casing colour indices, the label queue order and the legend order all
    /// follow it.
    /// </summary>
    List<Segment> _segments = new();
    /// <summary>
    /// Depth drawn at the bottom of the well column and the divisor in Y; LoadSchematic keeps it
    /// positive.
    /// </summary>
    decimal _maxMd = 1000m;
    /// <summary>
    /// Largest positive OD or ID among the segments; CenteredDiameterRect scales every width
    /// against it.
    /// </summary>
    decimal _maxDiameter = 8.5m;
    /// <summary>
    /// Bit depth for the red marker; the zero default makes DrawCurrentMd skip the marker until
    /// LoadSchematic runs.
    /// </summary>
    decimal _currentMd;
    /// <summary>
    /// Shared by the depth-track labels, the gridlines and MeasureScaleWidth, so all three line up.
    /// </summary>
    decimal[] _ticks = { 0m, 1000m };

    /// <summary>
    /// Legend entries, unique by label; DrawCore also sizes the footer from their count.
    /// </summary>
    List<(Color Color, string Label)> _legendItems = new();

    // Segment annotations (component names) depart toward the wellbore's EMPTY side
    // and accumulate here; DrawTag later places them greedily. Abutting pipe colums must
    // never interleave their labels, and a tag that cannot find a free spot is dropped
    // rather than drawn on top of a neighbor.
    readonly List<RectF> _placedTags = new();
    /// <summary>
    /// Filled while sections are painted and emptied by FlushTags; DrawCore clears both lists at
    /// the start of each frame.
    /// </summary>
    readonly List<PendingTag> _pendingTags = new();
    /// <summary>
    /// Used only for the footer height. DrawLegend has its own cols constant, so the two must stay
    /// equal or rows will be clipped or padded.
    /// </summary>
    const int LegendCols = 2;

    /// <summary>
    /// Replaces the geometry and recomputes every derived field. Ticks and legend are built here,
    /// not per frame, so new segments need a new call here.
    /// </summary>
    public void LoadSchematic(
        IReadOnlyList<Segment> segments,
        decimal? maxMd,
        decimal? currentMd)
    {
        _segments = segments.ToList();
        // An explicit positive maxMd wins. Otherwise the deepest segment bottom is used (bottoms
        // 500 and 3200 give 3200), and an empty list gives 1000.
        _maxMd = maxMd is > 0 ? maxMd.Value : segments.Count > 0 ? segments.Max(s => s.BottomFt) : 1000m;
        // Covers segment lists whose bottoms are all zero or negative, which would make Y divide
        // by a non-positive depth.
        if (_maxMd <= 0) _maxMd = 1000m;
        // A null bit depth puts the marker at the bottom of the well; a value deeper than _maxMd
        // hides it in DrawCurrentMd.
        _currentMd = currentMd ?? _maxMd;
        // Zero diameters are skipped. For example, pipe 5 OD / 4.276 ID inside casing 9.625 OD
        // gives 9.625; if no positive diameter exists, 8.5 is used.
        _maxDiameter = segments
            .SelectMany(s => new[] { s.OuterIn, s.InnerIn })
            .Where(d => d > 0)
            .DefaultIfEmpty(8.5m)
            .Max();
        _ticks = BuildTicks(_maxMd);
        _legendItems = BuildLegendItems();
    }

    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        // Cheap early exit before the try block; DrawCore applies a stricter 40×60 gate of its
        // own.
        if (dirtyRect.Width < 24 || dirtyRect.Height < 24 || float.IsNaN(dirtyRect.Width) || float.IsNaN(dirtyRect.Height))
            return;

        // Drawing runs on the UI thread with live custom-paint state; a round-trip that
        // swaps geometry concurrently (or a Skia hiccup on huge stacks) must cost one
        // frame, never the app.
        try
        {
            DrawCore(canvas, dirtyRect);
        }
        catch (Exception ex)
        {
            // The exception is swallowed and only its message is logged under "Chart", so the view
            // stays up and redraws on the next invalidate.
            global::App.Infrastructure.Diagnostics.AppDiagnostics.Warn(
                "Chart", $"{GetType().Name} skipped a frame: {ex.Message}");
        }
    }

    void DrawCore(ICanvas canvas, RectF dirtyRect)
    {
        if (dirtyRect.Width < 40 || dirtyRect.Height < 60) return;

        canvas.Antialias = true;

        var bounds = dirtyRect;
        // Leaves a 4-pixel margin on every side of the dirty rectangle.
        bounds.Inflate(-4, -4);

        // Ceiling division: 3 items give (3+1)/2 = 2 rows. No items still reserve one row, so the
        // footer never collapses.
        var legendRows = Math.Max(1, (_legendItems.Count + LegendCols - 1) / LegendCols);
        // 18 px per legend row plus 6 px padding; two rows give 42 px.
        var footerH = 18 * legendRows + 6;
        var headerH = 18f;

        var scaleW = MeasureScaleWidth(canvas, _ticks, bounds.Width);
        var gap = 6f;
        var trackRect = new RectF(
            bounds.Left,
            bounds.Top + headerH,
            scaleW,
            bounds.Height - headerH - footerH);

        // The well column never drops below 72 px wide, even if that pushes it past the right edge
        // of bounds.
        var wellRect = new RectF(
            trackRect.Right + gap,
            trackRect.Top,
            Math.Max(72, bounds.Right - trackRect.Right - gap),
            trackRect.Height);

        _placedTags.Clear();
        _pendingTags.Clear();

        // Order matters. Sections queue their tags during DrawWellbore, FlushTags places them,
        // then the depth marker is drawn over any labels, and the legend comes last.
        DrawHeader(canvas, bounds, trackRect, wellRect, headerH);
        DrawDepthTrack(canvas, trackRect, _ticks, wellRect);
        DrawWellbore(canvas, wellRect);
        FlushTags(canvas);
        DrawCurrentMd(canvas, wellRect, trackRect);
        DrawLegend(canvas, new RectF(bounds.Left, bounds.Bottom - footerH, bounds.Width, footerH));
    }

    /// <summary>
    /// OrderByDescending is stable, so equal priorities keep queue order. Casing shoes use
    /// 1,000,000, the bit 900,000 and pipe columns their pixel height, so a 40 px column beats a 12
    /// px one.
    /// </summary>
    void FlushTags(ICanvas canvas)
    {
        // Highest priority first: casing shoes and the bit win over ordinary columns,
        // then taller columns win over shorter ones.
        foreach (var tag in _pendingTags.OrderByDescending(p => p.Priority))
            DrawTag(canvas, tag.Text, tag.WellRect, tag.AnchorX, tag.CenterY,
                tag.AlignRight, tag.FontSize);
        _pendingTags.Clear();
    }

    /// <summary>
    /// Converts an inch value through the "Pipe diameter" display unit with up to three decimals
    /// and invariant culture. An "in" unit gets a trailing double quote (5 becomes 5"); any other
    /// unit gets a space and the unit name.
    /// </summary>
    static string Od(decimal od)
    {
        var d = DisplayUnits.Current;
        return d.FromBase((double)od, "Pipe diameter").ToString("0.###", CultureInfo.InvariantCulture) +
               (d.Unit("Pipe diameter") == "in" ? "\"" : " " + d.Unit("Pipe diameter"));
    }

    /// <summary>
    /// A bit with a blank label, or a label containing "PIPE", becomes "Bit" plus size. Other
    /// segments use their trimmed label, or the BhaStyle display name when blank, followed by the
    /// size and "OD". A blank-labelled 5-inch pipe gives Drill pipe 5" OD.
    /// </summary>
    static string ComponentName(Segment seg)
    {
        if (seg.Kind == "bit")
            return string.IsNullOrWhiteSpace(seg.Label) || seg.Label.Contains("PIPE", StringComparison.OrdinalIgnoreCase)
                ? $"Bit {Od(seg.OuterIn)}"
                : $"{seg.Label.Trim()} {Od(seg.OuterIn)}";

        var name = string.IsNullOrWhiteSpace(seg.Label) ? BhaStyle.For(seg).DisplayName : seg.Label.Trim();
        return $"{name} {Od(seg.OuterIn)} OD";
    }

    /// <summary>
    /// The converted depth caption is right-aligned over the depth track and "Wellbore" is centred
    /// over the well column, both in the header band above them.
    /// </summary>
    void DrawHeader(ICanvas canvas, RectF bounds, RectF trackRect, RectF wellRect, float headerH)
    {
        canvas.FontSize = 10;
        canvas.FontColor = GoldText;
        canvas.DrawString(
            DisplayUnits.Current.Text("MD (ft)"),
            trackRect.Left, bounds.Top, trackRect.Width, headerH,
            HorizontalAlignment.Right, VerticalAlignment.Center);

        canvas.FontColor = TextSecondary;
        canvas.DrawString(
            "Wellbore",
            wellRect.Left, bounds.Top, wellRect.Width, headerH,
            HorizontalAlignment.Center, VerticalAlignment.Center);
    }

    void DrawDepthTrack(ICanvas canvas, RectF trackRect, decimal[] ticks, RectF wellRect)
    {
        canvas.FillColor = TrackBg;
        canvas.FillRectangle(trackRect);

        canvas.StrokeColor = TrackBorder;
        canvas.StrokeSize = 1f;
        canvas.DrawRectangle(trackRect);

        // The divider sits 2 px inside the track's right edge; each tick is a 5 px stub ending on
        // it.
        var dividerX = trackRect.Right - 2;
        canvas.DrawLine(dividerX, trackRect.Top + 2, dividerX, trackRect.Bottom - 2);

        canvas.FontSize = 9;
        canvas.FontColor = TextPrimary;

        foreach (var tickFt in ticks)
        {
            // Uses the same Y mapping as the well's gridlines, so each label sits level with its
            // line across the well.
            var yPos = Y(tickFt, trackRect);

            canvas.StrokeColor = Color.FromArgb("#48566C");
            canvas.StrokeSize = 1f;
            canvas.DrawLine(dividerX - 5, yPos, dividerX, yPos);

            var label = FormatDepth(tickFt);
            // An 18 px box centred on the tick. Its width stops 11 px short of the divider so
            // right-aligned text clears the tick stub.
            canvas.DrawString(
                label,
                trackRect.Left + 2, yPos - 9,
                trackRect.Width - 11, 18,
                HorizontalAlignment.Right, VerticalAlignment.Center);
        }
    }

    void DrawWellbore(ICanvas canvas, RectF wellRect)
    {
        // Whole well rectangle originates from cross-section formation style.
        FillGradientV(canvas, wellRect, FormationLight, FormationDark);

        canvas.StrokeColor = FormationEdge;
        canvas.StrokeSize = 1.25f;
        canvas.DrawRectangle(wellRect);

        // With no segments only the formation background, its outline and a message are drawn;
        // gridlines and sections are skipped.
        if (_segments.Count == 0)
        {
            canvas.FontSize = 9;
            canvas.FontColor = TextMuted;
            canvas.DrawString(
                "No wellbore geometry entered",
                wellRect.Left + 4, wellRect.Top, wellRect.Width - 8, wellRect.Height,
                HorizontalAlignment.Center, VerticalAlignment.Center);
            return;
        }

        // Gridlines behind everything else.
        canvas.StrokeColor = Color.FromArgb("#18FFFFFF");
        canvas.StrokeSize = 1;
        foreach (var tickFt in _ticks)
        {
            var yPos = Y(tickFt, wellRect);
            canvas.DrawLine(wellRect.Left + 2, yPos, wellRect.Right - 2, yPos);
        }

        // Hole sections before the drill string so the string is drawn on top.
        var casingIndex = 0;
        // casingIndex advances only for casings that are actually drawn and picks the wall palette
        // entry for each.
        foreach (var hole in _segments.Where(s => s.Kind == "casing" || s.Kind == "openhole"))
        {
            // Zero-length or inverted intervals are skipped entirely; this loop and the next draw
            // no tag for them.
            if (hole.BottomFt <= hole.TopFt) continue;
            var yTop = Y(hole.TopFt, wellRect);
            var yBot = Y(hole.BottomFt, wellRect);
            // Sections at least one pixel tall stay visible even on very deep wells.
            var height = Math.Max(1, yBot - yTop);
            if (hole.Kind == "casing")
                DrawCasingSection(canvas, wellRect, yTop, height, hole, casingIndex++);
            else
                DrawOpenHoleSection(canvas, wellRect, yTop, height, hole);
        }

        // Second pass, so pipe bodies and the bit paint over the hole sections already drawn.
        foreach (var drillString in _segments.Where(s => s.Kind == "pipe" || s.Kind == "bit"))
        {
            if (drillString.BottomFt <= drillString.TopFt) continue;
            var yTop = Y(drillString.TopFt, wellRect);
            var yBot = Y(drillString.BottomFt, wellRect);
            // A bit shorter than 12 px is stretched upward so its cone stays readable: yTop 400
            // and yBot 405 become yTop 393.
            if (drillString.Kind == "bit" && yBot - yTop < 12f)
                yTop = yBot - 12f;
            var height = Math.Max(1, yBot - yTop);
            if (drillString.Kind == "pipe")
                DrawPipeSection(canvas, wellRect, yTop, height, drillString);
            else if (drillString.Kind == "bit")
                DrawBitSection(canvas, wellRect, yTop, yBot, height, drillString);
        }

    }

    /// <summary>
    /// Outer and inner rectangles come from OD and ID. The two walls are the strips between them,
    /// the bore is filled with the highlight colour, and a red shoe line is drawn at the section
    /// bottom. Its tag is queued at the top priority, anchored at the well's right edge 8 px above
    /// the shoe.
    /// </summary>
    void DrawCasingSection(ICanvas canvas, RectF wellRect, float yTop, float h, Segment seg, int index)
    {
        int li = Math.Min(index, CasingLight.Length - 1);

        var outerRect = CenteredDiameterRect(wellRect, seg.OuterIn, yTop, h);
        // ID is capped at OD so the inner rectangle never exceeds the outer one and the wall
        // widths cannot go negative.
        var innerOD = Math.Min(seg.InnerIn, seg.OuterIn);
        var innerRect = CenteredDiameterRect(wellRect, innerOD, yTop, h);

        // Casing wall on the left.
        var leftOpen = new RectF(outerRect.Left, yTop, Math.Max(0, innerRect.Left - outerRect.Left), h);
        // Casing wall on the right.
        var rightOpen = new RectF(innerRect.Right, yTop, Math.Max(0, outerRect.Right - innerRect.Right), h);

        canvas.FillColor = ThemeColors.Get("MudBgHighlight", Colors.LightGray);
        canvas.FillRectangle(innerRect);

        DrawCasingWall(canvas, leftOpen, CasingLight[li], CasingDark[li]);
        DrawCasingWall(canvas, rightOpen, CasingLight[li], CasingDark[li]);

        // Yields "<label> @ <depth> <length unit>", or "Casing shoe @ …" when the segment has no
        // label.
        var casingLabel = FormatDepth(seg.BottomFt);
        casingLabel = !string.IsNullOrWhiteSpace(seg.Label)
            ? $"{seg.Label} @ {casingLabel} {DisplayUnits.Current.Unit("Length")}"
            : $"Casing shoe @ {casingLabel} {DisplayUnits.Current.Unit("Length")}";
        var casingY = yTop + h;
        canvas.StrokeColor = Color.FromArgb("#C83C46");
        canvas.StrokeSize = 1.5f;
        canvas.DrawLine(outerRect.Left, casingY, outerRect.Right, casingY);
        _pendingTags.Add(new PendingTag(casingLabel, wellRect,
            wellRect.Right - 3, casingY - 8, AlignRight: true, FontSize: 9, Priority: 1_000_000));
    }

    /// <summary>
    /// Shrinks the text to fit the well column, places it beside anchorX, clamps it inside the
    /// column, and draws it only if it collides with no tag placed earlier this frame. Callers
    /// reach it only through FlushTags, so higher-priority tags claim space first.
    /// </summary>
    void DrawTag(ICanvas canvas, string text, RectF wellRect, float anchorX, float centerY, bool alignRight, float fontSize = 9)
    {
        SizeF M(string s) => canvas.GetStringSize(s, null, fontSize,
            HorizontalAlignment.Left, VerticalAlignment.Center);
        if (string.IsNullOrWhiteSpace(text)) return;
        var textMax = wellRect.Width - 6; // tag must fit inside the well column
        // A column 22 px wide or less leaves no room for any tag, so nothing is drawn.
        if (textMax <= 16) return;
        // Truncate if needed.
        var t = text;
        while (t.Length > 1 && M(t).Width + 8 > textMax) t = t[..^1];
        // If text was cut, its last remaining character is replaced with an ellipsis, so "Casing
        // shoe @ 3200 ft" cut to "Casing sh" becomes "Casing s…".
        if (t.Length < text.Length && t.Length > 1) t = t[..^1] + "…";
        // The ellipsis can widen the text again, so trimming continues one character at a time
        // before the ellipsis, down to a single character.
        while (t.Length > 1 && t.EndsWith('…') && M(t).Width + 8 > textMax)
            t = t.Length > 2 ? t[..^2] + "…" : t[..1];
        var textW = M(t).Width + 8;
        var x = alignRight ? anchorX - textW : anchorX;
        // Hard-clamp to the well column: a neighbouring track (control / mud-3D)
        // must never receive a label.
        x = Math.Clamp(x, wellRect.Left + 2, wellRect.Right - textW - 2);
        // A 15 px box centred on centerY, kept 1 px inside the column top and bottom, so tags near
        // the surface or TD shift inward.
        var boxY = Math.Clamp(centerY - 7.5f, wellRect.Top + 1, wellRect.Bottom - 15 - 1);
        var tagRect = new RectF(x, boxY, textW, 15);
        // Never let two component tags overlay each other (e.g. 12+ adjacent drill
        // columns): if this spot is taken, drop the label instead of drawing over it.
        var probe = tagRect;
        // The probe is grown 1 px above and below, so tags must keep a small vertical gap and do
        // not merely avoid overlapping.
        probe.Inflate(0, 1);
        // Rejected tags are not retried elsewhere; the first tag to claim a spot keeps it.
        if (_placedTags.Any(p => p.IntersectsWith(probe))) return;
        _placedTags.Add(tagRect);
        canvas.FillColor = Color.FromArgb("#E6141C2B");
        canvas.FillRoundedRectangle(tagRect, 3);
        canvas.FontSize = fontSize;
        canvas.FontColor = Colors.White;
        canvas.DrawString(t, tagRect.X, tagRect.Y, tagRect.Width, tagRect.Height,
            HorizontalAlignment.Center, VerticalAlignment.Center);
    }

    /// <summary>
    /// Horizontal light-to-dark gradient with a translucent black outline. A zero-width strip, as
    /// when ID equals OD, draws nothing.
    /// </summary>
    void DrawCasingWall(ICanvas canvas, RectF rect, Color light, Color dark)
    {
        if (rect.Width <= 0) return;
        FillGradientH(canvas, rect, light, dark);
        canvas.StrokeColor = Color.FromArgb("#50000000");
        canvas.StrokeSize = 1;
        canvas.DrawRectangle(rect);
    }

    /// <summary>
    /// Sized from InnerIn, the hole diameter, as a translucent blue gradient with dashed edges 1 px
    /// inside it. The dash pattern is reset afterwards so later strokes are solid.
    /// </summary>
    void DrawOpenHoleSection(ICanvas canvas, RectF wellRect, float yTop, float h, Segment seg)
    {
        var holeRect = CenteredDiameterRect(wellRect, seg.InnerIn, yTop, h);
        FillGradientV(canvas, holeRect,
            Color.FromArgb("#64306C9E"),
            Color.FromArgb("#3C486E"));

        canvas.StrokeColor = Color.FromRgba(
            FormationEdge.Red, FormationEdge.Green, FormationEdge.Blue, 0.55f);
        canvas.StrokeSize = 1f;
        canvas.StrokeDashPattern = [4f, 3f];
        canvas.DrawLine(holeRect.Left + 1, yTop, holeRect.Left + 1, yTop + h);
        canvas.DrawLine(holeRect.Right - 1, yTop, holeRect.Right - 1, yTop + h);
        canvas.StrokeDashPattern = null;
    }

    void DrawPipeSection(ICanvas canvas, RectF wellRect, float yTop, float h, Segment seg)
    {
        var style = BhaStyle.For(seg);
        // The annulus preview uses the first casing or open-hole section whose inclusive interval
        // covers the pipe's mid-depth. At an exact boundary the earlier-listed section wins, and
        // with no match the widest diameter is used.
        var mid = (seg.TopFt + seg.BottomFt) / 2m;
        // Annulus preview spans the ID of the hole section at the segment's mid-depth.
        var holeId = _segments
            .Where(s => (s.Kind == "casing" || s.Kind == "openhole") && s.TopFt <= mid && s.BottomFt >= mid)
            .Select(s => s.InnerIn)
            .DefaultIfEmpty(_maxDiameter)
            .First();
        var borePreview = CenteredDiameterRect(wellRect, holeId, yTop, h);
        canvas.FillColor = Color.FromArgb("#40306C9E");
        canvas.FillRectangle(borePreview);

        var bodyRect = CenteredDiameterRect(wellRect, seg.OuterIn, yTop, h);

        var bodyLeft = bodyRect.Left;
        var bodyW = bodyRect.Width;

        // Joint line at well scale.
        canvas.StrokeColor = JointLine;
        canvas.StrokeSize = 1.2f;
        // Marks the top of each pipe segment across the body width, showing where consecutive
        // components meet.
        canvas.DrawLine(bodyRect.Left, yTop, bodyRect.Right, yTop);

        // The body is filled from OD and the bore from ID is painted over it, so solid steel
        // remains only between ID and OD.
        FillGradientH(canvas, bodyRect, style.Light, style.Dark);

        var actualBoreRect = CenteredDiameterRect(wellRect, Math.Min(seg.InnerIn, seg.OuterIn), yTop, h);
        canvas.FillColor = ThemeColors.Get("MudBgHighlight", Colors.LightGray);
        canvas.FillRectangle(actualBoreRect);

        // BHA annotation stripe at left edge of body.
        var stripeW = Math.Max(2, bodyW * 0.12f);
        canvas.FillColor = style.Accent;
        canvas.FillRectangle(bodyLeft + 1, yTop + 1, stripeW, h - 2);

        // Semi-transparent white on the left edge and dark on the right, giving the body a lit and
        // a shaded side.
        canvas.StrokeColor = Color.FromArgb("#5AFFFFFF");
        canvas.StrokeSize = 1;
        canvas.DrawLine(bodyLeft + 1, yTop, bodyLeft + 1, yTop + h);

        canvas.StrokeColor = Color.FromArgb("#78000000");
        canvas.DrawLine(bodyLeft + bodyW - 1, yTop, bodyLeft + bodyW - 1, yTop + h);

        // Component NAME (e.g. "5 IN DRILL PIPE 20.0#") + size beside the column, on the
        // side with more free room.
        DrawSegmentLabel(canvas, wellRect, bodyRect, ComponentName(seg), yTop, h);
    }

    /// <summary>
    /// A downward triangle from the two top corners of the OD rectangle to the bottom centre.
    /// FillGradientV is called with fillRect false only to set the fill paint that FillPath then
    /// uses.
    /// </summary>
    void DrawBitSection(ICanvas canvas, RectF wellRect, float yTop, float yBot, float h, Segment segment)
    {
        var style = BhaStyle.ForBit();
        var bitRect = CenteredDiameterRect(wellRect, segment.OuterIn, yTop, h);
        var wBit = bitRect.Width;
        var bx = bitRect.Left;

        var path = new PathF();
        path.MoveTo(bx, yTop);
        path.LineTo(bx + wBit, yTop);
        path.LineTo(bx + wBit / 2f, yBot);
        path.Close();

        FillGradientV(canvas, new RectF(bx, yTop, wBit, h), style.Light, style.Dark, fillRect: false);
        canvas.FillPath(path);

        // 35% of the bit height, capped at 8 px; a bit at the 12 px minimum gets a 4.2 px accent
        // tooth at its tip.
        var toothH = Math.Min(h * 0.35f, 8f);
        var insetPath = new PathF();
        insetPath.MoveTo(bx + wBit * 0.22f, yBot - toothH);
        insetPath.LineTo(bx + wBit * 0.78f, yBot - toothH);
        insetPath.LineTo(bx + wBit / 2f, yBot);
        insetPath.Close();
        canvas.FillColor = style.Accent;
        canvas.FillPath(insetPath);

        canvas.StrokeColor = Color.FromArgb("#28000000");
        canvas.StrokeSize = 1;
        canvas.DrawPath(path);

        // The bit label outranks every ordinary pipe label.
        DrawSegmentLabel(canvas, wellRect, bitRect, ComponentName(segment), yTop, h, 900000);
    }

    // Adjacent drill columns share a wall edge, so their annotations could overlap each
    // other (and the wall). Defer them: FlushTags hands them to DrawTag by priority,
    // which places survivors greedily and quietly drops anything that still would collide.
    void DrawSegmentLabel(ICanvas canvas, RectF wellRect, RectF body, string text, float yTop, float h, float? priority = null)
    {
        // The tag is centred on the segment's vertical middle whatever its height.
        if (string.IsNullOrWhiteSpace(text)) return;
        var yTag = yTop + Math.Max(h, 15) / 2;
        if (h < 15) yTag = yTop + h / 2;

        // Depart toward the wellbore's emptier side (never over a wall).
        var rightRoom = wellRect.Right - body.Right;
        var leftRoom = body.Left - wellRect.Left;
        var alignRight = rightRoom < leftRoom;
        _pendingTags.Add(new PendingTag(text, wellRect,
            AnchorX: alignRight ? body.Left - 4 : body.Right + 4, CenterY: yTag,
            AlignRight: alignRight, FontSize: 8.5f, Priority: priority ?? h));
    }

    /// <summary>
    /// Skipped when the bit depth is zero, negative or deeper than _maxMd. Otherwise a 2 px red
    /// line runs from the track divider across the well, with a red depth box at the column's right
    /// edge.
    /// </summary>
    void DrawCurrentMd(ICanvas canvas, RectF wellRect, RectF trackRect)
    {
        if (_currentMd <= 0 || _currentMd > _maxMd) return;

        var yPos = Y(_currentMd, wellRect);

        canvas.StrokeColor = DepthMarker;
        canvas.StrokeSize = 2;
        canvas.DrawLine(trackRect.Right - 2, yPos, wellRect.Right, yPos);

        // Spaces pad the depth text inside the filled box.
        var markerText = $" {FormatDepth(_currentMd)} {DisplayUnits.Current.Unit("Length")} ";
        // Fixed tag width rather than a measured one, so the depth tag stays inside the well.
        canvas.FontSize = 9;
        const float tagW = 56f;
        canvas.FontColor = Colors.White;
        var markerRect = new RectF(
            wellRect.Right - tagW - 4, yPos - 8,
            tagW, 16);

        canvas.FillColor = DepthMarker;
        canvas.FillRectangle(markerRect);

        canvas.DrawString(
            markerText,
            markerRect.X, markerRect.Y,
            markerRect.Width, markerRect.Height,
            HorizontalAlignment.Center, VerticalAlignment.Center);
    }

    /// <summary>
    /// Item i goes in column i % 2 and row i / 2, so item 3 lands in column 1, row 1. Columns are
    /// at least 80 px wide, and each swatch is a 10 px square centred on its 18 px row.
    /// </summary>
    void DrawLegend(ICanvas canvas, RectF rect)
    {
        const int cols = 2;
        const float swatch = 10f;
        const float rowH = 18f;
        var colW = Math.Max(rect.Width / cols, 80f);

        canvas.FontSize = 8;
        canvas.FontColor = TextMuted;

        for (int i = 0; i < _legendItems.Count; i++)
        {
            var (color, label) = _legendItems[i];
            int col = i % cols;
            int row = i / cols;
            float x = rect.Left + col * colW;
            float yc = rect.Top + row * rowH + rowH / 2f;

            canvas.FillColor = color;
            canvas.FillRectangle(x, yc - swatch / 2, swatch, swatch);
            canvas.StrokeColor = TrackBorder;
            canvas.StrokeSize = 1f;
            canvas.DrawRectangle(x, yc - swatch / 2, swatch, swatch);
            canvas.DrawString(label, x + swatch + 3, rect.Top + row * rowH, colW - swatch - 6, rowH,
                HorizontalAlignment.Left, VerticalAlignment.Center);
        }
    }

    /// <summary>
    /// Relative points run from the left middle to the right middle of rect, so the light colour is
    /// on the left and the dark on the right.
    /// </summary>
    static void FillGradientH(ICanvas canvas, RectF rect, Color light, Color dark)
    {
        var paint = new LinearGradientPaint
        {
            StartPoint = new Microsoft.Maui.Graphics.Point(0, 0.5),
            EndPoint = new Microsoft.Maui.Graphics.Point(1, 0.5),
            GradientStops =
            [
                new PaintGradientStop(0, light),
                new PaintGradientStop(1, dark)
            ]
        };
        canvas.SetFillPaint(paint, rect);
        canvas.FillRectangle(rect);
    }

    /// <summary>
    /// Top-to-bottom gradient. With fillRect false it only sets the fill paint, leaving the shape
    /// to the next fill call.
    /// </summary>
    static void FillGradientV(ICanvas canvas, RectF rect, Color light, Color dark, bool fillRect = true)
    {
        var paint = new LinearGradientPaint
        {
            StartPoint = new Microsoft.Maui.Graphics.Point(0.5, 0),
            EndPoint = new Microsoft.Maui.Graphics.Point(0.5, 1),
            GradientStops =
            [
                new PaintGradientStop(0, light),
                new PaintGradientStop(1, dark)
            ]
        };
        canvas.SetFillPaint(paint, rect);
        if (fillRect) canvas.FillRectangle(rect);
    }

    /// <summary>
    /// Walks the segments in order, building one entry per distinct label: casings take the same
    /// palette index as their walls, open hole uses the mud colour, pipes use their style accent
    /// with length, and the bit uses its accent.
    /// </summary>
    List<(Color Color, string Label)> BuildLegendItems()
    {
        var items = new List<(Color, string)>();
        int li = 0;
        foreach (var s in _segments)
        {
            Color color;
            string lbl;
            switch (s.Kind)
            {
                case "casing":
                    color = CasingLight[Math.Min(li++, CasingLight.Length - 1)];
                    lbl = string.IsNullOrWhiteSpace(s.Label)
                        ? $"Casing {Od(s.OuterIn)} OD / {Od(s.InnerIn)} ID"
                        : $"{s.Label.Trim()} · {Od(s.InnerIn)} ID";
                    Add(color, lbl); break;
                case "openhole":
                    Add(MudAnnulus, $"Open hole {Od(s.InnerIn)}"); break;
                case "pipe":
                    var pipeStyle = BhaStyle.For(s);
                    // The length is BottomFt minus TopFt, converted and formatted like any depth,
                    // for example "… · 930 ft".
                    Add(pipeStyle.Accent, $"{ComponentName(s)} · {FormatDepth(s.BottomFt - s.TopFt)} {DisplayUnits.Current.Unit("Length")}"); break;
                case "bit":
                    var bitStyle = BhaStyle.ForBit();
                    Add(bitStyle.Accent, ComponentName(s)); break;
            }
        }
        return items;

        // De-dupe by label so repeated rows share one swatch entry.
        void Add(Color c, string label)
        {
            if (items.Any(i => i.Item2 == label)) return;
            items.Add((c, label));
        }
    }

    /// <summary>
    /// Classifies a segment label into a BHA component type so legend and well-section
    /// visuals stay in sync. Specific tool tokens are tested first; anything that
    /// matches no BHA element is treated as drill pipe.
    /// </summary>
    sealed class BhaStyle
    {
        enum BhaType
        {
            DrillPipe,
            Hwdp,
            DrillCollar,
            Stabilizer,
            Jar,
            Motor,
            MwdLwd,
            Reamer,
            Rss,
            Accelerator,
        }

        public required Color Light { get; init; }
        public required Color Dark { get; init; }
        public required Color Accent { get; init; }
        public required string DisplayName { get; init; }

        /// <summary>
        /// Each call builds a new style from the label's classification; DrillPipe and anything
        /// else fall through to ForPipe.
        /// </summary>
        public static BhaStyle For(Segment seg)
        {
            return Classify(seg.Label) switch
            {
                BhaType.Hwdp => new BhaStyle
                {
                    DisplayName = "HWDP",
                    Light = Color.FromArgb("#C49458"),
                    Dark = Color.FromArgb("#805830"),
                    Accent = Color.FromArgb("#DCA860"),
                },
                BhaType.DrillCollar => new BhaStyle
                {
                    DisplayName = "Drill collar",
                    Light = Color.FromArgb("#586070"),
                    Dark = Color.FromArgb("#303644"),
                    Accent = Color.FromArgb("#485062"),
                },
                BhaType.Stabilizer => new BhaStyle
                {
                    DisplayName = "Stabilizer",
                    Light = Color.FromArgb("#48946C"),
                    Dark = Color.FromArgb("#286248"),
                    Accent = Color.FromArgb("#38A876"),
                },
                BhaType.Jar => new BhaStyle
                {
                    DisplayName = "Jar",
                    Light = Color.FromArgb("#806CA8"),
                    Dark = Color.FromArgb("#4E3E76"),
                    Accent = Color.FromArgb("#9476C6"),
                },
                BhaType.Motor => new BhaStyle
                {
                    DisplayName = "Motor",
                    Light = Color.FromArgb("#30949E"),
                    Dark = Color.FromArgb("#18626C"),
                    Accent = Color.FromArgb("#00A8BC"),
                },
                BhaType.MwdLwd => new BhaStyle
                {
                    DisplayName = "MWD / LWD",
                    Light = Color.FromArgb("#3076B2"),
                    Dark = Color.FromArgb("#1C4880"),
                    Accent = Color.FromArgb("#3894DC"),
                },
                BhaType.Reamer => new BhaStyle
                {
                    DisplayName = "Reamer",
                    Light = Color.FromArgb("#D09438"),
                    Dark = Color.FromArgb("#94621C"),
                    Accent = Color.FromArgb("#E8A830"),
                },
                BhaType.Rss => new BhaStyle
                {
                    DisplayName = "RSS",
                    Light = Color.FromArgb("#A85894"),
                    Dark = Color.FromArgb("#6C3058"),
                    Accent = Color.FromArgb("#C658A8"),
                },
                BhaType.Accelerator => new BhaStyle
                {
                    DisplayName = "Accelerator",
                    Light = Color.FromArgb("#9480BC"),
                    Dark = Color.FromArgb("#584880"),
                    Accent = Color.FromArgb("#A88AD0"),
                },
                _ => ForPipe(),
            };
        }

        public static BhaStyle ForPipe() => new()
        {
            DisplayName = "Drill pipe",
            Light = Color.FromArgb("#768094"),
            Dark = Color.FromArgb("#444C5C"),
            Accent = Color.FromArgb("#949EB2"),
        };

        public static BhaStyle ForBit() => new()
        {
            DisplayName = "Bit",
            Light = Color.FromArgb("#4E5462"),
            Dark = Color.FromArgb("#202430"),
            Accent = Color.FromArgb("#D03830"),
        };

        /// <summary>
        /// Tests run in order and the first match wins, so "HWDP JAR" is Hwdp, not Jar. "DC" counts
        /// only as a separate word at the start, middle or end. Crossover labels take the
        /// drill-collar style, and blank or unmatched labels are drill pipe.
        /// </summary>
        static BhaType Classify(string? label)
        {
            if (string.IsNullOrWhiteSpace(label)) return BhaType.DrillPipe;
            var s = label.ToUpperInvariant();

            // Specific tool tokens before the generic collar / crossover matches.
            if (s.Contains("HWDP") || s.Contains("HEAVY WEIGHT") || s.Contains("HEAVY-WEIGHT"))
                return BhaType.Hwdp;
            if (s.Contains("STABIL") || s.Contains(" STAB") || s.Contains("STAB "))
                return BhaType.Stabilizer;
            if (s.Contains("JAR"))
                return BhaType.Jar;
            if (s.Contains("MOTOR") || s.Contains("PDM") || s.Contains("TURBINE"))
                return BhaType.Motor;
            if (s.Contains("MWD") || s.Contains("LWD") || s.Contains("GAMMA") || s.Contains("PWD"))
                return BhaType.MwdLwd;
            if (s.Contains("REAM") || s.Contains("HOLE OPEN"))
                return BhaType.Reamer;
            if (s.Contains("RSS") || s.Contains("ROTARY STEER"))
                return BhaType.Rss;
            if (s.Contains("ACCELERATOR") || s.Contains(" AGIT"))
                return BhaType.Accelerator;
            if (s.Contains("COLLAR") || s.Contains(" DRILL COLL") || s.StartsWith("DC ") || s.Contains(" DC ") || s.EndsWith(" DC"))
                return BhaType.DrillCollar;
            if (s.Contains("X/O") || s.Contains("CROSSOVER") || s.Contains("XOVER"))
                return BhaType.DrillCollar;

            // Anything that isn't a recognised BHA element buckets as drill pipe.
            return BhaType.DrillPipe;
        }
    }

    /// <summary>
    /// Picks the smallest candidate giving at most 10 intervals. For 3200 ft, 500 is chosen, giving
    /// ticks 0 to 3000. The 200 ft remainder equals 0.4 × 500, so 3200 is also added. Past 250,000
    /// ft the 25,000 interval gives more than 10 ticks.
    /// </summary>
    static decimal[] BuildTicks(decimal maxMd)
    {
        // No usable depth: fall back to a 0–1000 ft ruler.
        if (maxMd <= 0)
            return [0m, 1000m];

        decimal[] candidates = [50m, 100m, 250m, 500m, 1000m, 2500m, 5000m, 10000m, 25000m];
        var interval = candidates[^1];
        foreach (var candidate in candidates)
        {
            if (maxMd / candidate <= 10)
            {
                interval = candidate;
                break;
            }
        }

        var ticks = new List<decimal> { 0m };
        for (var tick = interval; tick <= maxMd; tick += interval)
            ticks.Add(tick);

        if (maxMd - ticks[^1] >= interval * 0.4m)
            ticks.Add(decimal.Round(maxMd, 0));

        return ticks.ToArray();
    }

    /// <summary>
    /// Each label's width plus 16 px, at least 36 px, capped at 72 px and at 35% of the available
    /// width; a 150 px bounds gives at most 52.5 px.
    /// </summary>
    static float MeasureScaleWidth(ICanvas canvas, decimal[] ticks, float maxWidth)
    {
        canvas.FontSize = 9;
        var widest = 36f;
        foreach (var tick in ticks)
        {
            var label = FormatDepth(tick);
            var size = canvas.GetStringSize(label, null, 9,
                HorizontalAlignment.Left, VerticalAlignment.Center);
            widest = Math.Max(widest, size.Width + 16);
        }
        // Keep the well wide
        return Math.Min(widest, Math.Min(72f, maxWidth * 0.35f));
    }

    /// <summary>
    /// Converts through the "Length" display unit with up to two decimals. No culture is passed,
    /// unlike Od, so the decimal separator follows the current culture.
    /// </summary>
    static string FormatDepth(decimal ft)
    {
        var d = DisplayUnits.Current;
        return d.FromBase((double)ft, "Length").ToString("0.##");
    }

    /// <summary>
    /// A pending segment annotation. Collected so all labels can be placed in ONE
    /// greedy pass (drill columns share boundary edges — per-column drawing lets a
    /// wide tag overflow and land on its neighbour's label).
    /// </summary>
    sealed record PendingTag(
        string Text, RectF WellRect, float AnchorX, float CenterY,
        bool AlignRight, float FontSize, float Priority);

    /// <summary>
    /// Linear depth-to-pixel map: with _maxMd 3200, rect top 20 and height 400, a depth of 1600
    /// lands at Y 220. Depths beyond _maxMd fall below the rect.
    /// </summary>
    float Y(decimal ft, RectF rect)
        => rect.Top + (float)((double)ft / (double)_maxMd * rect.Height);

    /// <summary>
    /// The widest diameter takes 78% of the column width and others scale from it. With a 200 px
    /// column and a 9.625 max, a 5-inch body is about 81 px wide, clamped to 1–156 px and centred
    /// on the column.
    /// </summary>
    RectF CenteredDiameterRect(RectF wellRect, decimal diameterIn, float y, float height)
    {
        var width = _maxDiameter > 0
            ? wellRect.Width * 0.78f * (float)(diameterIn / _maxDiameter)
            : wellRect.Width * 0.78f;
        width = Math.Clamp(width, 1f, wellRect.Width * 0.78f);
        return new RectF(wellRect.Center.X - (width / 2), y, width, height);
    }
}
