/*
 * Converts numeric report cells from base units to the display units and logs each change so it
 * can be reversed. ConvertCell turns DisplayUnits.FromBase into a scale and offset. Convert
 * applies value*scale+offset once per cell and records it. SaveConversions writes the log as JSON
 * to a workbook custom property, and LoadConversions later reads it back and undoes each entry.
 * ApplyUnitLabels drives this over fixed positions and rewrites label text. The log persists only
 * if SaveConversions runs after the conversions.
 */
using ClosedXML.Excel;
using VeldaNex.Core.Engineering;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnitConversion;

sealed class UnitConverter
{
    private readonly XLWorkbook _workbook;
    private readonly DisplayUnits _display;
    private const string CustomPropertyName = "VeldaNex.DisplayUnits.v1";
    /// <summary>
    /// Holds one entry per sheet and address converted by this instance. It both blocks a second
    /// conversion of that cell and becomes the saved metadata.
    /// </summary>
    private readonly List<ConversionRecord> _conversions;

    public UnitConverter(XLWorkbook workbook, DisplayUnits display)
    {
        _workbook = workbook;
        _display = display;
        _conversions = new List<ConversionRecord>();
    }

    public void ConvertCell(IXLWorksheet sheet, int row, int column, string unitCategory, string? baseUnit = null)
    {
        var cell = sheet.Cell(row, column);
        // A merged cell is redirected to the top-left cell of its range. Any address inside one
        // range therefore resolves to the same cell, and the duplicate check catches it.
        if (cell.IsMerged()) cell = cell.MergedRange().FirstCell();
        if (cell.DataType != XLDataType.Number) return;
        // FromBase is treated as linear. For y = 1.8x + 32, FromBase(0) gives offset 32, and
        // FromBase(1) = 33.8 gives scale 33.8 − 32 = 1.8.
        var offset = _display.FromBase(0, unitCategory, baseUnit);
        var scale = _display.FromBase(1, unitCategory, baseUnit) - offset;
        Convert(sheet, cell.Address.RowNumber, cell.Address.ColumnNumber, scale, offset);
    }

    private void Convert(IXLWorksheet sheet, int row, int column, double scale, double offset = 0)
    {
        var cell = sheet.Cell(row, column);
        if (cell.DataType != XLDataType.Number) return;
        // An identity conversion (scale 1, offset 0, within 1e-12) leaves the value and format
        // untouched and is not logged.
        if (Math.Abs(scale - 1) < 1e-12 && Math.Abs(offset) < 1e-12) return;
        // A cell this converter already changed is skipped, so the factor is never applied twice
        // through it.
        if (_conversions.Any(x => x.Sheet == sheet.Name && x.Address == cell.Address.ToString())) return;
        cell.Value = cell.GetDouble() * scale + offset;
        // Every converted value gets a fixed two-decimal format, replacing the cell's previous
        // format.
        cell.Style.NumberFormat.Format = "0.00";
        _conversions.Add(new(sheet.Name, cell.Address.ToString(), scale, offset));
    }

    public void SaveConversions()
    {
        // With an empty log, any existing property is left alone. Otherwise the old property is
        // deleted and re-added with the current log.
        if (_conversions.Count > 0)
        {
            _workbook.CustomProperties.Delete(CustomPropertyName);
            _workbook.CustomProperties.Add(CustomPropertyName, JsonSerializer.Serialize(_conversions));
        }
    }

    /// <summary>
    /// Undoes each entry as (value − offset) / scale, so 212 with scale 1.8 and offset 32 gives
    /// 100. Cells no longer numeric are skipped. A null payload, or a zero or non-finite factor,
    /// throws InvalidDataException, and entries before a bad one stay reversed. The property itself
    /// is not removed.
    /// </summary>
    public static void LoadConversions(XLWorkbook workbook)
    {
        var property = workbook.CustomProperties.FirstOrDefault(x => x.Name == CustomPropertyName);
        if (property is null) return;
        foreach (var item in JsonSerializer.Deserialize<List<ConversionRecord>>(property.GetValue<string>()) ?? throw new InvalidDataException("Invalid display conversion metadata"))
        {
            if (!double.IsFinite(item.Scale) || item.Scale == 0 || !double.IsFinite(item.Offset))
                throw new InvalidDataException("Invalid display conversion metadata");
            var cell = workbook.Worksheet(item.Sheet).Cell(item.Address);
            if (cell.DataType == XLDataType.Number) cell.Value = (cell.GetDouble() - item.Offset) / item.Scale;
        }
    }

    /// <summary>
    /// Matches one JSON entry: the sheet name, the address text and the factors that were applied.
    /// </summary>
    public sealed record ConversionRecord(string Sheet, string Address, double Scale, double Offset);

    /// <summary>
    /// Empty, text or already-converted cells at these fixed positions pass through ConvertCell and
    /// Convert unchanged.
    /// </summary>
    public void ApplyUnitLabels(IXLWorksheet ws)
    {
        ConvertCell(ws, 1, 49, "DEPTH");
        ConvertCell(ws, 2, 49, "DEPTH");
        ConvertCell(ws, 3, 49, "DEPTH RATE"); ConvertCell(ws, 4, 49, "DEPTH RATE");
        ConvertCell(ws, 22, 7, "Density"); ConvertCell(ws, 23, 7, "Density"); ConvertCell(ws, 24, 7, "Density"); ConvertCell(ws, 25, 7, "Density");
        ConvertCell(ws, 26, 7, "Pressure"); ConvertCell(ws, 27, 7, "Temperature");
        foreach (var row in new[] { 13, 14, 15, 16, 17, 18, 19 })
        {
            ConvertCell(ws, row, 6, "Density"); ConvertCell(ws, row, 10, "Density"); ConvertCell(ws, row, 14, "DEPTH");
            // Row 17 skips columns 23, 27 and 31. Column 31 is converted only for rows 13–16.
            if (row != 17) { ConvertCell(ws, row, 23, "Density"); ConvertCell(ws, row, 27, "DEPTH"); if (row < 18) ConvertCell(ws, row, 31, "DEPTH"); }
        }
        ConvertCell(ws, 15, 39, "Density"); ConvertCell(ws, 16, 39, "DEPTH"); ConvertCell(ws, 17, 39, "Yield strength");
        foreach (var column in new[] { 49, 52, 55, 58 }) { ConvertCell(ws,13,column,"Density"); ConvertCell(ws,14,column,"Density"); ConvertCell(ws,15,column,"Length"); ConvertCell(ws, 17, column, "Plastic viscosity"); ConvertCell(ws, 18, column, "Yield point"); ConvertCell(ws, 19, column, "Yield strength"); }
        ConvertCell(ws, 20, 49, "Yield strength"); ConvertCell(ws, 20, 58, "Viscosity");
        for (var row=22;row<=27;row++) ConvertCell(ws,row,14,"Weight");
        for (var row=23;row<=27;row++) { ConvertCell(ws,row,49,"Pressure"); ConvertCell(ws,row,53,"Pressure"); ConvertCell(ws,row,41,"Mass flow rate"); ConvertCell(ws,row,57,"Mass flow rate"); }
        foreach (var column in new[] { 15, 19, 23, 27 })
        {
            ConvertCell(ws,32,column,"Stroke rate"); ConvertCell(ws,33,column,"DEPTH"); ConvertCell(ws,34,column,"Pressure"); ConvertCell(ws,36,column,"Stroke rate"); ConvertCell(ws,37,column,"Pump rate"); foreach (var i in new[]{38,41,42,43}) ConvertCell(ws,i,column,"Mass flow"); ConvertCell(ws,46,column,"Stroke rate"); foreach(var i in new[]{53,61,65,66}) ConvertCell(ws,i,column,"Linear mass");
        }
        ConvertCell(ws,73,6,"Mass flow");
        // Columns 38 and 48 cover rows 86–94, while column 58 stops at 93.
        for (var row=86; row<=94; row++) { ConvertCell(ws,row,38,"Weight"); ConvertCell(ws,row,48,"Weight"); if(row<=93) ConvertCell(ws,row,58,"Weight"); }
        foreach (var column in new[] {7,11,15,19,23,27}) { ConvertCell(ws,94,column,"Density"); ConvertCell(ws,95,column,"DEPTH"); ConvertCell(ws,96,column,"Gradient"); ConvertCell(ws,97,column,"Gradient"); ConvertCell(ws,98,column,"Yield strength"); ConvertCell(ws,99,column,"Pump rate"); ConvertCell(ws,101,column,"Pressure"); ConvertCell(ws,102,column,"Viscosity"); ConvertCell(ws,103,column,"Gradient"); }
        ConvertCell(ws,97,38,"Yield strength"); ConvertCell(ws,98,38,"Linear mass"); ConvertCell(ws,99,38,"Density"); ConvertCell(ws,100,38,"Viscosity"); ConvertCell(ws,101,38,"Gradient"); ConvertCell(ws,103,38,"Gradient"); ConvertCell(ws,105,38,"Pressure"); ConvertCell(ws,102,38,"FORCE");
        // Label cells are overwritten outright with the name from DisplayUnits.Unit, whether or
        // not any value nearby was converted.
        ws.Cell(102, 31).Value = "Force " + _display.Unit("FORCE", null) + " value";
        foreach (var cell in new[] { 97, 99, 101, 103 }) ConvertCell(ws, cell, 48, "Linear mass");
        // Cost is the only conversion here given an explicit base unit, USD, instead of null.
        ConvertCell(ws, 105, 48, "Cost", "USD");
        ws.Cell(105, 41).Value = "Cost " + _display.Unit("Cost", "USD") + " value";
        // Each named cell holding text has its fixed "m" and "kg/l" phrases swapped for "ft" and
        // "ppg", then goes through DisplayUnits.Text. Numeric and empty named cells are left
        // alone.
        foreach (var name in new[] {"D10","D20","D30","D40","D50","D60","D70","D80","D90","D100","D110","D120","D130","D140","D150","D160","D170","D180","D190","D200","DX1010","DX1020","DX1030","DX1040","DX1050","DX1060","DX1070","DX1080","DX1090","DX1100","Time_1","Time_2","Time_3","Time_4","Time_5","Time_6","Time_7","Time_8","Time_9","Time_10","NC_DEPTH"})
        {
            var cell = ws.Cell(name);
            if (cell.DataType == XLDataType.Text)
            {
                var converted = cell.GetString().Replace("Depth m", "Depth ft").Replace("Density (kg/l)_1", "Density (ppg)").Replace("Density (kg/l)_2", "Density (ppg)").Replace("Density kg/l", "Density ppg");
                cell.Value = _display.Text(converted);
            }
        }
        // These labels are then overwritten wholesale, discarding the text rewrite just applied to
        // D120, D150 and DX1060.
        ws.Cell("D120").Value = "Pressure (m)" + _display.Unit("Length", null) + " value";
        ws.Cell("D150").Value = "Torque (N·m)" + _display.Unit("Torque", null) + " value";
        ws.Cell("DX1060").Value = "Plastic viscosity (cP)" + _display.Unit("Plastic viscosity", null) + " value";
        ws.Cell("AD2").Value = "Yield point (kg/10m2)" + _display.Unit("Yield point", null) + " value";
        ws.Cell("AC2").Value = "Yield strength (g/s2.cm2.)" + _display.Unit("Yield strength", null) + " value";
        ws.Cell("AB2").Value = "Yield strength (g/cm2)" + _display.Unit("Yield strength", null) + " value";
        var metric = ws.Cell(72, 16);
        if (metric.DataType == XLDataType.Text) metric.Value = _display.Text(metric.GetString());
        var liquidColumn = ws.Cell("AI19");
        if (liquidColumn.IsMerged()) liquidColumn = liquidColumn.MergedRange().FirstCell();
        // Text such as "1.5/abc" is split on '/' and each part parsed with the invariant culture.
        // Numbers are converted by FromBase and others are kept, then the parts are rejoined with
        // ", ". The rewrite is skipped when the unit reports "N/A".
        if (liquidColumn.DataType == XLDataType.Text && _display.Unit("Density per length", null) != "N/A") liquidColumn.Value = string.Join(", ", liquidColumn.GetString().Split('/').Select(v => {
            if (!double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d)) return v;
            return _display.FromBase(d, "Density per length", null).ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture);
        }));
    }
}
