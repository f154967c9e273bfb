using System.Globalization;
using System.Reflection;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Import;

/// <summary>Names of the import profiles a sheet preview can carry.</summary>
public static class ReportProfiles
{
    /// <summary>Generic daily drilling report; every mapping waits for review.</summary>
    public const string Ddr = "Daily drilling report";
}

public sealed partial class ExcelFieldMapping
{
    /// <summary>A derived mapping: its value is computed from the source cell (and operand cells), not copied.</summary>
    public bool IsCustomFormula => Transform != ExcelValueTransform.None;
}

/// <summary>Adds the field mappings a profile detects to a sheet preview.</summary>
internal static class ExcelImportDetector
{
    /// <summary>Maps a source cell (or, with part ≥ 0, one "/"-separated part of it) to a destination path.</summary>
    public static ExcelFieldMapping Add(ExcelReportPreview preview, string cell, string path, string unit, int part, string note)
    {
        var text = preview.Source.Text(cell).Trim();
        var value = part >= 0 ? (text.Split('/') is var parts && part < parts.Length ? parts[part].Trim() : "") : text;
        var field = new ExcelFieldMapping
        {
            Cell = cell, Destination = Destination(path), SourceUnit = unit, Value = value, OriginalValue = text, Note = note, Part = part
        };
        preview.Fields.Add(field);
        return field;
    }

    /// <summary>Maps a value derived from the source cell and operand cells by a transform.</summary>
    public static ExcelFieldMapping AddDerived(ExcelReportPreview preview, string cell, string path, ExcelValueTransform transform, string note, params string[] operands)
    {
        var field = Add(preview, cell, path, "", -1, note);
        field.Transform = transform;
        field.OperandCells = operands.ToList();
        return field;
    }

    // Profiles write "Report.X"/"Well.X"; the destination list roots are "report" and "well".
    private static string Destination(string path) =>
        path.StartsWith("Report.", StringComparison.Ordinal) ? "report" + path[6..] :
        path.StartsWith("Well.", StringComparison.Ordinal) ? "well" + path[4..] : path;
}

public static partial class ExcelImportMapping
{
    /// <summary>
    /// Builds a well and daily report from the included mappings of one sheet preview and its supplemental sheets.
    /// A value that cannot be read is skipped with a warning; nothing outside the returned objects changes.
    /// </summary>
    public static ExcelMappedReport Materialize(ExcelReportPreview preview, string fileName)
    {
        var well = EmptyWell();
        var report = EmptyReport();
        var warnings = new List<string>(preview.Warnings);
        foreach (var field in preview.Fields.Where(f => f.Include && f.Value.Trim().Length > 0 && f.Destination.Length > 0))
        {
            try
            {
                var (owner, property, index) = Resolve(well, report, field.Destination);
                var type = index.HasValue ? property.PropertyType.GetGenericArguments()[0] : property.PropertyType;
                var value = Convert(field, preview.Source, Nullable.GetUnderlyingType(type) ?? type);
                if (index.HasValue) ((System.Collections.IList)owner)[index.Value] = value;
                else property.SetValue(owner, value);
            }
            catch (Exception ex) when (ex is InvalidDataException or FormatException or ArgumentException or TargetInvocationException)
            {
                warnings.Add($"{preview.Source.Name}!{field.Cell} → {field.Destination}: {ex.Message}");
            }
        }
        var messages = new List<string>();
        if (report.Inventory is not null) MapInventorySheet(report.Inventory, preview.SupplementalSheets, messages);
        MapWellGeometrySheet(report, preview.SupplementalSheets, messages);
        warnings.AddRange(messages);
        // The well sheet and report share one measured depth.
        report.MeasuredDepthFt ??= report.WellSheet?.General.MdFt;
        report.CalvorixMeta!.ExcelImport = new ExcelImportProvenance
        {
            FileName = fileName, Sheet = preview.Source.Name, Profile = preview.Profile, SourceCells = preview.Source.Cells,
            MergedRanges = preview.Source.MergedRanges, Mappings = preview.Fields, Warnings = warnings, SupplementalSheets = preview.SupplementalSheets
        };
        return new ExcelMappedReport(well, report, warnings);
    }

    private static object? Convert(ExcelFieldMapping field, ExcelSourceSheet source, Type type)
    {
        var text = field.Value.Trim();
        decimal Operand(int i) => Number(source.Text(field.OperandCells[i]));
        decimal? number = field.Transform switch
        {
            ExcelValueTransform.PriorUsage => Number(text) - (source.Text(field.OperandCells[0]).Length > 0 ? Operand(0) : 0),
            ExcelValueTransform.Divide => Operand(0) == 0 ? null : Number(text) / Operand(0),
            ExcelValueTransform.RatioPercent => Operand(0) == 0 ? null : Number(text) / Operand(0) * 100m,
            _ => null
        };
        if (type == typeof(string)) return text;
        if (type == typeof(bool))
            return field.Transform == ExcelValueTransform.Positive ? Number(text) > 0 : text is "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("yes", StringComparison.OrdinalIgnoreCase);
        if (type == typeof(DateOnly))
            return field.Transform == ExcelValueTransform.UsDate && DateTime.TryParse(text, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out var us)
                ? DateOnly.FromDateTime(us) : DateOnly.ParseExact(NormalizeDate(text), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        var result = number ?? ConvertUnit(Number(text), field.SourceUnit, CanonicalUnit(field.Destination));
        return type == typeof(int) ? (object)(int)Math.Round(result) : result;
    }
}
