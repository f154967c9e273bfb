/*
 * Supplies the fixed labels, number formats and phrase fragments that the sheet writers and the
 * Word exporter place in report output. The row labels are returned by methods, and the writers
 * compare against these exact strings, so a changed label also changes which rows are found. The
 * Word exporter pieces are constants that get concatenated around values. Their leading and
 * trailing spaces, and the separators made of dashes or middle dots, are part of the printed
 * layout.
 */
using VeldaNex.Core.Formulas;

namespace Resources;

/// <summary>
/// Readable report texts of the CALVORIX sheet writers and the Word exporter. The volume, circulation and
/// bit-hydraulics labels are the row labels ReportOutputEngine emits, which the writers match exactly.
/// </summary>
internal static class JsonPropertyNames
{
    // ReportOutputEngine volume rows and circulation paths (WellSheetWriter rows 22-27).
    public static string DrillStringCapacity() => "String";
    public static string AnnulusCapacityBblLf() => "Annulus";
    public static string AnnulusCapacityCuFtLf() => "Below Bit";
    public static string SuctionToSurfaceMin() => "Pits";
    public static string DrillPipeDisplacement() => "Displacement";
    public static string AnnularVolume() => "Hole";
    public static string SurfaceLineToKelly() => "Active + below";
    public static string KellyToBitMin() => "Annulus + below";
    public static string BitToSuctionMin() => "Total system";
    public static string ToTdStk() => "System";
    /// <summary>
    /// The format "0" prints a whole number, so 12 prints "12" and 12.4 also prints "12".
    /// </summary>
    public static string NozzleNumberFormat() => "0";

    // ReportOutputEngine bit hydraulics rows (MudSheetWriter rows 96-103, 105).
    public static string BitHydraulicsLabel1() => "Bit type";
    public static string BitHydraulicsLabel2() => "TFA (in²)";
    public static string BitHydraulicsLabel3() => "Nozzle vel. (ft/s)";
    public static string BitHydraulicsLabel4() => "Impact force (lbf)";
    public static string BitHydraulicsLabel5() => "P. drop (psi)";
    public static string BitHydraulicsLabel6() => "HHP bit (HP)";
    public static string BitHydraulicsLabel7() => "HSI";
    public static string BitHydraulicsLabel8() => "Sys HHP (HP)";
    public static string BitHydraulicsLabel9() => "BH ECD (ppg)";
    /// <summary>
    /// Always prints one decimal and adds a second only when it is non-zero: 10 prints "10.0" and
    /// 10.25 prints "10.25".
    /// </summary>
    public static string MudWeightNumberFormat() => "0.0#";
    /// <summary>
    /// The leading space separates the unit from the number it follows.
    /// </summary>
    public static string PpgUnitSuffix() => " ppg";

    // Word exporter.
    public const string Empty = "", ZeroString = "0";
    /// <summary>
    /// These reuse UnitSymbols constants, so the unit text in the Word export matches the symbols
    /// used by the formulas.
    /// </summary>
    public const string DepthFt = UnitSymbols.Foot, OilChemDensity = UnitSymbols.Ppg, RheologyViscosity = "Viscosity";
    /// <summary>
    /// This custom date format puts month first, then day and four-digit year. In .NET custom
    /// formats the "/" is replaced by the culture's date separator.
    /// </summary>
    public const string UnitsReference_Format_Odyyyy = "MM/dd/yyyy";
    public const string ReportWordExporter_CalvorixTemplateMissing_FileNotFoundException = "The CALVORIX template workbook was not found.";
    public const string ReportWordExporter_CalvorixSvgImageAltText_Name = "CALVORIX report";
    /// <summary>
    /// This is the DrawingML picture namespace from the Office Open XML standard, which marks
    /// graphic data in a Word drawing as a picture.
    /// </summary>
    public const string ReportWordExporter_GraphicDataUri_HttpsSchemas_OpenXmlOrgDrawingmlPresentationml2006Picture = "http://schemas.openxmlformats.org/drawingml/2006/picture";
    public const string ReportWordExporter_Fmt_Empty = "", ReportWordExporter_Fmt_Space = " ", ReportWordExporter_Fmt_em = " — ";
    /// <summary>
    /// The two-space prefixes indent these fragments under the heading line they follow.
    /// </summary>
    public const string ReportWordExporter_Fmt_WellPrefix = "Well: ", ReportWordExporter_Fmt_ReportsColon = "Reports: ", ReportWordExporter_Fmt_TotalDepthColon = "  Total depth drilled: ";
    public const string ReportWordExporter_Fmt_CostsTotalSelected = "Total cost of selected reports: ", ReportWordExporter_Fmt_CumulativeLatest = "  Cumulative (latest): ";
    public const string ReportWordExporter_Fmt_CalvorixReports = "CALVORIX reports", ReportWordExporter_Fmt_In = "#";
    public const string ReportWordExporter_Fmt_Interval = "  Interval: ", ReportWordExporter_Fmt_MdColonSpace = "  MD: ", ReportWordExporter_Fmt_MWColonSpace = "  MW: ";
    public const string ReportWordExporter_Fmt_PVColonSpace = "  PV: ", ReportWordExporter_Fmt_DailyNl = "  Daily: ", ReportWordExporter_Fmt_CumDollarEquals = "  Cum = ";
    public const string ReportWordExporter_Fmt_Remarks = "Remarks: ", ReportWordExporter_Fmt_BitRunSummary = "Interval summary", ReportWordExporter_Fmt_Reports = " · ";
    /// <summary>
    /// Both constants begin with a space because each one is appended directly after a number.
    /// </summary>
    public const string ReportWordExporter_Fmt_TotalDepthEquals = " reports · depth drilled = ", ReportWordExporter_Fmt_TotalCostEquals = " · total cost = ";
    public const string ReportWordExporter_Fmt_SelectedCostSummary = "Cost summary of the selection", ReportWordExporter_Fmt_ProductPackageServiceEngineeringEquals = "Products = ";
    public const string ReportWordExporter_Fmt_OslashPackage = " · Packages = ", ReportWordExporter_Fmt_OslashService = " · Services = ", ReportWordExporter_Fmt_OslashEngineering = " · Engineering = ";
}
