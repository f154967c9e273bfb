using ClosedXML.Excel;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;

/// <summary>
/// One of the names under which the exporters call the one display-unit/format helper (ExportFormatHelpers);
/// each class in this file hands on to it. Report data is held in base units, so a canonical or localized
/// copy of a report is a deep copy that the export may change freely.
/// </summary>
internal sealed class ValueFormatter(DisplayUnits? units)
{
    private readonly ExportFormatHelpers h = new(units);
    public DisplayUnits Units => h.Units;
    public ReportDisplaySettings Display => h.Display;
    public static T DeepCopy<T>(T source) => ExportFormatHelpers.Clone(source);
    public static T ToCanonical<T>(T source) => ExportFormatHelpers.Clone(source);
    public static string? UnitForLabel(string? label) => label is null ? null : ExportFormatHelpers.SymbolForLabel(label);
    public string Header(string label, string? key) => key is null ? label : h.UnitHeader(label, key);
    public decimal? Value(decimal? value, string key) => h.ToDisplay(value, key);
    public decimal? Convert(decimal? value, string key, string? source) => h.ToDisplay(value, key, source);
    public string Number(decimal? value, int decimals, string emptyLabel) => h.FormatNumber(value, decimals, emptyLabel);
    public string Cost(decimal? value) => h.FormatMoney(value);
}

internal sealed class UnitDisplay(DisplayUnits? units)
{
    private readonly ExportFormatHelpers h = new(units);
    public DisplayUnits Units => h.Units;
    public ReportDisplaySettings Display => h.Display;
    public static T EnsureImmutable<T>(T source) => ExportFormatHelpers.Clone(source);
    public string Fmt(decimal? value, int decimals = 2) => h.FormatNumber(value, decimals, NumberDisplay.NullPlaceholder);
    public string Fmt(OutputMetricRow metric) => h.FormatMetric(metric);
    public decimal? DepthOf(decimal? v) => h.ToDisplay(v, DisplayQuantities.Depth);
    public decimal? MudWeightOf(decimal? v) => h.ToDisplay(v, DisplayQuantities.MudWeight);
    public decimal? PressureLossOf(decimal? v) => h.ToDisplay(v, DisplayQuantities.PressureLoss);
    public decimal? ViscosityOf(decimal? v) => h.ToDisplay(v, DisplayQuantities.Viscosity);
    public decimal? YieldOf(decimal? v) => h.ToDisplay(v, DisplayQuantities.Yield);
}

internal sealed class ReportValueFormatter(DisplayUnits? units)
{
    private readonly ExportFormatHelpers h = new(units);
    public DisplayUnits Units => h.Units;
    public static T DeepCopy<T>(T source) => ExportFormatHelpers.Clone(source);
    public decimal? Convert(decimal? value, string key, string? source) => h.ToDisplay(value, key, source);
    public string Format(decimal? value, int decimals, string emptyLabel) => h.FormatNumber(value, decimals, emptyLabel);
    public string Format(decimal? cost) => h.FormatMoney(cost);
    public string Format(OutputMetricRow metric) => h.FormatMetric(metric);
}

/// <summary>Export-side converter of base values to the user's display units.</summary>
internal sealed class UnitConverter(DisplayUnits? units)
{
    private readonly ExportFormatHelpers h = new(units);
    public DisplayUnits Units => h.Units;
    public static T LocalizeForCurrentCulture<T>(T source) => ExportFormatHelpers.Clone(source);
    public decimal? ConvertToLocal(decimal? value, string key) => h.ToDisplay(value, key);
    public string FormatNumber(decimal? value, int decimals, string emptyLabel) => h.FormatNumber(value, decimals, emptyLabel);
    public string FormatCost(decimal? cost) => h.FormatMoney(cost);
    /// <summary>The label with the local unit once: a unit the label already carries ("PV (cP)") is replaced.</summary>
    public string EditorLabel(string label, string key) =>
        h.UnitHeader(label.EndsWith(')') && label.LastIndexOf(" (", StringComparison.Ordinal) is > 0 and var i ? label[..i] : label, key);
    public void FormatLocalEditorCell(IXLWorksheet sheet, int row, int column, string key) => h.ConvertCell(sheet, row, column, key);
    public void FormatLocalEditorCell(IXLWorksheet sheet, int headerRow, int column, string label, string key) => h.WriteUnitColumn(sheet, headerRow, column, label, key);
}

/// <summary>Puts unit headers on template columns and converts their base values.</summary>
internal sealed class ExcelTemplateUnitReader(DisplayUnits? units = null)
{
    private readonly ExportFormatHelpers h = new(units);
    public DisplayUnits Units => h.Units;
    public void Apply(IXLWorksheet sheet, int headerRow, int column, string label, string key) => h.WriteUnitColumn(sheet, headerRow, column, label, key);
    public void Apply(IXLWorksheet sheet, int row, int column, string key) => h.ConvertCell(sheet, row, column, key);
}
