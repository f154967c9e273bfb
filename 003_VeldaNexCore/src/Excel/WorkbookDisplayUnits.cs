/*
 * Converts numeric cells of a finished workbook from base units into chosen display units and
 * records each change, so the base values can be recovered later. Number turns a unit category
 * into a linear scale and offset, and Scale applies it to a cell and logs it. SaveManifest stores
 * the log as JSON in a workbook custom property, and the static RestoreBaseValues reads that
 * property back and reverses each entry. Calvorix holds the template's cell-to-category map and
 * rewrites the unit text in its labels.
 */
using ClosedXML.Excel;
using System.Text.Json;
using S = VeldaNex.Core.Engineering.DisplayUnits;

namespace VeldaNex.Core.Excel;
/// <summary>
/// units supplies the conversions and unit labels; workbook is where the manifest is stored.
/// </summary>
internal sealed class WorkbookDisplayUnits(XLWorkbook workbook, S units)
{
    private const string ManifestName = "VeldaNex.DisplayUnits.v1";
    /// <summary>
    /// Records every converted cell as sheet name, address, scale and offset, in order of
    /// conversion.
    /// </summary>
    private readonly List<CellConversion> conversions = [];
    public void Number(IXLWorksheet sheet, int row, int column, string category, string? baseUnit = null)
    {
        IXLCell cell = sheet.Cell(row, column);
        // A merged range is converted once, through its first cell, which holds its value.
        if (cell.IsMerged()) cell = cell.MergedRange().FirstCell();
        if (cell.DataType != XLDataType.Number) return;
        // The conversion is taken to be linear: with FromBase(0) = 32 and FromBase(1) = 33.8,
        // offset is 32 and scale is 1.8, so 100 becomes 212.
        double offset = units.FromBase(0, category, baseUnit);
        Scale(sheet, cell.Address.RowNumber, cell.Address.ColumnNumber, units.FromBase(1, category, baseUnit) - offset, offset);
    }
    private void Scale(
        IXLWorksheet sheet,
        int row,
        int column,
        double scale,
        double offset = 0)
    {
        IXLCell cell = sheet.Cell(row, column);
        if (cell.DataType != XLDataType.Number) return;
        // An identity conversion changes no cell and adds no manifest entry.
        if (Math.Abs(scale - 1) < 1e-12 && Math.Abs(offset) < 1e-12) return;
        // A cell already in the log is not scaled a second time, so repeated calls, or two
        // addresses in one merged range, convert it once.
        if (conversions.Any(c => c.Sheet == sheet.Name && c.Address == cell.Address.ToString())) return;
        cell.Value = cell.GetDouble() * scale + offset;
        cell.Style.NumberFormat.Format = "#,##0.########";
        conversions.Add(new(sheet.Name, cell.Address.ToString(), scale, offset));
    }
    /// <summary>
    /// Call this only after all conversions are done. A manifest the workbook already holds is
    /// replaced.
    /// </summary>
    public void SaveManifest()
    {
        // With no conversions nothing is written, and any manifest the workbook already holds is
        // kept.
        if (conversions.Count > 0)
        {
            workbook.CustomProperties.Delete(ManifestName);
            workbook.CustomProperties.Add(
                ManifestName,
                JsonSerializer.Serialize(conversions));
        }
    }
    public static void RestoreBaseValues(XLWorkbook workbook)
    {
        IXLCustomProperty? property = workbook.CustomProperties
            .FirstOrDefault(p => p.Name == ManifestName);
        if (property == null) return;
        // A property that deserializes to null throws rather than being treated as empty.
        var rows = JsonSerializer.Deserialize<List<CellConversion>>(
            property.GetValue<string>())
            ?? throw new InvalidDataException("The report unit manifest is empty.");
        foreach (CellConversion row in rows)
        {
            // Entries are checked one at a time, so cells listed before an invalid entry are
            // already restored when it throws; a zero scale would make the division below
            // undefined.
            if (!double.IsFinite(row.Scale) || row.Scale == 0 || !double.IsFinite(row.Offset))
                throw new InvalidDataException(
                    "The report unit manifest contains an invalid conversion.");
            IXLCell cell = workbook.Worksheet(row.Sheet).Cell(row.Address);
            if (cell.DataType == XLDataType.Number)
                cell.Value = (cell.GetDouble() - row.Offset) / row.Scale;
        }
    }
    /// <summary>
    /// Property names here become the JSON keys of the manifest, so renaming them stops older
    /// manifests from reading back.
    /// </summary>
    public sealed record CellConversion(
        string Sheet,
        string Address,
        double Scale,
        double Offset);
    /// <summary>
    /// Cells are only scaled if they already hold numbers, so values must be written before this
    /// runs; empty and text cells are left alone.
    /// </summary>
    public void Calvorix(IXLWorksheet ws)
    {
        void U(int row, int col, string category,
            string? source = null)
            => Number(ws, row, col, category, source);
        U(1, 49, "Length"); U(2, 49, "Length"); U(3, 49, "Degree"); U(4, 49, "Degree");
        for (int r = 22; r <= 25; r++) U(r, 7, "Force");
        U(26, 7, "Rotation"); U(27, 7, "ROP");
        for (int i = 13; i <= 19; i++)
        {
            U(i, 6, "Pipe diameter"); U(i, 10, "Pipe diameter"); U(i, 14, "Length");
            // Row 17 skips columns 23, 27 and 31, and column 31 is converted only on rows 13 to
            // 17.
            if (i != 17)
            {
                U(i, 23, "Pipe diameter"); U(i, 27, "Length");
                if (i < 18) U(i, 31, "Length");
            }
        }
        U(15, 39, "Pipe diameter"); U(16, 39, "Length"); U(17, 39, "Surface area");
        foreach (int c in new[] { 49, 52, 55, 58 })
        {
            U(13, c, "Pipe diameter"); U(14, c, "Pipe diameter"); U(15, c, "Stroke");
            U(17, c, "Stroke rate"); U(18, c, "Stroke displacement"); U(19, c, "Liquid flow rate for drilling");
        }
        U(20, 49, "Liquid flow rate for drilling"); U(20, 58, "Pressure");
        for (int r = 22; r <= 27; r++) U(r, 14, "Fluid volume");
        for (int r = 23; r <= 27; r++)
        {
            U(r, 49, "Mud weight"); U(r, 53, "Mud weight");
            U(r, 41, "Schedule time"); U(r, 57, "Schedule time");
        }
        foreach (int c in new[] { 15, 19, 23, 27 })
        {
            U(32, c, "Temperature"); U(33, c, "Length"); U(34, c, "Mud weight");
            U(36, c, "Temperature"); U(37, c, "Viscosity");
            foreach (int r in new[] { 38, 41, 42, 43 }) U(r, c, "Yield point");
            U(46, c, "Temperature");
            foreach (int r in new[] { 53, 61, 65, 66 }) U(r, c, "Concentration");
        }
        U(73, 6, "Yield point");
        for (int r = 86; r <= 94; r++)
        {
            U(r, 38, "Fluid volume"); U(r, 48, "Fluid volume");
            if (r <= 93) U(r, 58, "Fluid volume");
        }
        // These are the six hydraulics columns the output sections writer fills; row 100 holds
        // flow type text and is not converted.
        foreach (int c in new[] { 7, 11, 15, 19, 23, 27 })
        {
            U(94, c, "Pipe diameter"); U(95, c, "Length"); U(96, c, "Velocity"); U(97, c, "Velocity");
            U(98, c, "Liquid flow rate for drilling"); U(99, c, "Viscosity"); U(101, c, "Mud weight");
            U(102, c, "Pressure"); U(103, c, "Velocity");
        }
        U(97, 38, "Surface area"); U(98, 38, "Nozzle velocity"); U(99, 38, "Force");
        U(100, 38, "Pressure"); U(101, 38, "Power"); U(103, 38, "Power"); U(105, 38, "Mud weight");
        U(102, 38, "Power density");
        // The HSI label is rebuilt so it names the power density unit used for the value below it.
        ws.Cell(102, 31).Value = $"HSI ({units.Unit("Power density")})";
        foreach (int r in new[] { 97, 99, 101, 103 }) U(r, 48, "Concentration");
        // Average solids density is converted from SG, not from the category's default base unit.
        U(105, 48, "Density", "SG");
        ws.Cell(105, 41).Value = $"Avg. solids density ({units.Unit("Density", "SG")})";
        foreach (string addr in new[] {
            "AR1", "AR2", "F12", "J12", "N12", "W12", "AA12", "AE12", "AQ13", "AQ14", "AI15", "AQ15", "AI16",
            "AI17", "AQ17", "AI18", "AQ18", "AQ19", "AQ20", "AZ20", "J21", "A22", "A23", "A24", "A25", "A26",
            "A27", "AW22", "BA22", "A32", "A33", "A34", "A36", "A37", "A38", "A41", "A42", "A43", "A46",
            "A53", "A61", "A65", "A66", "W17", "AA17", "K71", "U71", "AE85", "AO85", "AY85", "A94", "A95",
            "A96", "A97", "A98", "A99", "A101", "A102", "A103", "AE97", "AE98", "AE99", "AE100", "AE101",
            "AE103", "AE105", "AO97", "AO99", "AO101", "AO103" })
        {
            IXLCell cell = ws.Cell(addr);
            // Only text labels change; older unit spellings are normalised before units.Text
            // handles them.
            if (cell.DataType == XLDataType.Text)
                cell.Value = units.Text(cell.GetString()
                    .Replace("(F)", "(°F)").Replace("lbf/100ft2", "lbf/100ft²")
                    .Replace("(HP)", "(hp)").Replace("stk/min", "spm"));
        }
        // These labels are overwritten outright, whatever text the template holds.
        ws.Cell("AQ15").Value = $"Stk. length ({units.Unit("Stroke")})";
        ws.Cell("AQ17").Value = $"Stroke ({units.Unit("Stroke rate")})";
        ws.Cell("A26").Value = $"RPM ({units.Unit("Rotation")})";
        ws.Cell("AR3").Value = $"Inc. ({units.Unit("Degree")})";
        ws.Cell("AR4").Value = $"Azi. ({units.Unit("Degree")})";
        ws.Cell("AO22").Value = $"Time ({units.Unit("Schedule time")})";
        // The mud weight at row 72, column 16 is written as text with its unit, so Number would
        // skip it, and it goes through units.Text instead.
        IXLCell mw = ws.Cell(72, 16);
        if (mw.DataType == XLDataType.Text) mw.Value = units.Text(mw.GetString());
        IXLCell nozzle = ws.Cell(19, 35);
        if (nozzle.IsMerged()) nozzle = nozzle.MergedRange().FirstCell();
        // Each '/'-separated part that parses with invariant culture is converted and formatted to
        // at most three decimals; parts that fail to parse are kept as they are.
        if (nozzle.DataType == XLDataType.Text
            && units.Unit("Nozzle diameter") != "1/32in")
            nozzle.Value = string.Join("/", nozzle.GetString().Split('/')
                .Select(value => double.TryParse(value,
                        System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out double parsed)
                    ? units.FromBase(parsed, "Nozzle diameter").ToString("0.###",
                        System.Globalization.CultureInfo.InvariantCulture)
                    : value));
    }
}
