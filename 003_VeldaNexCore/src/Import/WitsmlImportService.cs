/*
 * Turns a WITSML XML file or string into an import result holding one well and one daily report.
 * The document is parsed, the object kinds it contains are detected, and each kind present fills
 * part of a single shared WellReportData: the fluids report first, then trajectory, wellbore
 * geometry, mud log and tubular assembly. The fluids step must run first because it creates the
 * report and a sheet carrying measured and true vertical depth, which the mud log step reads when
 * choosing the current formation. Load and parse errors are rethrown as MudProImportException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Geology;
using VeldaNex.Core.Witsml;
using VeldaNex.Core.WellFiles;

namespace VeldaNex.Core.Import;

/// <summary>
/// Holds no fields, so every call builds its own well, report and sheet objects.
/// </summary>
public static class WitsmlImportService
{
    public static bool LooksLikeWitsml(string path) => DetectKinds(path) != WitsmlDocumentKind.None;

    /// <summary>
    /// Uses HasFlag, so a file holding a fluids report plus other objects still counts.
    /// </summary>
    public static bool LooksLikeFluidsReport(string path)
        => DetectKinds(path).HasFlag(WitsmlDocumentKind.FluidsReport);

    public static WitsmlDocumentKind DetectKinds(string path) => WitsmlXmlHelpers.DetectKinds(path);

    /// <summary>
    /// The existence check comes first so a missing path gives FileNotFoundException rather than a
    /// parse error; the well name falls back to the file name without extension, e.g. "A-12" for
    /// "A-12.xml".
    /// </summary>
    public static VeldaNexImportResult Import(string xmlPath)
    {
        if (!File.Exists(xmlPath)) throw new FileNotFoundException("WITSML file not found.", xmlPath);
        XDocument document;
        try { document = XDocument.Load(xmlPath); }
        catch (Exception ex) { throw new MudProImportException("Could not parse WITSML XML: " + ex.Message); }
        return ImportDocument(document, Path.GetFileNameWithoutExtension(xmlPath));
    }

    public static VeldaNexImportResult ImportFromXml(string xml, string? fallbackWellName = null)
    {
        // Whitespace-only input is rejected here, before XDocument.Parse would fail on it.
        if (string.IsNullOrWhiteSpace(xml)) throw new MudProImportException("WITSML XML is empty.");
        XDocument document;
        try { document = XDocument.Parse(xml); }
        catch (Exception ex) { throw new MudProImportException("Could not parse WITSML XML: " + ex.Message); }
        return ImportDocument(document, fallbackWellName ?? "WITSML import");
    }

    private static VeldaNexImportResult ImportDocument(XDocument document, string fallbackWellName)
    {
        var kinds = WitsmlXmlHelpers.DetectKinds(document);
        if (kinds == WitsmlDocumentKind.None)
            throw new MudProImportException("No supported WITSML logs or reports found in this XML file.");

        var root = document.Root ?? throw new MudProImportException("WITSML XML has no root element.");
        // Tries a wellName value on the root, then on the first element below the root in document
        // order, then the caller's fallback.
        var wellName = WitsmlXmlHelpers.TextValue(root, "wellName")
                       ?? WitsmlXmlHelpers.TextValue(root.Descendants().FirstOrDefault(), "wellName")
                       ?? fallbackWellName
                       ?? "WITSML import";
        var rigName = WitsmlXmlHelpers.TextValue(root, "rigName")
                      ?? WitsmlXmlHelpers.TextValue(root.Descendants().FirstOrDefault(), "rigName");

        var well = new Well { Name = wellName, Rig = rigName };
        var wellSheet = new WellReportData();
        MudProperties? mud = null;
        DailyReport? report = null;

        // The fluids report's own sheet replaces the empty one, so its MD and TVD reach the later
        // steps.
        if (kinds.HasFlag(WitsmlDocumentKind.FluidsReport))
        {
            report = ImportFluidsReport(root, wellName);
            mud = report.Mud;
            wellSheet = report.WellSheet ?? wellSheet;
        }

        if (kinds.HasFlag(WitsmlDocumentKind.Trajectory))
            ImportTrajectory(root, wellSheet);

        if (kinds.HasFlag(WitsmlDocumentKind.WbGeometry))
            ImportWbGeometry(root, wellSheet);

        if (kinds.HasFlag(WitsmlDocumentKind.MudLog))
            ImportMudLog(root, wellSheet);

        if (kinds.HasFlag(WitsmlDocumentKind.Tubular))
            ImportTubularAssembly(root, wellSheet);

        // Without a fluids report a default report is built: number 1, dated today, with fresh mud
        // properties.
        if (report is null)
        {
            report = new DailyReport
            {
                ReportNumber = 1,
                ReportDate = DateOnly.FromDateTime(DateTime.Today),
                Mud = mud ?? new MudProperties(),
                WellSheet = wellSheet
            };
        }

        // Makes sure the report carries the sheet the later steps filled, even if the fluids step
        // left WellSheet null.
        report.WellSheet = wellSheet;
        if (mud is not null)
            report.Mud = mud;

        // Labels follow the enum's declaration order, skipping None; a file with two kinds gives
        // "WITSML <first label>, <second label> XML".
        var formatParts = string.Join(", ", Enum.GetValues<WitsmlDocumentKind>()
            .Where(k => k != WitsmlDocumentKind.None && kinds.HasFlag(k))
            .Select(k => k.Label()));

        return new VeldaNexImportResult
        {
            Well = well,
            Reports = [report],
            SourceFormat = "WITSML " + formatParts + " XML"
        };
    }

    /// <summary>
    /// Reads only the first fluidsReport element; any further ones are ignored.
    /// </summary>
    private static DailyReport ImportFluidsReport(XElement root, string wellName)
    {
        var report = WitsmlXmlHelpers.FirstDescendantNamed(root, "fluidsReport")
            ?? throw new MudProImportException("WITSML XML does not contain a fluidsReport element.");

        // A missing or unparseable date falls back to today, and a missing report number to 1.
        var reportDate = WitsmlXmlHelpers.ParseDate(WitsmlXmlHelpers.TextValue(report, "dTim")) ?? DateOnly.FromDateTime(DateTime.Today);
        var reportNo = WitsmlXmlHelpers.ParseInt(WitsmlXmlHelpers.TextValue(report, "reportNo")) ?? 1;
        // Values are stored as the helper returns them; no unit conversion happens in this method.
        var mdFt = WitsmlXmlHelpers.MeasureValue(report, "md");
        var tvdFt = WitsmlXmlHelpers.MeasureValue(report, "tvd");

        var mudCheck = WitsmlXmlHelpers.FirstElementNamed(report, "mudCheck");
        var mud = new MudProperties();
        // Samples[0] is indexed below, so this call must leave at least one sample in place.
        mud.EnsureStructure();
        if (mudCheck is not null)
            mud.MudSystemType = WitsmlXmlHelpers.TextValue(mudCheck, "type") ?? mud.MudSystemType;
        var sample = mud.Samples[0];
        // Only the first sample is filled, and an absent child sets its property to null.
        if (mudCheck is not null)
        {
            sample.MudWeightPpg = WitsmlXmlHelpers.MeasureValue(mudCheck, "mudWeight");
            sample.FunnelViscositySecQt = WitsmlXmlHelpers.MeasureValue(mudCheck, "funnelVisc");
            sample.PlasticViscosityCp = WitsmlXmlHelpers.MeasureValue(mudCheck, "plasticVisc");
            sample.YieldPointLbPer100ft2 = WitsmlXmlHelpers.MeasureValue(mudCheck, "yieldPoint");
            sample.Gel10Sec = WitsmlXmlHelpers.MeasureValue(mudCheck, "gel10s");
            sample.Gel10Min = WitsmlXmlHelpers.MeasureValue(mudCheck, "gel10m");
            sample.Ph = WitsmlXmlHelpers.MeasureValue(mudCheck, "ph");
            sample.ChloridesMgPerL = WitsmlXmlHelpers.MeasureValue(mudCheck, "chloride");
            sample.LgsPercent = WitsmlXmlHelpers.MeasureValue(mudCheck, "lowGravitySolids");
            sample.HgsPercent = WitsmlXmlHelpers.MeasureValue(mudCheck, "highGravitySolids");
            sample.OilPercent = WitsmlXmlHelpers.MeasureValue(mudCheck, "oil");
            sample.WaterPercent = WitsmlXmlHelpers.MeasureValue(mudCheck, "water");
        }

        return new DailyReport
        {
            ReportNumber = reportNo,
            ReportDate = reportDate,
            MeasuredDepthFt = mdFt,
            Remarks = WitsmlXmlHelpers.TextValue(report, "remark")
                      ?? WitsmlXmlHelpers.TextValue(mudCheck, "remark"),
            Mud = mud,
            WellSheet = new WellReportData
            {
                General = new WellGeneralData { MdFt = mdFt, TvdFt = tvdFt }
            }
        };
    }

    /// <summary>
    /// Stations without an MD are skipped and the rest are sorted by MD ascending; an empty
    /// trajectory leaves any existing survey untouched.
    /// </summary>
    private static void ImportTrajectory(XElement root, WellReportData wellSheet)
    {
        var trajectory = WitsmlXmlHelpers.FirstDescendantNamed(root, "trajectory");
        if (trajectory is null) return;

        var stations = new List<SurveyStation>();
        // Matches on local name, ignoring namespace and case, at any depth below the trajectory.
        foreach (var station in trajectory.Descendants().Where(e => e.Name.LocalName.Equals("trajectoryStation", StringComparison.OrdinalIgnoreCase)))
        {
            var md = WitsmlXmlHelpers.MeasureValue(station, "md");
            if (md is null) continue;
            stations.Add(new SurveyStation
            {
                MdFt = md,
                IncDeg = WitsmlXmlHelpers.MeasureValue(station, "incl"),
                AziDeg = WitsmlXmlHelpers.MeasureValue(station, "azi"),
                TvdFt = WitsmlXmlHelpers.MeasureValue(station, "tvd")
            });
        }

        if (stations.Count > 0)
            wellSheet.Survey = stations.OrderBy(s => s.MdFt).ToList();
    }

    private static void ImportWbGeometry(XElement root, WellReportData wellSheet)
    {
        var wbGeometry = WitsmlXmlHelpers.FirstDescendantNamed(root, "wbGeometry");
        if (wbGeometry is null) return;

        var casings = new List<CasedHoleRow>();
        var openHoles = new List<OpenHoleRow>();
        foreach (var sections in wbGeometry.Descendants().Where(e => e.Name.LocalName.Equals("wbGeometrySection", StringComparison.OrdinalIgnoreCase)))
        {
            var type = WitsmlXmlHelpers.TextValue(sections, "type") ?? string.Empty;
            // The tubular inner diameter is preferred, with the hole diameter as the fallback.
            var diameter = WitsmlXmlHelpers.MeasureValue(sections, "idTubular") ?? WitsmlXmlHelpers.MeasureValue(sections, "diaHole");
            var bottomMd = WitsmlXmlHelpers.MeasureValue(sections, "mdBottom");
            var topMd = WitsmlXmlHelpers.MeasureValue(sections, "mdTop");
            var length = WitsmlXmlHelpers.MeasureValue(sections, "length");

            // A casing needs "casing" in its type and a positive diameter; with no mdTop, no
            // mdBottom and length 1500, top is 0, the shoe is 1500 and the length is 1500.
            if (type.Contains("casing", StringComparison.OrdinalIgnoreCase) && diameter is > 0)
            {
                var top = topMd ?? 0m;
                var bottom = bottomMd ?? top + (length ?? 0m);
                casings.Add(new CasedHoleRow
                {
                    Description = WitsmlXmlHelpers.TextValue(sections, "description") ?? type,
                    IdIn = diameter,
                    OdIn = WitsmlXmlHelpers.MeasureValue(sections, "odTubular"),
                    TopFt = top,
                    ShoeFt = bottom,
                    LengthFt = length ?? bottom - top
                });
            }
            else if (diameter is > 0 && (bottomMd is > 0 || length is > 0))
            {
                openHoles.Add(new OpenHoleRow
                {
                    Description = WitsmlXmlHelpers.TextValue(sections, "description") ?? "Open hole",
                    IdIn = diameter,
                    MdFt = bottomMd ?? ((topMd ?? 0m) + (length ?? 0m))
                });
            }
        }

        // Lists shorter than five are padded with blank rows up to five; longer lists are kept
        // whole.
        if (casings.Count > 0)
        {
            while (casings.Count < 5) casings.Add(new CasedHoleRow());
            wellSheet.CasedHole = casings;
        }

        if (openHoles.Count > 0)
        {
            while (openHoles.Count < 5) openHoles.Add(new OpenHoleRow());
            wellSheet.OpenHole = openHoles;
        }
    }

    private static void ImportMudLog(XElement root, WellReportData wellSheet)
    {
        // The program's own mud log holds its lithology rows directly under mudLog.
        var geologyInterval = WitsmlXmlHelpers.FirstDescendantNamed(root, "geologyInterval")
            ?? WitsmlXmlHelpers.FirstDescendantNamed(root, WitsmlXmlHelpers.WellLogs);
        // No lithology container means the sheet's formations stay as they were.
        if (geologyInterval is null) return;

        var intervals = new List<FormationInterval>();
        // Every lithology element becomes a row, even one with no depths or name.
        foreach (var section in geologyInterval.Descendants().Where(e => e.Name.LocalName.Equals("lithology", StringComparison.OrdinalIgnoreCase)))
        {
            var top = WitsmlXmlHelpers.MeasureValue(section, "mdTop");
            var bottom = WitsmlXmlHelpers.MeasureValue(section, "mdBottom");
            // The name comes from lithologyName, then the SimpleName element, then description.
            var description = WitsmlXmlHelpers.TextValue(section, "lithologyName")
                ?? WitsmlXmlHelpers.TextValue(section, WitsmlXmlHelpers.SimpleName)
                ?? WitsmlXmlHelpers.TextValue(section, "description");
            intervals.Add(new FormationInterval
            {
                TopMdFt = top,
                BottomMdFt = bottom,
                LithologyCode = description,
                Description = WitsmlXmlHelpers.TextValue(section, "remark")
            });
        }

        if (intervals.Count > 0)
        {
            wellSheet.Formations = intervals;
            // The current formation is the interval with the smallest top whose bottom is at or
            // below the well MD; a null bottom or unknown MD always qualifies, and a null top
            // sorts as 0. With MD 8000 and intervals 0–5000, 5000–9000 and 9000–12000, the second
            // is chosen.
            var current = intervals.Where(i => i.BottomMdFt is null || wellSheet.General.MdFt is null || i.BottomMdFt >= wellSheet.General.MdFt)
                .OrderBy(i => i.TopMdFt ?? 0)
                .FirstOrDefault();
            if (current is not null)
                wellSheet.General.Formation = current.DisplayName;
        }
    }

    /// <summary>
    /// Reads only the first assembly element named by TubularElem; its components are found at any
    /// depth.
    /// </summary>
    private static void ImportTubularAssembly(XElement root, WellReportData wellSheet)
    {
        var assembly = WitsmlXmlHelpers.FirstDescendantNamed(root, WitsmlXmlHelpers.TubularElem);
        if (assembly is null) return;

        var rows = new List<DrillStringRow>();
        foreach (var component in assembly.Descendants().Where(e => e.Name.LocalName.Equals("tubularComponent", StringComparison.OrdinalIgnoreCase)))
        {
            var od = WitsmlXmlHelpers.MeasureValue(component, "odTubular");
            var id = WitsmlXmlHelpers.MeasureValue(component, "idTubular");
            var length = WitsmlXmlHelpers.MeasureValue(component, "length");
            // A component with neither OD nor ID is skipped, but one with just one of them is
            // kept.
            if (od is null && id is null) continue;
            rows.Add(new DrillStringRow
            {
                Description = WitsmlXmlHelpers.TextValue(component, "type") ?? WitsmlXmlHelpers.TextValue(component, "description"),
                OdIn = od,
                IdIn = id,
                LengthFt = length,
                WeightLbPerFt = WitsmlXmlHelpers.MeasureValue(component, "weight")
            });
        }

        if (rows.Count > 0)
        {
            while (rows.Count < 9) rows.Add(new DrillStringRow());
            wellSheet.DrillString = rows;
        }
    }
}
