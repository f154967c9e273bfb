/*
 * Builds WITSML-style XML documents with LINQ to XML from a well and its daily report sheet, and
 * saves each document as its own file. ExportWellPackage is the entry point for a full set: it
 * creates the target folder and always writes the fluids report. It then writes the trajectory,
 * wellbore geometry, tubular and mud log files only when the sheet has qualifying rows, and
 * returns the paths in the order they were written. Each exporter builds its own XDocument with
 * the same declaration and the same well-name and rig header elements, then hands it to Write.
 * Where the report's WellSheet is null, an empty WellReportData stands in so that every section
 * reads as having no rows.
 */
using System.Text;
using System.Xml.Linq;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Geology;
using VeldaNex.Core.Witsml;

namespace VeldaNex.Core.Export;

/// <summary>
/// Generates WITSML XML documents organised like a file-based export: one file per
/// category (fluids report, trajectory, wellbore geometry, tubular, mud log).
/// </summary>
public static class WitsmlExportService
{
    /// <summary>Write the fluids report for one day.</summary>
    public static void ExportFluidsReport(Well well, DailyReport report, string filePath)
    {
        // A null Mud is replaced by a default MudProperties so the reads below need no null
        // checks. EnsureStructure is called before CalculationSample is read, so keep that order.
        var mud = report.Mud ?? new MudProperties();
        mud.EnsureStructure();
        var sheet = report.WellSheet ?? new WellReportData();
        // Most fluid values come from this sample, but a few fields have fallbacks. Measured depth
        // prefers the report's own value over the sheet's General MdFt. Mud weight prefers the
        // sample over the mud-level value. A missing rig name becomes "VeldaNex". The date is set
        // to midnight and formatted with the sortable "s" pattern, so the time part is always
        // 00:00:00. Gels and pH go through Num as plain text rather than Measure, so a null gives
        // an empty element.
        var sample = mud.CalculationSample;
        var doc = new XDocument(
            new XDeclaration(WitsmlXmlHelpers.XmlVersion, WitsmlXmlHelpers.XmlEncoding, "yes"),
            new XElement(
                WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.FluidsReportRoot,
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameWell, well.Name),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameBha, well.Rig ?? "VeldaNex"),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.DTim, report.ReportDate.ToDateTime(TimeOnly.MinValue).ToString("s")),
                WitsmlXmlHelpers.Measure("md", report.MeasuredDepthFt ?? sheet.General.MdFt, "ft"),
                WitsmlXmlHelpers.Measure("tvd", sheet.General.TvdFt, "ft"),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.GeolSource, report.ReportNumber),
                new XElement(
                    WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Fluids,
                    new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.FluidType, mud.MudSystemType),
                    WitsmlXmlHelpers.Measure("mudWeight", sample.MudWeightPpg ?? mud.MudWeightPpg, "ppg"),
                    WitsmlXmlHelpers.Measure("funnelVisc", sample.FunnelViscositySecQt, "s/qt"),
                    WitsmlXmlHelpers.Measure("plasticVisc", sample.PlasticViscosityCp, "cP"),
                    WitsmlXmlHelpers.Measure("yieldPoint", sample.YieldPointLbPer100ft2, "lbf/100ft2"),
                    new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Gels10s, Num(sample.Gel10Sec)),
                    new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Gels10m, Num(sample.Gel10Min)),
                    new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Ph, Num(sample.Ph)),
                    WitsmlXmlHelpers.Measure("chloride", sample.ChloridesMgPerL, "mg/l"),
                    WitsmlXmlHelpers.Measure("lowGravitySolids", sample.LgsPercent, "%"),
                    WitsmlXmlHelpers.Measure("highGravitySolids", sample.HgsPercent, "%"),
                    WitsmlXmlHelpers.Measure("oil", sample.OilPercent, "%"),
                    WitsmlXmlHelpers.Measure("water", sample.WaterPercent, "%"),
                    new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Comments, report.Remarks ?? ""))));

        // The document is only saved once it is fully built.
        Write(filePath, doc);
    }

    /// <summary>Write the full set of WITSML files for a well using the well's name.</summary>
    public static IReadOnlyList<string> ExportWellPackage(Well well, DailyReport report, string directory)
    {
        // CreateDirectory does nothing if the folder already exists.
        Directory.CreateDirectory(directory);
        // The sanitized name is used in every file name. For example, "A/B " becomes "A_B" because
        // the slash is replaced and the trailing space is trimmed.
        var safe = Sanitize(well.Name);
        var files = new List<string>();

        // The fluids report is written unconditionally and is always the first path in the
        // returned list.
        var fluidsPath = Path.Combine(directory, $"ReportFluides{safe}.witsml");
        ExportFluidsReport(well, report, fluidsPath);
        files.Add(fluidsPath);

        var sheet = report.WellSheet ?? new WellReportData();

        // A null MdFt counts as 0 here, so a survey with only zero or null depths produces no
        // trajectory file. ExportTrajectory itself keeps any non-null depth, including 0.
        if (sheet.Survey.Any(r => (r.MdFt ?? 0) > 0))
        {
            var trajPath = Path.Combine(directory, $"Trajectoire{safe}.witsml");
            ExportTrajectory(well, sheet, trajPath);
            files.Add(trajPath);
        }

        // WB‑Geometry — skip when there are no cased‑hole / open-hole rows
        if (sheet.CasedHole.Any(r => (r.IdIn ?? 0) > 0) ||
            sheet.OpenHole.Any(r => (r.IdIn ?? 0) > 0))
        {
            // This condition uses the same IdIn > 0 filter that ExportWbGeometry applies to its
            // rows.
            var wbPath = Path.Combine(directory, $"GeometrieTrouPuits{safe}.witsml");
            ExportWbGeometry(well, sheet, wbPath);
            files.Add(wbPath);
        }

        // String — only when rows exist
        if (sheet.DrillString.Any(r => (r.OdIn ?? 0) > 0))
        {
            // Here only OdIn > 0 triggers the file, whereas ExportTubular also keeps rows that
            // have only a positive IdIn. A sheet whose string rows all have ID but no OD therefore
            // gets no tubular file.
            var strPath = Path.Combine(directory, $"GarniturePuits{safe}.witsml");
            ExportTubular(well, sheet, strPath);
            files.Add(strPath);
        }

        // Any formation row triggers the mud log, whatever its values, because ExportMudLog
        // applies no filter.
        var formationsCount = sheet.Formations.Count;
        if (formationsCount > 0)
        {
            var logPath = Path.Combine(directory, $"JournalBoue{safe}.witsml");
            ExportMudLog(well, sheet, logPath);
            files.Add(logPath);
        }

        // Only the files actually written are listed, in the order they were written.
        return files;
    }

    /// <summary>Write trajectory / survey station file.</summary>
    public static void ExportTrajectory(Well well, WellReportData sheet, string filePath)
    {
        // Stations without a measured depth are dropped, and the rest are written in ascending
        // depth order, whatever order the sheet stored them in.
        var stations = sheet.Survey.Where(r => r.MdFt is not null).OrderBy(r => r.MdFt).ToList();
        var doc = new XDocument(
            new XDeclaration(WitsmlXmlHelpers.XmlVersion, WitsmlXmlHelpers.XmlEncoding, "yes"),
            new XElement(
                WitsmlXmlHelpers.Ns + "trajectory",
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameWell, well.Name),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameBha, well.Rig ?? "VeldaNex"),
                stations.Select(r => new XElement(
                    WitsmlXmlHelpers.Ns + "trajectoryStation",
                    WitsmlXmlHelpers.Measure("md", r.MdFt, "ft"),
                    WitsmlXmlHelpers.Measure("tvd", r.TvdFt, "ft"),
                    WitsmlXmlHelpers.Measure("incl", r.IncDeg, "deg"),
                    WitsmlXmlHelpers.Measure("azi", r.AziDeg, "deg")))));

        Write(filePath, doc);
    }

    /// <summary>Export well‑bore geometry (cased + open hole sections).</summary>
    public static void ExportWbGeometry(Well well, WellReportData sheet, string filePath)
    {
        // Cased-hole sections are added first and open-hole sections after them, each group in
        // sheet order.
        var elements = new List<XElement>();

        // Rows with a null or non-positive IdIn are skipped. Other null measures are still passed
        // to Measure as they are.
        foreach (var row in sheet.CasedHole.Where(r => (r.IdIn ?? 0) > 0))
        {
            elements.Add(new XElement(
                WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.WbGeom,
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.SName, "casing"),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Desc, row.Description ?? "Casing"),
                WitsmlXmlHelpers.Measure("idTubular", row.IdIn, "in"),
                WitsmlXmlHelpers.Measure("odTubular", row.OdIn, "in"),
                WitsmlXmlHelpers.Measure("mdTop", row.TopFt, "ft"),
                WitsmlXmlHelpers.Measure("mdBottom", row.ShoeFt, "ft"),
                WitsmlXmlHelpers.Measure("length", row.LengthFt, "ft")));
        }

        // Open-hole sections carry only an ID and a bottom depth taken from MdFt, with no OD, top
        // or length.
        foreach (var row in sheet.OpenHole.Where(r => (r.IdIn ?? 0) > 0))
        {
            elements.Add(new XElement(
                WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.WbGeom,
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.SName, "open_hole"),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Desc, row.Description ?? "Open Hole"),
                WitsmlXmlHelpers.Measure("idTubular", row.IdIn, "in"),
                WitsmlXmlHelpers.Measure("mdBottom", row.MdFt, "ft")));
        }

        var doc = new XDocument(
            new XDeclaration(WitsmlXmlHelpers.XmlVersion, WitsmlXmlHelpers.XmlEncoding, "yes"),
            new XElement(
                WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.WellBores,
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameWell, well.Name),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameBha, well.Rig ?? "VeldaNex"),
                elements));

        Write(filePath, doc);
    }

    /// <summary>Export mud log (formation tops) — WITSML‑style marker child elements.</summary>
    public static void ExportMudLog(Well well, WellReportData sheet, string filePath)
    {
        // One marker is written per formation, in list order and with no filtering. A null
        // lithology code is written as "SH" and a null description as empty text.
        var markers = sheet.Formations.Select(f => new XElement(
            WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.MarkerElem,
            WitsmlXmlHelpers.Measure("mdTop", f.TopMdFt, "ft"),
            WitsmlXmlHelpers.Measure("mdBottom", f.BottomMdFt, "ft"),
            new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.SimpleName, f.LithologyCode ?? "SH"),
            new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.Desc, f.DisplayName),
            new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.MarkerDescription, f.Description ?? "")));

        var doc = new XDocument(
            new XDeclaration(WitsmlXmlHelpers.XmlVersion, WitsmlXmlHelpers.XmlEncoding, "yes"),
            new XElement(
                WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.WellLogs,
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameWell, well.Name),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameBha, well.Rig ?? "VeldaNex"),
                markers));

        Write(filePath, doc);
    }

    /// <summary>Export tubular components (string / drill‑pipe) report.</summary>
    public static void ExportTubular(Well well, WellReportData sheet, string filePath)
    {
        // A string row is kept when either its OD or its ID is positive. A row where both are null
        // or zero is left out.
        var components = sheet.DrillString.Where(r =>
            (r.OdIn ?? 0) > 0 || (r.IdIn ?? 0) > 0).Select(r => new XElement(
            WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.TubularComp,
            new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.SName, r.Description ?? "Tubular"),
            WitsmlXmlHelpers.Measure("odTubular", r.OdIn, "in"),
            WitsmlXmlHelpers.Measure("idTubular", r.IdIn, "in"),
            WitsmlXmlHelpers.Measure("length", r.LengthFt, "ft"),
            WitsmlXmlHelpers.Measure("weight", r.WeightLbPerFt, "lbf/ft")));

        var doc = new XDocument(
            new XDeclaration(WitsmlXmlHelpers.XmlVersion, WitsmlXmlHelpers.XmlEncoding, "yes"),
            new XElement(
                WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.TubularElem,
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameWell, well.Name),
                new XElement(WitsmlXmlHelpers.Ns + WitsmlXmlHelpers.NameBha, well.Rig ?? "VeldaNex"),
                components));

        Write(filePath, doc);
    }

    private static void Write(string filePath, XDocument document)
    {
        // GetFullPath makes a bare file name resolve against the current directory, so there is
        // always a folder to create. For example, "out.witsml" resolves to the current directory.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath))!);
        // The UTF8Encoding instance is created with BOM emission on, so each file starts with a
        // UTF-8 byte order mark.
        File.WriteAllText(filePath, document.ToString(), new UTF8Encoding(encoderShouldEmitUTF8Identifier: true));
    }

    /// <summary>
    /// A null value becomes an empty string. Any other value is formatted by NumberDisplay.Format
    /// with 10 as its second argument.
    /// </summary>
    private static string Num(decimal? value) => value is null ? "" : NumberDisplay.Format(value, 10);

    private static string Sanitize(string value)
    {
        // Each character the platform forbids in file names is replaced with an underscore before
        // trimming. A name made only of whitespace therefore ends up empty, giving names such as
        // "ReportFluides.witsml".
        foreach (var c in Path.GetInvalidFileNameChars())
            value = value.Replace(c, '_');
        return value.Trim();
    }
}
