/*
 * Recognises a fixed-layout native CALVORIX workbook by the label text at four cells. When it
 * matches, it registers mappings from source cell addresses to report field paths on the preview.
 * TryApply calls Matches first and returns false without touching the preview when the layout
 * differs. Plain mappings go through ExcelImportDetector.Add, and computed ones go through
 * AddDerived with a transform, operand cells and a review note. Repeating sections are walked over
 * fixed row and column ranges, and the loop position or a running counter gives the index in each
 * target list.
 */
using System.Text.RegularExpressions;
namespace VeldaNex.Core.Import;
internal static class ExcelNativeProfile
{
    public static bool Matches(ExcelSourceSheet source)
    {
        // Normalises a label before comparing it: trims, drops trailing periods and colons,
        // collapses whitespace and upper-cases, so " Report  No.: " becomes "REPORT NO".
        static string Label(string value) => Regex.Replace(value.Trim().TrimEnd('.', ':'), @"\s+", " ").ToUpperInvariant();
        return Label(source.Text("AH1")) is "REPORT NO" or "REPORT NUMBER" or "REPORT #"
            && Label(source.Text("AH2")) == "REPORT DATE" && Label(source.Text("A11")) == "DRILL STRING"
            && Label(source.Text("AE29")) is "PRODUCT" or "PRODUCT NAME";
    }
    public static bool TryApply(ExcelReportPreview p)
    {
        if (!Matches(p.Source)) return false;
        // The layout is fixed, so the mapping is marked as not needing manual review.
        p.Profile = "VeldaNex / MudPro native CALVORIX"; p.RequiresMappingReview = false;
        // The part argument selects one slash-separated piece of the cell; -1 maps the whole cell.
        void Label(string cell, string path, int part = -1) => ExcelImportDetector.Add(p, cell, path, "", part, "");
        // The note stored with a derived mapping depends on the transform, so reviewers see how
        // the value was computed.
        void Derived(string cell, string path, ExcelValueTransform transform, params string[] operands) =>
            ExcelImportDetector.AddDerived(p, cell, path, transform,
                transform == ExcelValueTransform.PriorUsage ? "Prior-day usage = source cumulative minus daily usage." :
                transform == ExcelValueTransform.Divide ? "Unit price derived from source cost / usage; verify." :
                "Native CALVORIX interpretation; verify.", operands);
        foreach (var (cell, path) in new[] {
            ("AM1","Report.ReportNumber"),("A10","Well.Name"),("E7","Well.Operator"),("X7","Well.Contractor"),
            ("AM5","Well.Rig"),("P10","Well.FieldBlock"),("AL10","Well.CountyArea"),("AW10","Well.StateProvince"),
            ("BC10","Well.Country"),("AA10","Well.SectionTownship"),("E8","Well.ReportFor"),("X8","Well.ContractorReportFor"),
            ("AM3","Report.WellSheet.General.ReportTime"),("AQ7","Report.WellSheet.General.Engineer"),("AQ8","Report.WellSheet.General.Email"),
            ("AM6","Report.WellSheet.General.Activity"),("AW1","Report.WellSheet.General.MdFt"),("AW2","Report.WellSheet.General.TvdFt"),
            ("AW3","Report.WellSheet.General.IncDeg"),("AW4","Report.WellSheet.General.AziDeg"),("G22","Report.WellSheet.General.WobLbf"),
            ("G23","Report.Drilling.RotatingWeightLbf"),("G24","Report.Drilling.SlackOffWeightLbf"),("G25","Report.Drilling.PickUpWeightLbf"),
            ("G26","Report.WellSheet.General.Rpm"),("G27","Report.Drilling.RopFtPerHr"),("AW20","Report.Pump.TotalRateGpm"),
            ("BF20","Report.Pump.PumpPressurePsi"),("A75","Report.RecommendedTourTreatments"),("AM12","Report.WellSheet.Bit.Manufacturer"),
            ("AM13","Report.WellSheet.Bit.Type"),("AM14","Report.WellSheet.Bit.BitNumber"),("AM15","Report.WellSheet.Bit.SizeIn"),("AM16","Report.WellSheet.Bit.DepthOutFt"),
            ("N25","Report.Volume.ActivePits[0].VolumeBbl"),
            ("BF86","Report.Volume.Summary.StartVolBbl"),("BF89","Report.Volume.Transfers[0].Bbl"),("BF90","Report.Volume.Transfers[1].Bbl"),
            ("AE75","Report.Remarks"),("A77","Report.RecapRemarks"),("A78","Report.InternalNotes"),("AT73","Report.Inventory.Totals.DailyTotal"),
            ("BD73","Report.Inventory.Totals.CumulativeTotal")})
            Label(cell, path);
        Derived("AM2", "Report.ReportDate", ExcelValueTransform.UsDate); Derived("AM4", "Well.SpudDate", ExcelValueTransform.UsDate);
        // The tax rate is mapped only when AO73 has text, and is derived as a percentage ratio
        // using AJ73 as the operand.
        if (p.Source.Text("AO73").Length > 0) Derived("AO73", "Report.Inventory.Totals.TaxRatePercent", ExcelValueTransform.RatioPercent, "AJ73");
        // Rows 13 to 19 hold three tables side by side: drill string uses all seven rows (indices
        // 0 to 6), cased hole uses rows 13 to 16 (0 to 3) and open hole uses rows 18 to 19 (0 to
        // 1). Each entry is mapped only when its key cell has text.
        for (int r = 13; r <= 19; r++)
        {
            string path = $"Report.WellSheet.DrillString[{r - 13}]";
            if (p.Source.Text("A" + r).Length > 0)
            {
                Label("A" + r, path + ".Description"); Label("F" + r, path + ".OdIn"); Label("J" + r, path + ".IdIn"); Label("N" + r, path + ".LengthFt");
            }
            if (r <= 16 && p.Source.Text("R" + r).Length > 0)
            {
                path = $"Report.WellSheet.CasedHole[{r - 13}]"; Label("R" + r, path + ".Description"); Label("W" + r, path + ".OdIn");
                Label("AA" + r, path + ".TopFt"); Label("AE" + r, path + ".ShoeFt");
            }
            // Open-hole rows share columns R, W, AA and AE with the cased-hole block above, but
            // are keyed on W rather than R.
            if (r >= 18 && p.Source.Text("W" + r).Length > 0)
            {
                path = $"Report.WellSheet.OpenHole[{r - 18}]"; Label("R" + r, path + ".Description"); Label("W" + r, path + ".IdIn");
                Label("AA" + r, path + ".MdFt"); Label("AE" + r, path + ".WashoutPercent");
            }
        }
        // The nozzle cell holds sizes joined by '/', so "12/12/13" maps Nozzles32nd[0] to [2],
        // each pointing at its own part of AI19; at most ten parts are mapped.
        string[] nozzles = p.Source.Text("AI19").Split('/');
        for (int i = 0; i < Math.Min(10, nozzles.Length); i++) Label("AI19", $"Report.WellSheet.Nozzles32nd[{i}]", i);
        // Each pump occupies one column (AW, AZ, BC, BF for pumps 0 to 3), and rows 12 to 19 hold
        // its fields.
        foreach (var (s, n) in new[] { ("AW", 0), ("AZ", 1), ("BC", 2), ("BF", 3) })
        {
            string path = $"Report.Pump.Pumps[{n}]";
            foreach (var (col, field) in new[] { (12,"Name"),(13,"LinerIdIn"),(14,"RodOdIn"),(15,"StrokeLengthIn"),(16,"EfficiencyPercent"),(17,"StrokePerMin"),(18,"DisplacementBblPerStroke"),(19,"RateGpm") })
                Label(s + col, path + "." + field);
            // InUse is derived with the Positive transform from the strokes-per-minute cell, and
            // only when that cell has text.
            if (p.Source.Text(s + "17").Length > 0) Derived(s + "17", path + ".InUse", ExcelValueTransform.Positive);
        }
        // Four sample columns map to Samples[0] to [3]. Rows 39 and 40 are handled separately, and
        // rows 57 and 61 are not mapped.
        string[] mudSamples = { "O", "S", "W", "AA" };
        for (int n = 0; n < mudSamples.Length; n++)
        {
            string s = mudSamples[n]; string path = $"Report.Mud.Samples[{n}]";
            foreach (var (col, field) in new[] { (30,"SampleFrom"),(31,"TimeSampleTaken"),(32,"FlowlineTempF"),(33,"DepthFt"),(34,"MudWeightPpg"),
                (35,"FunnelViscositySecQt"),(36,"TempForPvF"),(37,"PlasticViscosityCp"),(38,"YieldPointLbPer100ft2"),
                (41,"Gel10Sec"),(42,"Gel10Min"),(43,"Gel30Min"),(44,"ApiFiltrateMl"),(45,"ApiCake32nd"),(46,"TempHthpF"),
                (47,"HthpFiltrateMl"),(48,"HthpCake32nd"),(49,"SolidsPercent"),(50,"OilPercent"),(51,"WaterPercent"),(52,"SandPercent"),
                (53,"MbtLbPerBbl"),(54,"Ph"),(55,"MudAlkalinityPm"),(56,"FiltrateAlkalinityPf"),(58,"CalciumMgPerL"),(59,"ChloridesMgPerL"),(60,"HardnessMgPerL"),(62,"PotassiumMgPerL") })
                Label(s + col, path + "." + field);
            // Rows 39 and 40 each hold three slash-separated Fann readings, and only the parts
            // present are mapped; "45/30" on row 39 maps Fann600 and Fann300 only.
            foreach (var (row, names) in new[] { (39, new[]{"Fann600","Fann300","Fann200"}), (40, new[]{"Fann100","Fann6","Fann3"}) })
                for (int i = 0; i < names.Length; i++) if (p.Source.Text(s + row).Split('/').Length > i) Label(s + row, path + "." + names[i], i);
        }
        // Separate counters keep the product and service lists dense when the two kinds of row
        // interleave or blank rows are skipped.
        int product = 0, service = 0;
        for (int r = 30; r <= 49; r++)
        {
            // A row without a product name is skipped and uses up no index.
            if (p.Source.Text("AE" + r).Length == 0) continue;
            string path;
            // A row with no stock columns is a service or engineering row, which the exporter writes
            // after the products with only usage, cumulative and cost.
            if (p.Source.Text("AP" + r).Length == 0 && p.Source.Text("AS" + r).Length == 0 && p.Source.Text("AV" + r).Length == 0)
            {
                path = $"Report.Inventory.Services[{service++}]";
                foreach (var (col, field) in new[] { ("AE","Name"),("AY","Usage"),("BE","Cost") })
                    Label(col + r, path + "." + field);
                // Cumulative is derived with the PriorUsage transform from BB, with the usage cell
                // on the same row as operand.
                Derived("BB" + r, path + ".Cumulative", ExcelValueTransform.PriorUsage, "AY" + r);
                // Price is derived only when the usage cell has text, so there is a divisor for
                // the cost.
                if (p.Source.Text("AY" + r).Length > 0) Derived("BE" + r, path + ".Price", ExcelValueTransform.Divide, "AY" + r);
                continue;
            }
            path = $"Report.Inventory.Products[{product++}]";
            foreach (var (col, field) in new[] { ("AE","Product"),("AP","Initial"),("AS","Received"),("AV","Final"),("AY","Used"),("BE","Cost") })
                Label(col + r, path + "." + field);
            Derived("BB" + r, path + ".Cumulative", ExcelValueTransform.PriorUsage, "AY" + r);
            if (p.Source.Text("AY" + r).Length > 0) Derived("BE" + r, path + ".Price", ExcelValueTransform.Divide, "AY" + r);
        }
        // Additions take rows 86 to 92 (indices 0 to 6) and losses take rows 86 to 94 (0 to 8),
        // mapped whether or not the cells hold values.
        for (int r = 86; r <= 94; r++)
        {
            if (r <= 92) Label("AL" + r, $"Report.Volume.Additions[{r - 86}].Bbl");
            Label("AV" + r, $"Report.Volume.Losses[{r - 86}].Bbl");
        }
        // This warning is added whenever the profile applies, whatever the workbook contains.
        p.Warnings.Add("Native CALVORIX does not contain complete inventory package/price or tank metadata. Unit prices inferred from daily cost/usage are flagged; unrepresented source data remains in provenance.");
        return true;
    }
}
