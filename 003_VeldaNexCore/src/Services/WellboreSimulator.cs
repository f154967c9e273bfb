/*
 * Models the wellbore as depth intervals for volume and schematic output. Depth falls back to the
 * deepest casing shoe or open-hole depth when no positive measured depth is given. StackPipes lays
 * the drill string down from surface and cuts it at that depth. BuildAnnularGeometry splits the
 * hole at every casing, open-hole and pipe boundary and merges neighbours with equal sizes.
 * CalculateOutputVolumes sums those sections with the string and pit volumes, and BuildSegments
 * lists the same elements for a schematic.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Wellbore geometry from the well sheet: cased-hole and open-hole rows give the hole ID by depth,
/// drill-string rows are stacked from surface in list order. Capacities are ID²/1029.4 bbl/ft.
/// </summary>
public static class WellboreSimulator
{
    /// <summary>
    /// VolumeBbl equals VolumeBblPerFt × LengthFt, and LengthFt equals EndFt − StartFt.
    /// </summary>
    public sealed record AnnularSection(string Description, decimal StartFt, decimal EndFt, decimal LengthFt, decimal HoleIdIn, decimal PipeOdIn, decimal VolumeBbl, decimal VolumeBblPerFt);

    /// <summary>A schematic element; Kind is "casing", "openhole", "pipe" or "bit".</summary>
    public sealed record Segment(string Kind, decimal TopFt, decimal BottomFt, decimal OuterIn, decimal InnerIn, string Label);

    public sealed record OutputVolumes(decimal DisplacementBbl, decimal StringBbl, decimal AnnulusBbl, decimal BelowBitBbl, decimal HoleBbl, decimal PitsBbl, decimal TotalCircBbl, decimal StorageBbl);

    private sealed record Pipe(string Description, decimal TopFt, decimal BottomFt, decimal OdIn, decimal IdIn);

    /// <summary>
    /// An 8.5 in ID over 1,000 ft holds 72.25 / 1029.4 × 1000 ≈ 70.19 bbl.
    /// </summary>
    public static decimal HoleVolumeBbl(decimal idIn, decimal ft) => idIn * idIn / 1029.4m * ft;

    public static bool HasBoreGeometry(WellReportData sheet) =>
        sheet.CasedHole.Any(r => r.IdIn is > 0m && r.ShoeFt is > 0m) || sheet.OpenHole.Any(r => r.IdIn is > 0m && r.MdFt is > 0m);

    /// <summary>Innermost casing covering the depth, else the first open-hole row reaching it (with
    /// washout), else the deepest open hole, the bit size or 8.5 in.</summary>
    public static decimal ResolveHoleIdAtDepth(WellReportData sheet, decimal depthFt)
    {
        // Takes the smallest ID among casings whose top-to-shoe span contains the depth, with a
        // missing top treated as surface. A result of 0 means no casing covers the depth.
        var casing = sheet.CasedHole.Where(r => r.IdIn is > 0m && r.ShoeFt is > 0m && (r.TopFt ?? 0m) <= depthFt && depthFt <= r.ShoeFt)
            .Select(r => r.IdIn!.Value).DefaultIfEmpty(0m).Min();
        if (casing > 0m) return casing;
        var open = sheet.OpenHole.Where(r => r.IdIn is > 0m && r.MdFt is > 0m).OrderBy(r => r.MdFt).ToList();
        // Open-hole rows are sorted by MD, and the first one reaching the depth is used. Below all
        // rows, the deepest row is used.
        var row = open.FirstOrDefault(r => r.MdFt >= depthFt) ?? open.LastOrDefault();
        // Washout enlarges the ID, so 8.5 in with 10 % washout gives 9.35 in.
        if (row is not null) return row.IdIn!.Value * (1m + (row.WashoutPercent ?? 0m) / 100m);
        return sheet.Bit.SizeIn is > 0m ? sheet.Bit.SizeIn.Value : 8.5m;
    }

    /// <summary>
    /// Without a positive MD, the depth is the deepest shoe or open-hole MD, or 0 when the sheet
    /// has neither.
    /// </summary>
    private static decimal Depth(WellReportData sheet, decimal? md) => md is > 0m ? md.Value
        : new[] { sheet.CasedHole.Select(r => r.ShoeFt ?? 0m).DefaultIfEmpty(0m).Max(), sheet.OpenHole.Select(r => r.MdFt ?? 0m).DefaultIfEmpty(0m).Max() }.Max();

    /// <summary>
    /// Rows without a positive length are skipped. The row that reaches the depth is cut there, and
    /// later rows are dropped. With 9,000 ft of pipe, 1,000 ft of assembly and a depth of 9,500 ft,
    /// the pieces span 0–9,000 and 9,000–9,500. A string shorter than the depth leaves pipe-free
    /// hole below it.
    /// </summary>
    private static List<Pipe> StackPipes(WellReportData sheet, decimal depth)
    {
        var pipes = new List<Pipe>();
        decimal top = 0m;
        foreach (var r in sheet.DrillString.Where(r => r.LengthFt is > 0m))
        {
            if (top >= depth) break;
            var bottom = Math.Min(depth, top + r.LengthFt!.Value);
            pipes.Add(new Pipe(r.Description ?? "", top, bottom, r.OdIn ?? 0m, r.IdIn ?? 0m));
            top = bottom;
        }
        return pipes;
    }

    public static IReadOnlyList<AnnularSection> BuildAnnularGeometry(WellReportData sheet, decimal? md)
    {
        var depth = Depth(sheet, md);
        var sections = new List<AnnularSection>();
        // An empty list is returned when the depth is zero or the sheet has no usable casing or
        // open-hole row.
        if (depth <= 0m || !HasBoreGeometry(sheet)) return sections;
        var pipes = StackPipes(sheet, depth);
        // The sorted set removes duplicate boundaries and keeps them in depth order.
        var breaks = new SortedSet<decimal> { 0m, depth };
        foreach (var r in sheet.CasedHole) { if (r.ShoeFt is > 0m && r.ShoeFt < depth) breaks.Add(r.ShoeFt.Value); if (r.TopFt is > 0m && r.TopFt < depth) breaks.Add(r.TopFt.Value); }
        foreach (var r in sheet.OpenHole) if (r.MdFt is > 0m && r.MdFt < depth) breaks.Add(r.MdFt.Value);
        foreach (var p in pipes) breaks.Add(p.BottomFt);
        var points = breaks.ToList();
        for (int i = 1; i < points.Count; i++)
        {
            // Each interval is classified at its midpoint, so a boundary depth shared by two rows
            // cannot pick the wrong one.
            decimal start = points[i - 1], end = points[i], mid = (start + end) / 2m;
            var hole = ResolveHoleIdAtDepth(sheet, mid);
            var pipe = pipes.FirstOrDefault(p => p.TopFt <= mid && mid < p.BottomFt);
            var od = pipe?.OdIn ?? 0m;
            var last = sections.LastOrDefault();
            // A neighbour with the same hole ID and pipe OD is extended instead of added, keeping
            // the first interval's description.
            if (last is not null && last.HoleIdIn == hole && last.PipeOdIn == od && last.EndFt == start)
            {
                sections[^1] = Section(last.Description, last.StartFt, end, hole, od);
                continue;
            }
            // The interval is named casing when a casing row has this ID and a shoe at or below
            // the midpoint.
            var holeName = sheet.CasedHole.Any(r => r.IdIn == hole && r.ShoeFt >= mid) ? "casing" : "open hole";
            sections.Add(Section(pipe is null ? $"Below bit ({holeName})" : $"{(pipe.Description.Length > 0 ? pipe.Description : "Pipe")} in {holeName}", start, end, hole, od));
        }
        return sections;
    }

    private static AnnularSection Section(string description, decimal start, decimal end, decimal hole, decimal od)
    {
        // Annular capacity is (hole² − OD²) / 1029.4, floored at zero. A 12.25 in hole around 5 in
        // pipe gives 125.0625 / 1029.4 ≈ 0.1215 bbl/ft.
        var perFt = Math.Max(0m, hole * hole - od * od) / 1029.4m;
        return new AnnularSection(description, start, end, end - start, hole, od, perFt * (end - start), perFt);
    }

    public static OutputVolumes CalculateOutputVolumes(WellReportData sheet, VolumeReportData volume, decimal? md, IReadOnlyList<AnnularSection>? sections = null)
    {
        var depth = Depth(sheet, md);
        // Passed-in sections are used as given, so they must have been built from the same sheet
        // and MD.
        sections ??= BuildAnnularGeometry(sheet, md);
        var pipes = StackPipes(sheet, depth);
        var stringBbl = pipes.Sum(p => HoleVolumeBbl(p.IdIn, p.BottomFt - p.TopFt));
        // Displacement counts only the steel between OD and ID, while the string volume counts the
        // bore.
        var displacement = pipes.Sum(p => Math.Max(0m, p.OdIn * p.OdIn - p.IdIn * p.IdIn) / 1029.4m * (p.BottomFt - p.TopFt));
        var annulus = sections.Where(s => s.PipeOdIn > 0m).Sum(s => s.VolumeBbl);
        var belowBit = sections.Where(s => s.PipeOdIn <= 0m).Sum(s => s.VolumeBbl);
        var pits = volume.ActivePits?.Sum(p => p.VolumeBbl ?? 0m) ?? 0m;
        var storage = volume.StoragePits?.Sum(p => p.VolumeBbl ?? 0m) ?? 0m;
        // The hole volume is the string bore plus annulus plus below-bit volume. The circulating
        // total adds the active pits, and storage pits stay separate.
        var hole = stringBbl + annulus + belowBit;
        return new OutputVolumes(displacement, stringBbl, annulus, belowBit, hole, pits, hole + pits, storage);
    }

    public static List<Segment> BuildSegments(WellReportData sheet, decimal? md)
    {
        var depth = Depth(sheet, md);
        var segments = new List<Segment>();
        // Casings are listed from the largest OD down, each from its top (surface when missing) to
        // its shoe.
        foreach (var r in sheet.CasedHole.Where(r => r.ShoeFt is > 0m).OrderByDescending(r => r.OdIn ?? 0m))
            segments.Add(new Segment("casing", r.TopFt ?? 0m, r.ShoeFt!.Value, r.OdIn ?? 0m, r.IdIn ?? 0m, r.Description ?? "Casing"));
        var shoe = sheet.CasedHole.Select(r => r.ShoeFt ?? 0m).DefaultIfEmpty(0m).Max();
        // Open hole starts at the deepest shoe. Each row runs from the previous bottom to its MD,
        // and rows no deeper than that bottom add no segment.
        var top = shoe;
        foreach (var r in sheet.OpenHole.Where(r => r.MdFt is > 0m && r.IdIn is > 0m).OrderBy(r => r.MdFt))
        {
            if (r.MdFt > top) segments.Add(new Segment("openhole", top, r.MdFt!.Value, r.IdIn!.Value, 0m, r.Description ?? "Open hole"));
            top = Math.Max(top, r.MdFt!.Value);
        }
        var pipes = StackPipes(sheet, depth);
        foreach (var p in pipes)
            segments.Add(new Segment("pipe", p.TopFt, p.BottomFt, p.OdIn, p.IdIn, p.Description));
        if (depth > 0m)
        {
            // The bit spans from the bottom of the last pipe, or the depth when there is no pipe,
            // down to the depth. Its size is the bit size, else the hole ID there.
            var bitTop = pipes.Count > 0 ? pipes[^1].BottomFt : depth;
            segments.Add(new Segment("bit", bitTop, depth, sheet.Bit.SizeIn ?? ResolveHoleIdAtDepth(sheet, depth), 0m, sheet.Bit.Type ?? "Bit"));
        }
        return segments;
    }
}
