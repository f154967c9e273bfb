// Regenerates Resources/LORVAREL_CALVORIX_Template.xlsm with the layout its writers assume: a print area of
// A1:BH105 fitted to one Legal page, narrow columns so the 60-column grid fits the page at a readable scale, and each
// label or value cell merged rightwards up to the next cell that holds a label or that a writer fills (the writers
// write merged cells through their top-left anchor). The cells the writers write stay where they are;
// a few labels move to the cells the writers relabel (below).
// Run from the repository root: dotnet run 003_VeldaNexCore/tools/make-calvorix-template.cs
#:project ../VeldaNex.Core.csproj
#:property Nullable=disable
#:property PublishAot=false
using System.Collections;
using System.Reflection;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Excel;

const int LastRow = 105, LastColumn = 60;
const double ColumnWidth = 2.14; // 20 px a column: the 60 columns take 1200 px, the 105 rows of 15 pt 2100 px.
var template = Path.GetFullPath("003_VeldaNexCore/Resources/LORVAREL_CALVORIX_Template.xlsm");
// Labels where the writers put their own: the pump labels in column AQ (WorkbookDisplayUnits rewrites AQ13–AQ20, the
// values start at AW), the nozzle label above its value (AI19), and the writer's solids density label (AO105) in the
// labels' font.
using (var wb = new XLWorkbook(template))
{
    var ws = CalvorixWorkbookSheets.FindReport(wb);
    foreach (var range in ws.MergedRanges.ToList()) range.Unmerge();
    for (var r = 12; r <= 20; r++) Move(ws.Cell(r, 46), ws.Cell(r, 43));
    Move(ws.Cell("AH19"), ws.Cell("AI18"));
    ws.Cell("AO105").Style = ws.Cell("AE105").Style;
    wb.Save();
}
var work = Directory.CreateTempSubdirectory("calvorix-template-").FullName;
var source = Path.Combine(work, "source.xlsx");
File.Copy(template, source);

// Cells the template labels.
var occupied = new HashSet<(int Row, int Column)>();
using (var wb = new XLWorkbook(source))
{
    var ws = CalvorixWorkbookSheets.FindReport(wb);
    foreach (var cell in ws.Range(1, 1, LastRow, LastColumn).CellsUsed())
        occupied.Add((cell.Address.RowNumber, cell.Address.ColumnNumber));

    // Cells the exporter clears before it writes are its data cells; the two block clears (the inventory grid and the
    // notes) are left to the sample export below, which shows the columns written in them.
    foreach (var cell in ws.Range(1, 1, LastRow, LastColumn).Cells())
        if (cell.IsEmpty()) cell.Value = "x";
    CalvorixTemplateDataRegions.ClearReportData(ws);
    foreach (var cell in ws.Range(1, 1, LastRow, LastColumn).Cells())
    {
        int r = cell.Address.RowNumber, c = cell.Address.ColumnNumber;
        var inBlock = (r is >= 30 and <= 49 && c is >= 31 and <= 57) || (r is >= 75 and <= 84);
        if (cell.IsEmpty() && !inBlock) occupied.Add((r, c));
    }
}

// Cells a full sample report's export writes.
var well = new Well { Name = "Template sample", Operator = "Operator", Rig = "Rig", MudCompanyName = "Mud company", MudCompanyAddress = "Address", MudCompanyEmail = "mail", MudCompanyPhone = "phone", MudCompanyStockPoint = "stock", FieldBlock = "field", SectionTownship = "section", CountyArea = "county", StateProvince = "state", Country = "country", Contractor = "contractor", ReportFor = "for", ContractorReportFor = "for" };
var report = new DailyReport { WellId = well.Id, ReportNumber = 1, ReportDate = new DateOnly(2025, 1, 1), MeasuredDepthFt = 5000m, Remarks = "Remarks", RecommendedTourTreatments = "Treatment", RecapRemarks = "Recap" };
Fill(report, 0);
var exported = CalvorixTemplateExporter.Export(report, well, source, Path.Combine(work, "sample.xlsx"));
using (var wb = new XLWorkbook(exported))
{
    var ws = CalvorixWorkbookSheets.FindReport(wb);
    foreach (var cell in ws.Range(1, 1, LastRow, LastColumn).CellsUsed(XLCellsUsedOptions.Contents))
        occupied.Add((cell.Address.RowNumber, cell.Address.ColumnNumber));
}

using (var wb = new XLWorkbook(template))
{
    var ws = CalvorixWorkbookSheets.FindReport(wb);
    ws.Columns(1, LastColumn).Width = ColumnWidth;
    foreach (var range in ws.MergedRanges.ToList()) range.Unmerge();
    for (var r = 1; r <= LastRow; r++)
    {
        var columns = occupied.Where(o => o.Row == r).Select(o => o.Column).OrderBy(c => c).ToList();
        for (var i = 0; i < columns.Count; i++)
        {
            var end = i + 1 < columns.Count ? columns[i + 1] - 1 : LastColumn;
            if (end > columns[i]) ws.Range(r, columns[i], r, end).Merge();
        }
    }
    // The title wraps over the first two rows, above the mud company logo (A1:H6) and beside its name (I1).
    ws.Range("A1:H1").Unmerge();
    ws.Range("A1:H2").Merge();
    ws.Cell("A1").Style.Alignment.SetWrapText(true).Alignment.SetVertical(XLAlignmentVerticalValues.Top);
    ws.PageSetup.PaperSize = XLPaperSize.LegalPaper;
    ws.PageSetup.PageOrientation = XLPageOrientation.Portrait;
    ws.PageSetup.FitToPages(1, 1);
    ws.PageSetup.CenterHorizontally = true;
    ws.PageSetup.PrintAreas.Clear();
    ws.PageSetup.PrintAreas.Add("A1:BH105");
    wb.Save();
}
Directory.Delete(work, true);
Console.WriteLine("Wrote " + template);

static void Move(IXLCell from, IXLCell to)
{
    if (from.IsEmpty()) return;
    from.CopyTo(to);
    from.Clear();
}

// Gives every empty number, text and flag of the report (and of the rows its lists already hold) a value.
static void Fill(object target, int depth)
{
    if (target is null || depth > 4) return;
    foreach (var p in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
    {
        if (!p.CanRead || p.GetIndexParameters().Length > 0) continue;
        var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
        var value = p.GetValue(target);
        try
        {
            if (p.CanWrite && value is null && t == typeof(decimal)) p.SetValue(target, 7m);
            else if (p.CanWrite && t == typeof(string) && string.IsNullOrEmpty((string)value)) p.SetValue(target, "text");
            else if (p.CanWrite && value is null && t.IsClass && t != typeof(string) && !typeof(IEnumerable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) is not null && t.Namespace?.StartsWith("VeldaNex") == true)
            {
                value = Activator.CreateInstance(t);
                p.SetValue(target, value);
                Fill(value, depth + 1);
            }
            else if (value is IEnumerable items && value is not string)
            {
                foreach (var item in items) Fill(item, depth + 1);
            }
            else if (value is not null && t.IsClass && t != typeof(string) && t.Namespace?.StartsWith("VeldaNex") == true) Fill(value, depth + 1);
        }
        catch (TargetInvocationException) { }
        catch (ArgumentException) { }
    }
}
