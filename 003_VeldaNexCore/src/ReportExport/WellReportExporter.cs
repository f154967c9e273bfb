/*
 * Writes a daily report's well geometry into a workbook in two ways. WriteWellGeometry fills fixed
 * cells of the template report sheet with at most as many non-empty rows per table as the template
 * holds. AddWellReportSheet adds a separate "Well geometry" sheet listing every non-empty row, but
 * only when some table has more rows than fit. Its helpers share an ExportState passed by
 * reference that carries the sheet, the next row and the unit objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Entities;
namespace ReportExport;
internal static class WellReportExporter
{
	public const string WellGeometryTitle = "Well geometry";

	/// <summary>
	/// These are the template table capacities; the Take calls and the overflow test in
	/// AddWellReportSheet repeat the values 4, 2 and 7 as literals, so all of them must change
	/// together.
	/// </summary>
	private const int TemplateCasedHoleRows = 4;

	private const int TemplateOpenHoleRows = 2;

	private const int TemplateDrillStringRows = 7;

	private static IEnumerable<CasedHoleRow> GetCasedHoleRows(WellReportData data)
	{
		// A row counts only if it has a non-blank description or any measured value, so wholly
		// empty rows are skipped both in the template and in the overflow count.
		return data.CasedHole.Where((CasedHoleRow row) => !string.IsNullOrWhiteSpace(row.Description) || row.OdIn.HasValue || row.IdIn.HasValue || row.WeightLbPerFt.HasValue || row.TopFt.HasValue || row.ShoeFt.HasValue || row.LengthFt.HasValue);
	}

	private static IEnumerable<OpenHoleRow> GetOpenHoleRows(WellReportData data)
	{
		return data.OpenHole.Where((OpenHoleRow row) => !string.IsNullOrWhiteSpace(row.Description) || row.IdIn.HasValue || row.MdFt.HasValue || row.WashoutPercent.HasValue);
	}

	private static IEnumerable<DrillStringRow> GetDrillStringRows(WellReportData data)
	{
		return data.DrillString.Where((DrillStringRow row) => !string.IsNullOrWhiteSpace(row.Description) || row.OdIn.HasValue || row.IdIn.HasValue || row.WeightLbPerFt.HasValue || row.LengthFt.HasValue);
	}

	public static void WriteWellGeometry(IXLWorksheet worksheet, WellReportData sheet)
	{
		if (sheet != null)
		{
			// Cased hole rows fill template rows 13 to 16, with description, OD, top and shoe in
			// columns 18, 23, 27 and 31; weight, ID and length are not written here.
			int row = 13;
			foreach (CasedHoleRow casedRow in GetCasedHoleRows(sheet).Take(4))
			{
				CalvorixTemplateExporter.WriteText(worksheet, row, 18, casedRow.Description);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 23, casedRow.OdIn);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 27, casedRow.TopFt);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 31, casedRow.ShoeFt);
				row++;
			}
			// Open hole rows fill rows 18 and 19 in the same four columns.
			row = 18;
			foreach (OpenHoleRow openRow in GetOpenHoleRows(sheet).Take(2))
			{
				CalvorixTemplateExporter.WriteText(worksheet, row, 18, openRow.Description);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 23, openRow.IdIn);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 27, openRow.MdFt);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 31, openRow.WashoutPercent);
				row++;
			}
			// Drill string rows reuse rows 13 to 19 but sit in columns 1, 6, 10 and 14, beside the
			// other two tables.
			row = 13;
			foreach (DrillStringRow stringRow in GetDrillStringRows(sheet).Take(7))
			{
				CalvorixTemplateExporter.WriteText(worksheet, row, 1, stringRow.Description);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 6, stringRow.OdIn);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 10, stringRow.IdIn);
				CalvorixTemplateExporter.WriteNumber(worksheet, row, 14, stringRow.LengthFt);
				row++;
			}
		}
	}

	public static void AddWellReportSheet(XLWorkbook workbook, DailyReport report, Well well, DisplayUnits units, WorkbookDisplayUnits cellWriter)
	{
		// The helpers take this struct by ref, so their RowIndex increments carry back here.
		ExportState initial = default(ExportState);
		initial.Units = units;
		initial.CellWriter = cellWriter;
		ExportState state = initial;
		WellReportData wellSheet = report.WellSheet;
		if (wellSheet != null)
		{
			List<CasedHoleRow> casedRows = GetCasedHoleRows(wellSheet).ToList();
			List<OpenHoleRow> openRows = GetOpenHoleRows(wellSheet).ToList();
			List<DrillStringRow> stringRows = GetDrillStringRows(wellSheet).ToList();
			// The extra sheet is added only when a table overflows its template rows, and it then
			// lists all three tables in full, not only the one that overflowed.
			if (casedRows.Count > 4 || openRows.Count > 2 || stringRows.Count > 7)
			{
				state.Worksheet = workbook.Worksheets.Add(WellGeometryTitle);
				state.Worksheet.Cell(1, 1).Value = $"{well.Name} - Daily Report #{report.ReportNumber} - Well Geometry";
				state.Worksheet.Range(1, 1, 1, 7).Merge().Style.Font.SetBold().Font.SetFontSize(14.0);
				state.Worksheet.Cell(2, 1).Value = "Reported Geometry - Full List";
				state.Worksheet.Range(2, 1, 2, 7).Merge().Style.Alignment.WrapText = true;
				// Row 3 stays empty, and the sections start at row 4.
				state.RowIndex = 4;
				WriteSectionHeader("Casing / Tubing", new(string, string, string)[7]
				{
					("Description", null, null),
					("OD", "in", null),
					("Weight", "lb/ft", "kg/m"),
					("ID", "in", null),
					("Top", "ft", null),
					("Shoe / Bottom", "ft", null),
					("ft", "ft", null)
				}, ref state);
				foreach (CasedHoleRow casedRow in casedRows)
				{
					state.Worksheet.Cell(state.RowIndex, 1).Value = casedRow.Description ?? "";
					WriteValue(2, casedRow.OdIn, "in", null, ref state);
					WriteValue(3, casedRow.WeightLbPerFt, "lb/ft", "kg/m", ref state);
					WriteValue(4, casedRow.IdIn, "in", null, ref state);
					WriteValue(5, casedRow.TopFt, "ft", null, ref state);
					WriteValue(6, casedRow.ShoeFt, "ft", null, ref state);
					WriteValue(7, casedRow.LengthFt, "ft", null, ref state);
					state.RowIndex++;
				}
				// Leaves one blank row between sections. With 5 cased rows, 1 open row and 0 drill
				// string rows: cased title row 4, headers 5, data 6 to 10; open title 12, headers
				// 13, data 14; drill title 16, headers 17; RowIndex ends at 18.
				state.RowIndex++;
				WriteSectionHeader("Open Hole / Hole Section", new(string, string, string)[4]
				{
					("Description", null, null),
					("ID", "in", null),
					("MD", "ft", null),
					("Washout", null, null)
				}, ref state);
				foreach (OpenHoleRow openRow in openRows)
				{
					state.Worksheet.Cell(state.RowIndex, 1).Value = openRow.Description ?? "";
					WriteValue(2, openRow.IdIn, "in", null, ref state);
					WriteValue(3, openRow.MdFt, "ft", null, ref state);
					// Washout gets the plain number only, without the CellWriter call that the
					// other numeric columns receive.
					CalvorixTemplateExporter.WriteNumber(state.Worksheet, state.RowIndex, 4, openRow.WashoutPercent);
					state.RowIndex++;
				}
				state.RowIndex++;
				WriteSectionHeader("Drill String", new(string, string, string)[5]
				{
					("Description", null, null),
					("OD", "in", null),
					("Weight", "lb/ft", "kg/m"),
					("ID", "in", null),
					("ft", "ft", null)
				}, ref state);
				foreach (DrillStringRow stringRow in stringRows)
				{
					state.Worksheet.Cell(state.RowIndex, 1).Value = stringRow.Description ?? "";
					WriteValue(2, stringRow.OdIn, "in", null, ref state);
					WriteValue(3, stringRow.WeightLbPerFt, "lb/ft", "kg/m", ref state);
					WriteValue(4, stringRow.IdIn, "in", null, ref state);
					WriteValue(5, stringRow.LengthFt, "ft", null, ref state);
					state.RowIndex++;
				}
				state.Worksheet.Column(1).Width = 32.0;
				state.Worksheet.Columns(2, 7).Width = 17.0;
				// Heights are fitted first and row 2 is then fixed at 30, so the wrapped subtitle
				// keeps that height.
				state.Worksheet.Rows(1, state.RowIndex).AdjustToContents();
				state.Worksheet.Row(2).Height = 30.0;
				state.Worksheet.PageSetup.PaperSize = XLPaperSize.A4Paper;
				state.Worksheet.PageSetup.PageOrientation = XLPageOrientation.Landscape;
				// One page wide, with no limit on the number of pages downward.
				state.Worksheet.PageSetup.FitToPages(1, 0);
				// RowIndex is one past the last written row, so the print area ends at RowIndex -
				// 1, which is row 17 in the example above.
				state.Worksheet.PageSetup.PrintAreas.Add(1, 1, state.RowIndex - 1, 7);
			}
		}
	}

	private static void WriteSectionHeader(string title, (string Name, string Unit, string SourceUnit)[] columns, ref ExportState state)
	{
		state.Worksheet.Cell(state.RowIndex, 1).Value = title;
		// The title is merged across seven columns whatever the section's own column count.
		state.Worksheet.Range(state.RowIndex, 1, state.RowIndex, 7).Merge().Style.Font.SetBold();
		state.RowIndex++;
		int column = 0;
		while (column < columns.Length)
		{
			(string Name, string Unit, string SourceUnit) tuple = columns[column];
			string name = tuple.Name;
			string unit = tuple.Unit;
			string sourceUnit = tuple.SourceUnit;
			// A column with a unit gets its name followed by the text from Units.Unit in brackets;
			// a null unit leaves the bare name.
			state.Worksheet.Cell(state.RowIndex, column + 1).Value = ((unit == null) ? name : $"{name} [{state.Units.Unit(unit, sourceUnit)}]");
			column++;
		}
		// Only as many header cells as the section has columns are bolded.
		state.Worksheet.Range(state.RowIndex, 1, state.RowIndex, columns.Length).Style.Font.SetBold();
		state.RowIndex++;
	}

	private static void WriteValue(int column, decimal? value, string unit, string source, ref ExportState state)
	{
		// Writes the raw value, then passes the same cell with its unit and source unit to
		// CellWriter.Number.
		CalvorixTemplateExporter.WriteNumber(state.Worksheet, state.RowIndex, column, value);
		state.CellWriter.Number(state.Worksheet, state.RowIndex, column, unit, source);
	}

	/// <summary>
	/// This is a struct, so each helper takes it by ref; passed by value, the row advance would be
	/// lost on return.
	/// </summary>
	private struct ExportState
	{
		public IXLWorksheet Worksheet;

		public int RowIndex;

		public DisplayUnits Units;

		public WorkbookDisplayUnits CellWriter;
	}
}
