using System.Globalization;
using System.Text;
using System.Text.Json;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Survey;

/// <summary>Export a 3D wellbore path from stations.</summary>
/// <remarks>
/// Computed from the well's own stations (recalculated, then reduced by minimum curvature).
/// Positions are East/North/TVD in feet, with TVD positive downward from the first station.
/// </remarks>
public static class Trajectory3DExporter
{
    /// <summary>3D points (X East ft, Y North ft, Z TVD ft positive down) along the well, at each station MD.</summary>
    public sealed record Point3D(double X, double Y, double Z, decimal MdFt, decimal? IncDeg, decimal? AziDeg);

    /// <summary>The measured path as (East, North, TVD) points, one per station, in feet.</summary>
    public static IReadOnlyList<Point3D> BuildPath(IReadOnlyList<SurveyStation> stations)
    {
        // Stations without MD are dropped after recalculation. An empty or all-null input returns
        // an empty path.
        var s = SurveyCalculationEngine.Recalculate(stations)
                    .Where(x => x.MdFt != null)
                    .OrderBy(x => x.MdFt!.Value)
                    .ToList();
        if (s.Count == 0) return Array.Empty<Point3D>();

        var pts = new List<Point3D>();
        double east = 0, north = 0, tvd = 0;               // ft, TVD positive downward
        // The first station is the origin, so all offsets are relative to it rather than to the
        // surface.
        pts.Add(new Point3D(0, 0, 0, s[0].MdFt!.Value, s[0].IncDeg, s[0].AziDeg));

        for (int i = 1; i < s.Count; i++)
        {
            var a = s[i - 1]; var b = s[i];
            double md1 = (double)a.MdFt!.Value, md2 = (double)b.MdFt!.Value;
            // Stations are sorted by MD, so a non-positive step only comes from a duplicate depth.
            // That station adds no point and the next pair starts from it.
            double dMd = md2 - md1; if (dMd <= 0) continue;

            // A missing inclination or azimuth is taken as 0, meaning vertical and pointing north.
            double inc1 = Rad(a.IncDeg ?? 0), inc2 = Rad(b.IncDeg ?? 0);
            double azi1 = Rad(a.AziDeg ?? 0), azi2 = Rad(b.AziDeg ?? 0);

            // Minimum curvature: dogleg DL, ratio factor RF, then real 3D offsets over dMd.
            double dl = Dogleg(inc1, inc2, azi1, azi2);
            // As the dogleg approaches zero, 2/DL·tan(DL/2) tends to 1, so use 1 to avoid 0/0. For
            // example, DL = 0.1 rad gives RF ≈ 1.0008.
            double rf = dl < 1e-6 ? 1.0 : 2.0 / dl * Math.Tan(dl / 2.0);

            // Average of the two end tangents scaled by RF. For example, 100 ft between two
            // vertical stations gives dEast = dNorth = 0 and dTvd = 100.
            double dEast = dMd / 2.0 * (Math.Sin(inc1) * Math.Sin(azi1) + Math.Sin(inc2) * Math.Sin(azi2)) * rf;
            double dNorth = dMd / 2.0 * (Math.Sin(inc1) * Math.Cos(azi1) + Math.Sin(inc2) * Math.Cos(azi2)) * rf;
            double dTvd = dMd / 2.0 * (Math.Cos(inc1) + Math.Cos(inc2)) * rf;

            // Offsets accumulate, so each point depends on every earlier interval and its order.
            east += dEast; north += dNorth; tvd += dTvd;
            pts.Add(new Point3D(east, north, tvd, b.MdFt!.Value, b.IncDeg, b.AziDeg));
        }

        return pts;
    }

    /// <summary>
    /// Decimal degrees are converted to double radians; all trigonometry runs in double.
    /// </summary>
    private static double Rad(decimal deg) => (double)deg * Math.PI / 180.0;

    /// <summary>
    /// Rounding can push the cosine slightly outside [-1, 1], which would make Acos return NaN and
    /// poison every later position, so it is clamped.
    /// </summary>
    private static double Dogleg(double inc1, double inc2, double azi1, double azi2) =>
        Math.Acos(Math.Clamp(Math.Cos(inc2 - inc1)
            - Math.Sin(inc1) * Math.Sin(inc2) * (1 - Math.Cos(azi2 - azi1)), -1, 1));

    /// <summary>JSON document with the well name, point count, and the measured path points.</summary>
    public static void ExportJson(Well well, IReadOnlyList<SurveyStation> stations, string filePath)
    {
        // Rounding to 0.1 ft is applied only to positions; MD and angles are written as stored.
        var pts = BuildPath(stations);
        var doc = new
        {
            well = well.Name,
            points = pts.Count,
            path = pts.Select(p => new
            {
                md_ft = p.MdFt,
                inc_deg = p.IncDeg,
                azi_deg = p.AziDeg,
                x_ft = Math.Round(p.X, 1),
                y_ft = Math.Round(p.Y, 1),
                tvd_ft = Math.Round(p.Z, 1)
            })
        };
        // GetFullPath gives a bare file name a directory, so CreateDirectory does not receive an
        // empty path.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath))!);
        File.WriteAllText(filePath, JsonSerializer.Serialize(doc, new JsonSerializerOptions { WriteIndented = true }));
    }

    /// <summary>
    /// Standalone interactive 3D HTML (Plotly), in the caller's display units. Loads Plotly from the
    /// CDN; the .json export is the no-network fallback. The well name is escaped before it is placed
    /// in the inline script, and the numbers are machine-generated.
    /// </summary>
    public static void ExportPlotlyHtml(Well well, IReadOnlyList<SurveyStation> stations, string filePath,
                                        DisplayUnits? units = null)
    {
        // The path is computed, numeric data, so it can never become HTML/JS-significant;
        // the operator strings are encoded when placed.
        units ??= DisplayUnits.Current;
        var pts = BuildPath(stations);
        // Position axes (N/E/TVD) carry the operator's own unit (ft or m); InvariantCulture keeps
        // the decimal point machine-parseable.
        string ic(double ft) => units.FromBase(ft, Q.PositionFt).ToString("F2", CultureInfo.InvariantCulture);
        string xs = string.Join(",", pts.Select(p => ic(p.X)));
        string ys = string.Join(",", pts.Select(p => ic(p.Y)));
        string zs = string.Join(",", pts.Select(p => ic(p.Z)));    // TVD positive down; the reversed z-axis puts the surface on top
        // The name sits inside single-quoted JS strings, so it must go through Js.
        string name = Js(well.Name);
        string axisLabel = Js(units.Unit(Q.PositionFt));           // an explicit scale label, not just an axis name

        string html =
"<!doctype html>\n<html lang=\"en\">\n<head><meta charset=\"utf-8\"><title>3D trajectory</title>\n" +
 "<script src=\"https://cdn.plot.ly/plotly-2.35.2.min.js\"></script></head>\n<body>\n<div id=\"p\"></div>\n<script>\n" +
 "var x=[" + xs + "],y=[" + ys + "],z=[" + zs + "];\n" +
 // Pin the background to white so the export does not inherit the host page's dark theme.
 "var plot=document.getElementById('p');\n" +
 "Plotly.newPlot(plot,[{type:'scatter3d',mode:'lines',x:x,y:y,z:z," +
 "line:{width:4,color:z,colorscale:'Viridis'}}],\n" +
 "{title:'" + name + " — 3D trajectory', paper_bgcolor:'#ffffff', plot_bgcolor:'#ffffff',\n" +
 "font:{color:'#1c1c1e'}, scene:{bgcolor:'#ffffff',\n" +
 "xaxis:{title:'East ('+'" + axisLabel + "'+')'},yaxis:{title:'North ('+'" + axisLabel + "'+')'},\n" +
 "zaxis:{title:'TVD ('+'" + axisLabel + "'+')',autorange:'reversed'},\n" +
 "aspectratio:{x:1,y:1,z:0.8}}});\n" +
 "var t=document.createElement('title');t.textContent='" + name + " — 3D trajectory';document.head.appendChild(t);\n" +
 "</script></body></html>\n";

        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath))!);
        // UTF-8 with a BOM keeps the em dash in the title readable when the file is opened
        // directly.
        File.WriteAllText(filePath, html, new UTF8Encoding(true));
    }

    /// <summary>Well names are operator-supplied; escape everything embedded in the inline script.</summary>
    private static string Js(string s) => s.Replace(@"\", @"\\").Replace("'", @"\'").Replace("<", @"\x3c");
}
