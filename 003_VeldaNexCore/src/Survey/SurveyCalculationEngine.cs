using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Survey;

/// <summary>
/// Survey TVD by minimum curvature from a vertical tie-in at surface. Rows keep their order and
/// identity; rows without MD are left as they are.
/// </summary>
public static class SurveyCalculationEngine
{
    private static double Rad(decimal? deg) => (double)(deg ?? 0m) * Math.PI / 180d;

    public static List<SurveyStation> Recalculate(IReadOnlyList<SurveyStation> stations)
    {
        double md = 0d, tvd = 0d, inc = 0d, azi = 0d;
        foreach (var s in stations.Where(s => s.MdFt is not null).OrderBy(s => s.MdFt!.Value))
        {
            double md2 = (double)s.MdFt!.Value, inc2 = Rad(s.IncDeg), azi2 = Rad(s.AziDeg);
            var dMd = md2 - md;
            if (dMd > 0d)
            {
                var dl = Math.Acos(Math.Clamp(Math.Cos(inc2 - inc) - Math.Sin(inc) * Math.Sin(inc2) * (1d - Math.Cos(azi2 - azi)), -1d, 1d));
                var rf = dl < 1e-6 ? 1d : 2d / dl * Math.Tan(dl / 2d);
                tvd += dMd / 2d * (Math.Cos(inc) + Math.Cos(inc2)) * rf;
            }
            s.TvdFt = Math.Round((decimal)tvd, 2);
            (md, inc, azi) = (md2, inc2, azi2);
        }
        return stations.ToList();
    }

    /// <summary>Largest dogleg severity (°/100 ft) between consecutive stations with MD, in MD order;
    /// null with fewer than two such stations.</summary>
    public static SurveyAnalysis Analyze(IReadOnlyList<SurveyStation> stations)
    {
        var pts = stations.Where(s => s.MdFt is not null).OrderBy(s => s.MdFt!.Value).ToList();
        decimal? max = null;
        for (int i = 1; i < pts.Count; i++)
        {
            var dMd = (double)(pts[i].MdFt!.Value - pts[i - 1].MdFt!.Value);
            if (dMd <= 0d) continue;
            double i1 = Rad(pts[i - 1].IncDeg), i2 = Rad(pts[i].IncDeg), da = Rad(pts[i].AziDeg) - Rad(pts[i - 1].AziDeg);
            var dl = Math.Acos(Math.Clamp(Math.Cos(i2 - i1) - Math.Sin(i1) * Math.Sin(i2) * (1d - Math.Cos(da)), -1d, 1d));
            var dls = Math.Round((decimal)(dl * 180d / Math.PI * 100d / dMd), 2);
            if (max is null || dls > max) max = dls;
        }
        return new SurveyAnalysis(max);
    }

    /// <summary>TVD at an MD, interpolated between stations; below the last station the last
    /// inclination is held. Null when no station has MD and TVD.</summary>
    public static decimal? TvdAtMd(IReadOnlyList<SurveyStation> stations, decimal md)
    {
        var pts = stations.Where(s => s.MdFt is not null && s.TvdFt is not null).OrderBy(s => s.MdFt!.Value).ToList();
        if (pts.Count == 0) return null;
        SurveyStation prev = new() { MdFt = 0m, TvdFt = 0m, IncDeg = 0m };
        foreach (var p in pts)
        {
            if (md <= p.MdFt)
            {
                var span = p.MdFt!.Value - prev.MdFt!.Value;
                return span <= 0m ? p.TvdFt : prev.TvdFt + (p.TvdFt - prev.TvdFt) * (md - prev.MdFt.Value) / span;
            }
            prev = p;
        }
        return prev.TvdFt + (md - prev.MdFt!.Value) * (decimal)Math.Cos(Rad(prev.IncDeg));
    }
}

public sealed record SurveyAnalysis(decimal? MaxDoglegDegPer100Ft);
