/*
 * Writes one worksheet that sets two wells side by side, report by report, with mud weight and
 * cost per foot for each. Each well's reports are localized and turned into a series by
 * WellComparisonEngine. The series are written as rows from row 4 under a header in row 3, and the
 * header cells are then formatted for the local mud-weight and cost-per-foot units.
 */
using ClosedXML.Excel;

using VeldaNex.Core.Entities;

using VeldaNex.Core.Excel;

using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;



public static class WellComparisonChartExporter

{

    public static void Export(Well wellA, IReadOnlyList<DailyReport> reportsA, Well wellB, IReadOnlyList<DailyReport> reportsB, string filePath)

    {

        var localUnits = new UnitConverter(null);

        // Each series is built from the localized reports rather than the caller's list.
        var seriesA = WellComparisonEngine.BuildSeries(wellA, reportsA.Select(r => UnitConverter.LocalizeForCurrentCulture(r)).ToList());

        var seriesB = WellComparisonEngine.BuildSeries(wellB, reportsB.Select(r => UnitConverter.LocalizeForCurrentCulture(r)).ToList());



        // A bare file name gives an empty directory, so nothing is created in that case.
        var dir = Path.GetDirectoryName(filePath);

        if (!string.IsNullOrEmpty(dir))

            Directory.CreateDirectory(dir);



        using var workbook = new XLWorkbook();

        var sheet = workbook.Worksheets.Add(global::VeldaNex.Core.TextCatalog.ComparisonCharts);



        sheet.Cell(1, 1).Value = seriesA.WellName + global::VeldaNex.Core.TextCatalog.VsPrefix + seriesB.WellName;

        sheet.Cell(3, 1).Value = TextCatalog.Report;

        sheet.Cell(3, 2).Value = seriesA.WellName + global::VeldaNex.Core.TextCatalog.MudWeightSuffix;

        sheet.Cell(3, 3).Value = seriesA.WellName + global::VeldaNex.Core.TextCatalog.CostPerFootSuffix;

        sheet.Cell(3, 4).Value = seriesB.WellName + global::VeldaNex.Core.TextCatalog.MudWeightSuffix;

        sheet.Cell(3, 5).Value = seriesB.WellName + global::VeldaNex.Core.TextCatalog.CostPerFootSuffix;



        // Rows run to the length of the longer series, and the shorter one gets null points. With
        // 5 points for A and 8 for B, rows 4 to 11 are written and rows 9 to 11 fill only B's
        // columns.
        var maxCount = Math.Max(seriesA.Points.Count, seriesB.Points.Count);

        var rowIdx = 4;



        for (var i = 0; i < maxCount; i++)

        {

            var a = i < seriesA.Points.Count ? seriesA.Points[i] : null;

            var b = i < seriesB.Points.Count ? seriesB.Points[i] : null;

            // The report number comes from A, then from B, then from the 1-based position when
            // neither point has one.
            sheet.Cell(rowIdx, 1).Value = a?.ReportNumber ?? b?.ReportNumber ?? i + 1;

            sheet.Cell(rowIdx, 2).Value = a?.MudWeightPpg;

            sheet.Cell(rowIdx, 3).Value = a?.CostPerFoot;

            sheet.Cell(rowIdx, 4).Value = b?.MudWeightPpg;

            sheet.Cell(rowIdx, 5).Value = b?.CostPerFoot;

            rowIdx++;

        }



        // These calls run after the data rows; the cost-per-foot headers are passed with
        // CostPerFootHeaderSuffix, not the CostPerFootSuffix text written in row 3 above.
        localUnits.FormatLocalEditorCell(sheet, 3, 2, seriesA.WellName + global::VeldaNex.Core.TextCatalog.MudWeightSuffix, UnitSystem.MudWeight);
        localUnits.FormatLocalEditorCell(sheet, 3, 3, seriesA.WellName + global::VeldaNex.Core.TextCatalog.CostPerFootHeaderSuffix, UnitSystem.CostPerFoot);
        localUnits.FormatLocalEditorCell(sheet, 3, 4, seriesB.WellName + global::VeldaNex.Core.TextCatalog.MudWeightSuffix, UnitSystem.MudWeight);
        localUnits.FormatLocalEditorCell(sheet, 3, 5, seriesB.WellName + global::VeldaNex.Core.TextCatalog.CostPerFootHeaderSuffix, UnitSystem.CostPerFoot);

        sheet.Columns().AdjustToContents();

        WorkbookDisplaySettings.Apply(workbook, null);

        workbook.SaveAs(filePath);

    }

}
