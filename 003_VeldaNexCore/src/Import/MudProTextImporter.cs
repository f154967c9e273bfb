/*
 * Applies pasted key/value text to a daily report and its well. Apply splits the text into lines,
 * picks a tab or comma separator for each, and passes the key and value to ApplyOne. ApplyOne
 * normalizes the key and writes the value into the matching report, well sheet or well field.
 * Apply counts accepted lines and collects warnings for lines without a separator and for
 * unmatched keys. Numeric fields go through Number, so an unparsable value clears the field yet
 * still counts as updated.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Import;

public static class MudProTextImporter
{
    public sealed class ImportTextResult
    {
        public int FieldsUpdated { get; init; }
        public IReadOnlyList<string> Warnings { get; init; } = Array.Empty<string>();
    }

    public static ImportTextResult Apply(DailyReport report, Well well, string pastedText)
    {
        var warnings = new List<string>();
        var updated = 0;
        // The well sheet is created before General is read, so a report without one can still be
        // filled.
        report.WellSheet ??= new WellReportData();
        var general = report.WellSheet.General;

        // Splitting on both CR and LF with RemoveEmptyEntries drops the empty pieces that CRLF
        // endings leave.
        foreach (var raw in pastedText.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries))
        {
            var line = raw.Trim();
            if (line.Length == 0 || line.StartsWith('#')) continue;
            // A tab wins over a comma, and only the first separator splits. For example,
            // "Remarks,a, b" gives key "Remarks" and value "a, b".
            var separator = line.IndexOf('\t') >= 0 ? '\t' : line.IndexOf(',') >= 0 ? ',' : '\0';
            if (separator == '\0') { warnings.Add("Unbekanntes Trennzeichen: " + line); continue; }
            var key = line[..line.IndexOf(separator)].Trim();
            var value = line[(line.IndexOf(separator) + 1)..].Trim();
            // A line with a blank key, such as ",5", is skipped with no warning and no count.
            if (String.IsNullOrWhiteSpace(key)) continue;
            // Counts are per line, so a repeated key counts twice and the later value wins.
            if (ApplyOne(key, value, report, general, well)) updated++;
            else warnings.Add("Nicht zugeordnet: " + key);
        }

        return new ImportTextResult { FieldsUpdated = updated, Warnings = warnings };
    }

    private static bool ApplyOne(string key, string value, DailyReport report, WellGeneralData general, Well? well)
    {
        // Case, spaces, underscores, hyphens and slashes are removed. For example, "Current MD"
        // becomes "currentmd" and "Depth_Drilled-Ft" becomes "depthdrilledft".
        var normalized = key.ToLowerInvariant().Replace(" ", "").Replace("_", "").Replace("-", "").Replace("/", "");
        switch (normalized)
        {
            case "activity": general.Activity = value; return true;
            case "engineer": general.Engineer = value; return true;
            // The measured depth is written both to the sheet's general data and to the report
            // itself.
            case "mdft": case "md": case "currentmd": general.MdFt = Number(value); report.MeasuredDepthFt = general.MdFt; return true;
            case "tvdft": general.TvdFt = Number(value); return true;
            case "inc": case "inclination": general.IncDeg = Number(value); return true;
            case "azi": case "azimuth": general.AziDeg = Number(value); return true;
            case "formation": general.Formation = value; return true;
            case "drillinginterval": case "interval": general.DrillingInterval = value; return true;
            case "depthdrilledft": general.DepthDrilledFt = Number(value); return true;
            case "tfa": report.WellSheet ??= new WellReportData(); report.WellSheet.TfaIn2 = Number(value); return true;
            case "remarks": report.Remarks = value; return true;
            case "recapremarks": report.RecapRemarks = value; return true;
            case "recommendedtourtreatments": report.RecommendedTourTreatments = value; return true;
            case "internalnotes": report.InternalNotes = value; return true;
            case "handovernotes": report.HandoverNotes = value; return true;
            // With a null well, operator and rig keys fall through, fail the nozzle test and end
            // as warnings.
            case "operator" when well is not null: well.Operator = value; return true;
            case "rig" when well is not null: well.Rig = value; return true;
        }
        // The digits after "nozzle" give a slot from 1 to 10. For example, "Nozzle 3" becomes
        // "nozzle3", which gives slot 3. "nozzle0", "nozzle11" and a bare "nozzle" are rejected.
        if (normalized.StartsWith("nozzle", StringComparison.Ordinal) && Int32.TryParse(normalized.AsSpan(6), out var nozzleNumber) && nozzleNumber >= 1 && nozzleNumber <= 10)
        {
            report.WellSheet ??= new WellReportData();
            WellReportDataNormalizer.EnsureStructure(report.WellSheet);
            while (report.WellSheet.Nozzles32nd.Count < nozzleNumber) report.WellSheet.Nozzles32nd.Add(null);
            report.WellSheet.Nozzles32nd[nozzleNumber - 1] = Number(value);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Parsing uses the current culture. A failed parse returns null, which clears the target
    /// field.
    /// </summary>
    private static decimal? Number(string value) => Decimal.TryParse(value, out var result) ? result : null;
}
