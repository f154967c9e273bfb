/*
 * Locates the report worksheet of a workbook and prepares the workbook for export. FindReport
 * picks the sheet, and PrepareForExport is then given that sheet. It drops blank sheets around it,
 * names it "Report" where that name is free, moves it first and makes it the only selected and
 * active tab.
 */
using System;
using System.Linq;
using ClosedXML.Excel;
namespace VeldaNex.Core.Excel;
public static class CalvorixWorkbookSheets
{
	public const string ReportSheetName = "Report";

	public const string TemplateReportSheetName = "Sheet2";

	public static readonly string[] ReportSheetCandidates = new string[2] { "Report", "Sheet2" };

	public static IXLWorksheet FindReport(XLWorkbook wb)
	{
		string[] reportSheetCandidates = ReportSheetCandidates;
		foreach (string candidate in reportSheetCandidates)
		{
			// Matching ignores case, and candidates are tried in array order, so a "report" sheet
			// wins over a "Sheet2" sheet wherever each one sits; with neither present the first
			// worksheet is used.
			IXLWorksheet iXLWorksheet = wb.Worksheets.FirstOrDefault((IXLWorksheet c) => c.Name.Equals(candidate, StringComparison.OrdinalIgnoreCase));
			if (iXLWorksheet != null)
			{
				return iXLWorksheet;
			}
		}
		return wb.Worksheet(1);
	}

	public static void PrepareForExport(XLWorkbook wb, IXLWorksheet report)
	{
		// ToList takes a snapshot so sheets can be deleted during the loop; the report itself is
		// kept even when blank.
		foreach (IXLWorksheet item in wb.Worksheets.Where((IXLWorksheet c) => c != report && IsBlank(c)).ToList())
		{
			item.Delete();
		}
		// Renames only when the name differs exactly and no other sheet already holds "Report" in
		// any case. For example, a sheet named "report" becomes "Report", while "Sheet2" next to
		// an existing "REPORT" sheet keeps its name.
		if (!report.Name.Equals("Report", StringComparison.Ordinal) && !wb.Worksheets.Any((IXLWorksheet c) => c != report && c.Name.Equals("Report", StringComparison.OrdinalIgnoreCase)))
		{
			report.Name = "Report";
		}
		report.Position = 1;
		foreach (IXLWorksheet worksheet in wb.Worksheets)
		{
			worksheet.TabSelected = worksheet == report;
			worksheet.TabActive = worksheet == report;
		}
	}

	private static bool IsBlank(IXLWorksheet c)
	{
		// Blank means no cell with contents and no picture, so cells that carry only formatting
		// still count as blank.
		if (!c.CellsUsed(XLCellsUsedOptions.Contents).Any())
		{
			return !c.Pictures.Any();
		}
		return false;
	}
}
