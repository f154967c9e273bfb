using System.Globalization;
using System.Text;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Survey;

/// <summary>Survey stations from CSV text: one station a line as MD, Inc, Azi[, TVD] (comma, semicolon or
/// tab separated, invariant numbers); lines whose MD is not a number (headers, blanks) are skipped.</summary>
public static class SurveyCsvImporter
{
    public static List<SurveyStation> Parse(string content)
    {
        var stations = new List<SurveyStation>();
        foreach (var line in content.Split('\n'))
        {
            var f = line.Trim().Split(line.Contains(';') ? ';' : line.Contains('\t') ? '\t' : ',');
            decimal? N(int i) => i < f.Length && decimal.TryParse(f[i].Trim().Trim('"'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : null;
            if (N(0) is not { } md) continue;
            stations.Add(new SurveyStation { MdFt = md, IncDeg = N(1), AziDeg = N(2), TvdFt = N(3) });
        }
        return stations;
    }
}

/// <summary>Survey stations as CSV text with a header line, the layout SurveyCsvImporter reads.</summary>
public static class SurveyCsvExporter
{
    public static string ToCsv(IEnumerable<SurveyStation> stations)
    {
        var sb = new StringBuilder("MD (ft),Inc (deg),Azi (deg),TVD (ft)\n");
        foreach (var s in stations)
            sb.Append(string.Join(",", new[] { s.MdFt, s.IncDeg, s.AziDeg, s.TvdFt }.Select(v => v?.ToString(CultureInfo.InvariantCulture) ?? ""))).Append('\n');
        return sb.ToString();
    }
}
