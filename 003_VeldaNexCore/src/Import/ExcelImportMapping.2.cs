/*
 * Maps imported spreadsheet values onto well and daily-report objects through dotted property
 * paths. The set of valid paths is built once by reflecting over Well and DailyReport. Resolve
 * walks a given path through a live object graph, creating missing objects and padding lists on
 * the way. Number, NormalizeUnit and ConvertUnit parse cell text and convert values, and
 * CanonicalUnit derives a path's expected unit from its last segment. MergeMappedFields copies
 * included preview fields from a parsed source report into a target report, realigning product
 * rows, and then recalculates the well sheet, pump and volume totals.
 */
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Import;

public static class ExcelImportMapping
{
    /// <summary>
    /// Built on the first call of Destinations and reused afterwards; Lazy's default mode runs
    /// BuildDestinations only once, even when threads race.
    /// </summary>
    private static readonly Lazy<IReadOnlyList<string>> DestinationCache = new(BuildDestinations);

    /// <summary>
    /// NormalizeUnit returns a lowercased unit unchanged only when it appears here. The empty entry
    /// makes a blank unit normalize to empty.
    /// </summary>
    private static readonly IReadOnlyList<string> UnitList =
    [
        Text.Empty, Text.Feet, Text.Metres, Text.Inches, Text.Millimetres, Text.PoundsPerGallon, Text.GramsPerCc,
        Text.KilogramsPerCubicMetre, Text.Fahrenheit, Text.Celsius, Text.Psi, Text.Megapascal, Text.Kilopascal,
        Text.Barrels, Text.CubicMetres, Text.Gallons, Text.Litre, Text.GallonsPerHour, Text.LitresPerMinute,
        Text.Litres, Text.Percent, Text.Fraction, Text.Pounds, Text.MetricTonnes, Text.Nozzle32nds,
        Text.PoundsPerBarrel, Text.OtherUnit
    ];

    public static IReadOnlyList<string> Units => UnitList;

    public static Well EmptyWell() => new() { InventoryTemplate = null };

    /// <summary>
    /// Every list is created empty rather than left null, so code that indexes or counts these
    /// lists does not meet null.
    /// </summary>
    public static DailyReport EmptyReport() => new()
    {
        WellSheet = new WellReportData { CasedHole = [], OpenHole = [], DrillString = [], Survey = [], Formations = [] },
        Mud = new MudProperties(),
        Pump = new PumpReportData { Pumps = [], SolidsEquipment = [], TimeDistribution = [] },
        Inventory = new InventoryReportData { Products = [], Packages = [], Services = [], Engineering = [] },
        Volume = new VolumeReportData { ActivePits = [], StoragePits = [] },
        CalvorixMeta = new CalvorixReportMeta(),
        FenmeRix = new FenmeRixReportData()
    };

    /// <summary>
    /// Reads the last path segment, with any index removed, and tests its suffixes in order, so the
    /// first match wins. No match gives the empty unit. A leaf equal to Text.BarrelsLeaf also
    /// counts as barrels.
    /// </summary>
    public static string CanonicalUnit(string destination)
    {
        var leaf = Regex.Replace(destination.Split('.').Last(), Text.IndexPattern, Text.Empty);
        if (leaf.EndsWith(Text.FeetSuffix, StringComparison.Ordinal)) return Text.Feet;
        if (leaf.EndsWith(Text.PpgSuffix, StringComparison.Ordinal)) return Text.PoundsPerGallon;
        if (leaf.EndsWith(Text.PsiSuffix, StringComparison.Ordinal)) return Text.Psi;
        if (leaf.EndsWith(Text.BarrelsSuffix, StringComparison.Ordinal) || leaf == Text.BarrelsLeaf) return Text.Barrels;
        if (leaf.EndsWith(Text.InchesSuffix, StringComparison.Ordinal)) return Text.Inches;
        if (leaf.EndsWith(Text.Fahrenheit, StringComparison.Ordinal)) return Text.Fahrenheit;
        if (leaf.EndsWith(Text.PoundsSuffix, StringComparison.Ordinal)) return Text.Pounds;
        if (leaf.EndsWith(Text.PpbSuffix, StringComparison.Ordinal)) return Text.PoundsPerBarrel;
        if (leaf.EndsWith(Text.NozzleSuffix, StringComparison.Ordinal)) return Text.Nozzle32nds;
        if (leaf.EndsWith(Text.PercentSuffix, StringComparison.Ordinal)) return Text.Percent;
        if (leaf.EndsWith(Text.FlowSuffix, StringComparison.Ordinal)) return Text.GallonsPerHour;
        return Text.Empty;
    }

    public static decimal Number(string text)
    {
        // Trailing percent signs are cut without scaling, so "12%" parses as 12, not 0.12.
        text = text.Trim().Replace(Text.Whitespace, Text.Empty).Replace(Text.NoBreakSpace, Text.Empty).TrimEnd('%');
        if (text.Contains(',') && text.Contains('.'))
        {
            // When both marks are present, whichever comes last is the decimal mark and every
            // other comma or dot is grouping. "1.234,56" has its last mark at index 5, giving
            // "1234" + "." + "56" = 1234.56. "1,234.56" gives the same value.
            var index = Math.Max(text.LastIndexOf(','), text.LastIndexOf('.'));
            text = text[..index].Replace(Text.Comma, Text.Empty).Replace(Text.Dot, Text.Empty) + Text.Dot + text[(index + 1)..];
        }
        else if (text.Contains(','))
        {
            // Text matching CommaThousandsPattern is rejected as ambiguous instead of being
            // guessed. Any other lone comma is taken as the decimal mark, so "3,5" reads as 3.5.
            if (Regex.IsMatch(text, Text.CommaThousandsPattern)) throw new InvalidDataException(Text.AmbiguousNumberPrefix + text + Text.AmbiguousNumberSuffix);
            text = text.Replace(',', '.');
        }

        // Invariant culture with NumberStyles.Float accepts a sign, one dot and an exponent but no
        // group separators. Empty text fails here and throws.
        if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            throw new InvalidDataException(Text.InvalidNumberPrefix + text + Text.ClosingQuote);

        return value;
    }

    /// <summary>
    /// Only the source unit is normalized. The target is compared as given, so it must already be
    /// in canonical form.
    /// </summary>
    public static decimal ConvertUnit(decimal value, string source, string target)
    {
        source = NormalizeUnit(source);
        // A blank or ignored source unit, or one already equal to the target, returns the value
        // unchanged.
        if (source.Length == 0 || source == target) return value;
        // Only the listed pairs convert; any other pair throws. The metres arm turns 1000 into
        // about 3280.84 ft, the gallons arm turns 84 into 2 barrels, the megapascal arm turns 1
        // into about 145.04 psi and the fraction arm turns 0.25 into 25.
        return (source, target) switch
        {
            ("m", Text.Feet) => value / 0.3048m,
            (Text.Millimetres, Text.Inches) => value / 25.4m,
            (Text.Millimetres, Text.Nozzle32nds) => value * 32 / 25.4m,
            (Text.GramsPerCc, Text.PoundsPerGallon) => value * 1000 * 0.003785411784m / 0.45359237m,
            (Text.KilogramsPerCubicMetre, Text.PoundsPerGallon) => value * 0.003785411784m / 0.45359237m,
            (Text.KilogramsPerCubicMetre, Text.PoundsPerBarrel) => value * 0.158987294928m / 0.45359237m,
            ("C", Text.Fahrenheit) => value * 9 / 5 + 32,
            (Text.Megapascal, Text.Psi) => value * 1000000 / 6894.757293168m,
            (Text.Kilopascal, Text.Psi) => value * 1000 / 6894.757293168m,
            (Text.CubicMetres, Text.Barrels) => value / 0.158987294928m,
            ("L" or Text.Litres, Text.Barrels) => value / 158.987294928m,
            (Text.Gallons, Text.Barrels) => value / 42,
            (Text.LitresPerMinute, Text.GallonsPerHour) => value * 60 / 3.785411784m,
            (Text.Fraction, Text.Percent) => value * 100,
            (Text.MetricTonnes, Text.Pounds) => value * 1000 / 0.45359237m,
            _ => throw new InvalidDataException(Text.ConversionErrorPrefix + source + Text.ConversionErrorMiddle + target + Text.ConversionErrorSuffix)
        };
    }

    public static string NormalizeUnit(string unit)
    {
        var key = unit.Trim().ToLowerInvariant();
        // Aliases and placeholder tokens such as "-" are matched on the trimmed lowercase key, and
        // placeholders map to empty so ConvertUnit leaves the value alone. A key found in Units
        // comes back lowercased. Anything unknown keeps its original case, so it reaches
        // ConvertUnit's error text as written.
        var normalized = key switch
        {
            "c" or "℃" or Text.CelsiusAlias => Text.Celsius,
            "f" or Text.FahrenheitAlias => Text.Fahrenheit,
            Text.CubicMetresAlias => Text.CubicMetres,
            Text.GramsPerCcAlias => Text.GramsPerCc,
            Text.KilogramsPerCubicMetreAlias => Text.KilogramsPerCubicMetre,
            "l" => Text.Litre,
            Text.LitresAlias => Text.Litres,
            Text.LitresPerMinuteAlias => Text.LitresPerMinute,
            Text.MegapascalAlias => Text.Megapascal,
            Text.KilopascalAlias => Text.Kilopascal,
            "t" => Text.MetricTonnes,
            "-" or "s" or "v" or Text.IgnoredUnit1 or Text.IgnoredUnit2 or Text.IgnoredUnit3 or Text.IgnoredUnit4 or Text.IgnoredUnit5 or Text.IgnoredUnit6 => Text.Empty,
            _ when Units.Contains(key) => key,
            _ => unit.Trim()
        };
        return normalized;
    }

    /// <summary>
    /// Indices in these paths appear as ListSuffix, and the first entry is empty.
    /// </summary>
    public static IReadOnlyList<string> Destinations() => DestinationCache.Value;

    private static IReadOnlyList<string> BuildDestinations()
    {
        // The empty entry comes first, followed by all paths under Well and then all paths under
        // DailyReport.
        var paths = new List<string> { Text.Empty };
        Walk(typeof(Well), Text.Well, 0, ref paths);
        Walk(typeof(DailyReport), Text.Report, 0, ref paths);
        return paths;
    }

    /// <summary>
    /// Returns where a path's value lives: the owning object and property, or the list and index
    /// when the last segment is indexed. Missing objects are created and lists padded on the way,
    /// so even a read can change the graph.
    /// </summary>
    private static (object Target, PropertyInfo Property, int? Index) Resolve(Well well, DailyReport report, string path)
    {
        // Each concrete index is replaced with ListSuffix so the path can be checked against the
        // list-form entries of Destinations. Unknown paths throw before any object is touched.
        var canonical = Regex.Replace(path, Text.IndexPattern, Text.ListSuffix);
        if (!Destinations().Contains(canonical)) throw new InvalidDataException(Text.UnknownDestinationPrefix + path);
        var parts = path.Split('.');
        // Any root other than Text.Well resolves against the report.
        object? current = parts[0] == Text.Well ? well : report;
        for (var i = 1; i < parts.Length; i++)
        {
            // Group 1 of SegmentPattern is used as the property name and group 2, when present, as
            // a list index.
            var match = Regex.Match(parts[i], Text.SegmentPattern);
            var property = current!.GetType().GetProperty(match.Groups[1].Value)!;
            // A plain last segment stops here, so the caller reads or writes that property on its
            // owner.
            if (i == parts.Length - 1 && !match.Groups[2].Success) return (current, property, null);
            var value = property.GetValue(current);
            if (value is null)
            {
                // A null intermediate object or list is created with its parameterless constructor
                // and stored, so later segments have something to descend into.
                value = Activator.CreateInstance(property.PropertyType)!;
                property.SetValue(current, value);
            }

            if (match.Groups[2].Success)
            {
                var index = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                // Indices above 1000 throw, which bounds how far the padding below can grow a
                // list.
                if (index > 1000) throw new InvalidDataException(Text.IndexTooLarge);
                var list = (System.Collections.IList)value;
                // Items up to the index are filled with empty strings for string lists and new
                // instances otherwise. For example, index 2 on an empty list adds three items.
                var itemType = property.PropertyType.GetGenericArguments()[0];
                while (list.Count <= index) list.Add(itemType == typeof(string) ? Text.Empty : Activator.CreateInstance(itemType)!);
                // An indexed last segment returns the list and index, because a list item cannot
                // be set through a PropertyInfo.
                if (i == parts.Length - 1) return (list, property, index);
                current = list[index];
            }
            else current = value;
        }

        // Reached only when a path has nothing after its root, such as the empty first entry of
        // Destinations.
        throw new InvalidDataException(Text.InvalidPathPrefix + path);
    }

    public static void MergeMappedFields(DailyReport target, DailyReport source, ExcelReportPreview preview)
    {
        // A throwaway well gives Resolve its well root, and nothing written to it is kept.
        var empty = EmptyWell();
        // Maps each source product row index to the target row it lands on.
        var products = new Dictionary<int, int>();
        if (source.Inventory is not null)
        {
            target.Inventory ??= new InventoryReportData { Products = [], Packages = [], Services = [], Engineering = [] };
            for (var i = 0; i < source.Inventory.Products.Count; i++)
            {
                var row = source.Inventory.Products[i];
                if (string.IsNullOrWhiteSpace(row.Product)) continue;
                // Rows pair up on trimmed product name and unit, ignoring case. A source row with
                // a blank name gets no entry, so all of its fields are skipped below.
                var match = target.Inventory.Products.FindIndex(p => string.Equals(p.Product.Trim(), row.Product.Trim(), StringComparison.OrdinalIgnoreCase) && string.Equals(p.Unit.Trim(), row.Unit.Trim(), StringComparison.OrdinalIgnoreCase));
                // With no match, a new blank row is appended and its index recorded, so that
                // source row's fields fill it.
                if (match < 0) { match = target.Inventory.Products.Count; target.Inventory.Products.Add(new ProductInventoryRow()); }
                products.Add(i, match);
            }
        }

        foreach (var field in preview.Fields.Where(f => f.Include && f.Value.Trim().Length > 0 && f.Destination.StartsWith(Text.ReportPathPrefix)))
        {
            // Source product row numbers in the path are rewritten to the matched target row, so
            // each value lands on that row in the target. Fields of rows with no entry in the map
            // are skipped.
            if (Regex.Matches(field.Destination, Text.ProductIndexPattern).Any(m => !products.ContainsKey(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)))) continue;
            var destination = Regex.Replace(field.Destination, Text.ProductIndexPattern, match => products.TryGetValue(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), out var to) ? Text.ProductPathPrefix + to + Text.ProductPathSuffix : match.Value);
            // The source is resolved with the original path and the target with the rewritten one.
            // The value is read from the parsed source report, not from the field's text, and both
            // calls may pad lists or create objects.
            var (owner, prop, index) = Resolve(empty, source, field.Destination);
            var (dest, destProp, destIndex) = Resolve(empty, target, destination);
            var value = index.HasValue ? ((System.Collections.IList)owner)[index.Value] : prop.GetValue(owner);
            if (destIndex.HasValue) ((System.Collections.IList)dest)[destIndex.Value] = value;
            else destProp.SetValue(dest, value);
        }

        // Used is recomputed for mapped rows whose final amount was imported but whose used amount
        // was not. Preview paths carry source indices, hence pair.Key in the prefix.
        foreach (var pair in products)
        {
            var prefix = Text.ProductPathPrefix + pair.Key + Text.ProductPathSuffix;
            if (!preview.Fields.Any(f => f.Include && f.Destination == prefix + Text.FinalSuffix && f.Value.Trim().Length > 0) || preview.Fields.Any(f => f.Include && f.Destination == prefix + Text.UsedSuffix && f.Value.Trim().Length > 0)) continue;
            var row = target.Inventory!.Products[pair.Value];
            // A used value present in the source wins. Otherwise it is initial + received -
            // returned + adjusted - final on the target row, with missing initial, received,
            // returned or adjusted taken as zero. For example, 100 + 50 - 10 + 0 - 80 gives 60.
            row.Used = source.Inventory!.Products[pair.Key].Used ?? row.Initial.GetValueOrDefault() + row.Received.GetValueOrDefault() - row.Returned.GetValueOrDefault() + row.Adjusted.GetValueOrDefault() - row.Final;
        }

        // The source's import metadata replaces the target's whole, so the target's opening cost
        // is kept aside and restored only when the source leaves it null.
        var opening = target.CalvorixMeta?.ExcelImport?.InventoryOpeningCost;
        target.CalvorixMeta ??= new CalvorixReportMeta();
        target.CalvorixMeta.ExcelImport = source.CalvorixMeta?.ExcelImport;
        if (target.CalvorixMeta.ExcelImport is { } import) import.InventoryOpeningCost ??= opening;
        // Depth is synced in one direction, chosen by which field was imported. An imported well
        // sheet depth is copied to the report's measured depth. Otherwise an imported report depth
        // is copied into the well sheet, which is created if needed. The well sheet field wins
        // when both were imported.
        if (preview.Fields.Any(f => f.Include && f.Destination == Text.WellSheetDepthPath && f.Value.Trim().Length > 0)) target.MeasuredDepthFt = target.WellSheet?.General.MdFt;
        else if (preview.Fields.Any(f => f.Include && f.Destination == Text.ReportDepthPath && f.Value.Trim().Length > 0)) { target.WellSheet ??= EmptyReport().WellSheet; target.WellSheet.General.MdFt = target.MeasuredDepthFt; }
        // Recalculation runs after all values are written, so derived totals reflect the merged
        // data, and each engine runs only on sections that exist.
        if (target.WellSheet is not null) WellSheetEngines.Recalculate(target.WellSheet, true);
        if (target.Pump is not null) PumpTotalsEngine.Recalculate(target.Pump, true);
        if (target.Volume is not null) VolumeBalanceEngine.Recalculate(target.Volume);
    }

    private static string NormalizeDate(string value)
    {
        // The text formats are tried first, so a compact date is not taken for a number; any other
        // plain number is read as a spreadsheet serial date in OLE Automation form.
        if (DateTime.TryParseExact(value, [Text.IsoDateFormat, Text.DateFormat2, Text.DateFormat3, Text.DateFormat4], CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return date.ToString(Text.IsoDateFormat, CultureInfo.InvariantCulture);
        // FromOADate throws ArgumentException for serials outside its range, not the
        // InvalidDataException used below.
        if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var serial)) return DateTime.FromOADate((double)serial).ToString(Text.IsoDateFormat, CultureInfo.InvariantCulture);
        throw new InvalidDataException(Text.InvalidDatePrefix + value + Text.ClosingQuote);
    }

    /// <summary>
    /// Collects paths for writable, non-indexer properties not in the skip list. Scalars become
    /// leaves, and nested classes are walked only when they share Well's namespace.
    /// </summary>
    private static void Walk(Type type, string prefix, int depth, ref List<string> paths)
    {
        // Types more than four levels below the root are not walked, so they contribute no paths.
        if (depth > 4) return;
        foreach (var property in type.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name is not (Text.SkippedPropertyA or Text.SkippedPropertyB or Text.Well or Text.SkippedPropertyC or Text.SkippedPropertyD or Text.SkippedPropertyE or Text.SkippedPropertyF or Text.SkippedPropertyG or Text.SkippedPropertyH)))
        {
            // Nullable wrappers are unwrapped, so decimal? and int? count as scalars.
            var propertyType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            var path = prefix + Text.Dot + property.Name;
            // Only these scalar types become leaf paths. Other types, such as double, DateTime or
            // enums, yield nothing.
            if (propertyType == typeof(string) || propertyType == typeof(decimal) || propertyType == typeof(int) || propertyType == typeof(bool) || propertyType == typeof(DateOnly)) paths.Add(path);
            else if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
            {
                var itemType = propertyType.GetGenericArguments()[0];
                var itemBase = Nullable.GetUnderlyingType(itemType) ?? itemType;
                // A list of scalars becomes one leaf in list form, and a list of classes is walked
                // for its item properties. Lists of other value types are dropped.
                if (itemBase == typeof(decimal) || itemBase == typeof(string) || itemBase == typeof(int)) paths.Add(path + Text.ListSuffix);
                else if (itemType.IsClass) Walk(itemType, path + Text.ListSuffix, depth + 1, ref paths);
            }
            else if (propertyType.IsClass && propertyType.Namespace == typeof(Well).Namespace) Walk(propertyType, path, depth + 1, ref paths);
        }
    }
}
