/*
 * Lets spreadsheet values be routed to dotted property paths on a Well or DailyReport. The catalog
 * of valid paths is built once by reflection over both types, and Resolve walks a path to its
 * owner object, creating missing objects and padding lists on the way. Number, NormalizeUnit,
 * ConvertUnit and CanonicalUnit turn cell text into a decimal in the unit that a destination's
 * name implies. Two sheet readers fill inventory and well geometry rows from fixed layouts,
 * finding each section by marker text in column A. MergeMappedFields copies chosen fields from an
 * imported report into an existing one, linking list rows by name before any value is written and
 * rerunning the section engines last.
 */
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Import;

/// <summary>Maps spreadsheet import fields onto well and daily report destinations.</summary>
public static partial class ExcelImportMapping
{
    /// <summary>
    /// These sheet names are matched ignoring case by the sheet readers below.
    /// </summary>
    public const string WellGeometrySheetName = "Well geometry";
    public const string InventoryDetailSheetName = "Inventory detail";

    /// <summary>
    /// Built on first use by BuildDestinationList and then shared, so Destinations and every
    /// Resolve check use the same list.
    /// </summary>
    private static readonly Lazy<IReadOnlyList<string>> LazyDestinations = new(BuildDestinationList);

    /// <summary>
    /// Canonical unit names. NormalizeUnit returns a lowercased input as is when it appears here,
    /// and the leading empty entry is the unit CanonicalUnit gives a field with no unit.
    /// </summary>
    private static readonly IReadOnlyList<string> UnitList =
    [
        "", "ft", "m", "in", "mm", "ppg", "g/cm3", "kg/m3", "F", "C",
        "psi", "MPa", "kPa", "bbl", "m3", "gal", "L", "gpm", "L/s", "Litres",
        "%", "fraction", "lb", "metric tons", "1/32 in", "lb/bbl", "µs/cm"
    ];

    public static IReadOnlyList<string> Units => UnitList;

    /// <summary>
    /// MergeMappedFields uses this as a placeholder root for Resolve, because report destinations
    /// never reach it.
    /// </summary>
    public static Well EmptyWell() => new() { InventoryTemplate = null };

    /// <summary>
    /// Every section is present and every list starts empty, so Resolve can walk report paths
    /// without creating intermediate objects. MergeMappedFields also borrows its WellSheet when a
    /// target has none.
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
    /// Reads the unit from the suffix of the destination's last segment. Checks run in order, so
    /// longer suffixes must come first: a name ending in WeightLbPerFt stops at the LbPerFt test
    /// and gets no unit rather than "ft", and LbPerBbl must be caught before the plain Bbl test.
    /// Suffixes not listed give an empty unit, as "Final" does.
    /// </summary>
    public static string CanonicalUnit(string destination)
    {
        // An index is stripped first, so "report.WellSheet.CasedHole[0].OdIn" is tested as "OdIn"
        // and gives "in".
        var unit = Regex.Replace(destination.Split('.').Last(), @"\[\d+\]", "");
        if (unit.EndsWith("LbPerBbl", StringComparison.Ordinal)) return "lb/bbl";
        if (unit.EndsWith("LbPerFt", StringComparison.Ordinal) || unit.EndsWith("BblPerFt", StringComparison.Ordinal)) return "";
        if (unit.EndsWith("Bbl", StringComparison.Ordinal)) return "bbl";
        if (unit.EndsWith("PerMin", StringComparison.Ordinal) || unit.EndsWith("PerHr", StringComparison.Ordinal)) return "";
        if (unit.EndsWith("Spm", StringComparison.Ordinal)) return "";
        if (unit.EndsWith("Ft", StringComparison.Ordinal)) return "ft";
        if (unit.EndsWith("Ppg", StringComparison.Ordinal)) return "ppg";
        if (unit.EndsWith("Psi", StringComparison.Ordinal)) return "psi";
        if (unit.EndsWith("Bbls", StringComparison.Ordinal)) return "bbl";
        if (unit.EndsWith("In", StringComparison.Ordinal)) return "in";
        if (unit.EndsWith("F", StringComparison.Ordinal)) return "F";
        if (unit.EndsWith("Lb", StringComparison.Ordinal)) return "lb";
        if (unit.EndsWith("32nds", StringComparison.Ordinal)) return "1/32 in";
        if (unit.EndsWith("Percent", StringComparison.Ordinal)) return "%";
        if (unit.EndsWith("Gpm", StringComparison.Ordinal)) return "gpm";
        return "";
    }

    /// <summary>
    /// Parses cell text with the invariant culture after dropping the no-break and narrow no-break
    /// spaces used for grouping and removing a trailing percent sign. The percent is not scaled, so
    /// "12%" gives 12.
    /// </summary>
    public static decimal Number(string text)
    {
        text = text.Trim().Replace("\u00A0", "").Replace("\u202F", "").TrimEnd('%');
        // When both separators are present, the last one is the decimal point and all others are
        // grouping. In "1.234,56" the last separator is at index 5, giving "1234" + "." + "56" =
        // 1234.56.
        if (text.Contains(',') && text.Contains('.'))
        {
            var idx = Math.Max(text.LastIndexOf(','), text.LastIndexOf('.'));
            text = text[..idx].Replace(",", "").Replace(".", "") + "." + text[(idx + 1)..];
        }
        else if (text.Contains(','))
        {
            // A comma followed by exactly three digits could be grouping or a decimal, so "1,234"
            // is rejected, while "1,5" and "12,34" fall through and become 1.5 and 12.34.
            if (Regex.IsMatch(text, @"\d,\d{3}(,|$)"))
                throw new InvalidDataException($"Ambiguous thousands separator in '{text}'. Use dot decimals or comma with exactly two fraction digits.");
            text = text.Replace(',', '.');
        }
        // NumberStyles.Float allows a sign and an exponent but no group separators, so any
        // separator still left makes parsing fail here.
        if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            throw new InvalidDataException($"Unable to parse numeric value '{text}'.");
        return value;
    }

    /// <summary>
    /// Only the source unit is normalized, and target is compared as given, so callers pass a
    /// canonical name such as one from CanonicalUnit. An empty source, including any unit
    /// NormalizeUnit maps to empty, leaves the value unchanged.
    /// </summary>
    public static decimal ConvertUnit(decimal value, string source, string target)
    {
        source = NormalizeUnit(source);
        if (source.Length == 0 || source == target) return value;
        // Each arm converts with exact decimal constants: 3 m gives 3 / 0.3048 ≈ 9.8425 ft, and
        // 100 C gives 100 * 9 / 5 + 32 = 212 F. Any other pair throws, including a target that is
        // not in canonical form.
        return (source, target) switch
        {
            ("m", "ft") => value / 0.3048m,
            ("mm", "in") => value / 25.4m,
            ("mm", "1/32 in") => value * 32m / 25.4m,
            ("g/cm3", "ppg") => value * 1000m * 0.003785411784m / 0.45359237m,
            ("kg/m3", "ppg") => value * 0.003785411784m / 0.45359237m,
            ("kg/m3", "lb/bbl") => value * 0.158987294928m / 0.45359237m,
            ("C", "F") => value * 9m / 5m + 32m,
            ("MPa", "psi") => value * 1000000m / 6894.757293168m,
            ("kPa", "psi") => value * 1000m / 6894.757293168m,
            ("m3", "bbl") => value / 0.158987294928m,
            ("L" or "Litres", "bbl") => value / 158.987294928m,
            ("gal", "bbl") => value / 42m,
            ("L/s", "gpm") => value * 60m / 3.785411784m,
            ("fraction", "%") => value * 100m,
            ("metric tons", "lb") => value * 1000m / 0.45359237m,
            _ => throw new InvalidDataException($"No deterministic mapping from unit '{source}' to '{target}' is available.")
        };
    }

    /// <summary>
    /// Lowercases the input for matching, then maps known spellings to the names in Units. Units
    /// with no conversion, such as cp, rpm and s, become empty so ConvertUnit passes the value
    /// through. Mixed-case names such as MPa, L/s and Litres need their own arms, because the
    /// fallback only matches the lowercased key. A lowercased key found in Units is returned, so
    /// "PPG" gives "ppg". Anything else comes back trimmed with its case kept.
    /// </summary>
    public static string NormalizeUnit(string unit)
    {
        var key = unit.Trim().ToLowerInvariant();
        return key switch
        {
            "m³" => "m3",
            "g/cm³" => "g/cm3",
            "kg/m³" or "kgm3" or "kg/m^3" => "kg/m3",
            "c" or "°c" or "℃" => "C",
            "f" or "°f" => "F",
            "l/s" => "L/s",
            "litres" => "Litres",
            "l" => "L",
            "mpa" => "MPa",
            "kpa" => "kPa",
            "t" => "metric tons",
            "-" or "s" or "v" or "cp" or "mg/l" or "rpm" or "ml/30min" or "lb/100ft²" or "lb/100ft2" => "",
            _ => Units.Contains(key) ? key : unit.Trim()
        };
    }

    /// <summary>
    /// Each entry is a dotted path rooted at "well" or "report", with list indexes written as "[]".
    /// </summary>
    public static IReadOnlyList<string> Destinations() => LazyDestinations.Value;

    private static IReadOnlyList<string> BuildDestinationList()
    {
        // The leading empty entry lets a field carry an empty destination. Resolve accepts it
        // against the list but then throws, because the path has no property segment.
        var output = new List<string> { "" };
        Append(typeof(Well), "well", 0, ref output);
        Append(typeof(DailyReport), "report", 0, ref output);
        return output;
    }

    /// <summary>
    /// Returns the object and property that a destination names. When the last segment carries an
    /// index, it returns the list itself with that index instead, so callers read and write through
    /// IList. Missing objects along the path are created and lists are padded, so resolving a
    /// source path can also change the source report.
    /// </summary>
    private static (object Owner, PropertyInfo Property, int? Index) Resolve(Well well, DailyReport report, string destination)
    {
        // "report.Inventory.Products[3].Used" is looked up as "report.Inventory.Products[].Used",
        // while the loop below still uses the real index.
        var normalized = Regex.Replace(destination, @"\[\d+\]", "[]");
        if (!Destinations().Contains(normalized)) throw new InvalidDataException("Unsupported import destination: " + destination);
        var parts = destination.Split('.');
        // Any first segment other than "well" selects the report. The catalog check above limits
        // it to one of the two roots.
        object current = parts[0] == "well" ? well : report;
        for (var i = 1; i < parts.Length; i++)
        {
            // Group 1 is the property name and group 2 the optional index. The lazy name pattern
            // keeps the bracket out of the name.
            var match = Regex.Match(parts[i], @"^(.+?)(?:\[(\d+)\])?$");
            var property = current.GetType().GetProperty(match.Groups[1].Value)!;
            // A plain last segment returns before its value is read, so the caller gets the owner
            // to read from or set on.
            if (i == parts.Length - 1 && !match.Groups[2].Success) return (current, property, null);
            var value = property.GetValue(current);
            if (value is null)
            {
                // A null object or list along the path is replaced with a new instance of the
                // declared type, which needs a public parameterless constructor.
                value = Activator.CreateInstance(property.PropertyType)!;
                property.SetValue(current, value);
            }
            if (match.Groups[2].Success)
            {
                var index = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                // The cap stops a large index from padding a list with that many elements.
                if (index > 1000) throw new InvalidDataException("List indexes above 1000 are not supported.");
                var list = (System.Collections.IList)value;
                var elementType = property.PropertyType.GetGenericArguments()[0];
                while (list.Count <= index) list.Add(elementType == typeof(string) ? "" : Activator.CreateInstance(elementType)!);
                if (i == parts.Length - 1) return (list, property, index);
                current = list[index]!;
            }
            else current = value;
        }
        // Reached only when there is no segment after the root, as with the empty catalog entry.
        throw new InvalidDataException("Destination did not resolve to a value: " + destination);
    }

    private static bool MapInventorySheet(InventoryReportData inventory, IEnumerable<ExcelSourceSheet> sheets, List<string> messages)
    {
        var sheet = sheets.FirstOrDefault(s => s.Name.Equals(InventoryDetailSheetName, StringComparison.OrdinalIgnoreCase));
        if (sheet is null) return false;
        var rows = new List<ProductInventoryRow>();
        var row = 1;
        // If no marker is found by row 400, row ends past the limit and neither loop below reads
        // anything.
        for (; row <= 400 && !Text(row, 1, ref sheet).Equals("Products", StringComparison.OrdinalIgnoreCase); row++)
        {
        }
        // Steps off the marker row, so the row right below it is read as the first data row.
        row++;
        for (; row <= 400 && Text(row, 1, ref sheet).Length > 0; row++)
        {
            // Cumulative keeps only prior usage, which is column J less the day's usage: J = 50
            // and H = 8 store 42. A blank H counts as zero.
            var used = Number(row, 8, ref sheet);
            rows.Add(new ProductInventoryRow
            {
                Product = Text(row, 1, ref sheet),
                Unit = Text(row, 2, ref sheet),
                Price = Number(row, 3, ref sheet),
                Initial = Number(row, 4, ref sheet),
                Received = Number(row, 5, ref sheet),
                Returned = Number(row, 6, ref sheet),
                Adjusted = Number(row, 7, ref sheet),
                Used = used,
                Final = Number(row, 9, ref sheet),
                Cumulative = Number(row, 10, ref sheet) - (used ?? 0),
                Cost = Number(row, 11, ref sheet)
            });
        }
        // The scan continues from the first blank row after the products, so the Packages marker
        // must come below them.
        for (; row <= 400 && !Text(row, 1, ref sheet).StartsWith("Packages", StringComparison.OrdinalIgnoreCase); row++)
        {
        }
        row++;
        for (; row <= 400 && Text(row, 1, ref sheet).Length > 0; row++)
        {
            var used = Number(row, 8, ref sheet);
            rows.Add(new ProductInventoryRow
            {
                Product = Text(row, 1, ref sheet),
                Unit = Text(row, 2, ref sheet),
                Price = Number(row, 3, ref sheet),
                Used = used,
                Cumulative = Number(row, 10, ref sheet) - (used ?? 0),
                Cost = Number(row, 11, ref sheet)
            });
        }
        // With no rows read, the inventory is left unchanged and the caller is told nothing was
        // mapped.
        if (rows.Count == 0) return false;
        inventory.Products = rows;
        messages.Add($"{sheet.Name}: imported {rows.Count} inventory product rows.");
        return true;
    }

    /// <summary>
    /// Fills three geometry lists from sections headed "Casing", "Open hole" and "Drill string" in
    /// column A. A section with no marker is skipped, and an existing list is replaced only when
    /// its section yields rows. Does nothing when the sheet is missing or there is no WellSheet to
    /// write into.
    /// </summary>
    private static void MapWellGeometrySheet(DailyReport report, IEnumerable<ExcelSourceSheet> sheets, List<string> messages)
    {
        var sheet = sheets.FirstOrDefault(s => s.Name.Equals(WellGeometrySheetName, StringComparison.OrdinalIgnoreCase));
        if (sheet is null || report.WellSheet is null) return;
        decimal? Num(int row, int col)
        {
            var text = sheet.Text(Cell(row, col));
            // An empty cell gives null. Any other text goes through Number and throws if it does
            // not parse.
            return string.IsNullOrEmpty(text) ? null : Number(text);
        }
        string Val(int row, int col) => sheet.Text(Cell(row, col)).Trim();
        int? Rows(string marker)
        {
            // Returns the row two below the marker, which skips the marker and one header row.
            // Only the first 500 rows are searched.
            for (var i = 1; i <= 500; i++) if (Val(i, 1).Equals(marker, StringComparison.OrdinalIgnoreCase)) return i + 2;
            return null;
        }
        IEnumerable<int> Body(int? header, int cols)
        {
            if (header is not { } h) yield break;
            for (var r = h; r <= h + 200; r++)
            {
                // A section ends at the first row whose first cols columns are all blank, or after
                // 201 rows.
                if (Enumerable.Range(1, cols).All(c => Val(r, c).Length == 0)) yield break;
                yield return r;
            }
        }
        // Body is lazy, so cells are read only when ToList runs.
        var cased = Body(Rows("Casing"), 7).Select(row => new CasedHoleRow { Description = Val(row, 1), OdIn = Num(row, 2), WeightLbPerFt = Num(row, 3), IdIn = Num(row, 4), TopFt = Num(row, 5), ShoeFt = Num(row, 6), LengthFt = Num(row, 7) }).ToList();
        var open = Body(Rows("Open hole"), 4).Select(row => new OpenHoleRow { Description = Val(row, 1), IdIn = Num(row, 2), MdFt = Num(row, 3), WashoutPercent = Num(row, 4) }).ToList();
        var drill = Body(Rows("Drill string"), 5).Select(row => new DrillStringRow { Description = Val(row, 1), OdIn = Num(row, 2), WeightLbPerFt = Num(row, 3), IdIn = Num(row, 4), LengthFt = Num(row, 5) }).ToList();
        if (cased.Count > 0) report.WellSheet.CasedHole = cased;
        if (open.Count > 0) report.WellSheet.OpenHole = open;
        if (drill.Count > 0) report.WellSheet.DrillString = drill;
        // This message is added whenever the sheet exists, even when all three counts are zero.
        messages.Add($"{sheet.Name}: mapped {cased.Count} casing rows, {open.Count} open hole rows and {drill.Count} drill string rows to well geometry.");
    }

    /// <summary>
    /// Turns a 1-based column number into letters in base 26 with no zero digit. Column 28 gives
    /// (27 % 26) = 1, which is "B", and then n = 27 / 26 = 1 gives "A", so Cell(5, 28) is "AB5".
    /// Column 26 gives "Z" alone.
    /// </summary>
    private static string Cell(int row, int col)
    {
        var letters = "";
        for (var n = col; n > 0; n = (n - 1) / 26) letters = (char)(65 + (n - 1) % 26) + letters;
        return letters + row;
    }

    /// <summary>
    /// Copies previewed fields from an imported report into target. Inventory and service rows are
    /// linked to target rows first, because imported indexes do not line up with the target's
    /// lists. Each included field is then read from source and written to target through Resolve,
    /// with its index rewritten. Last, usage, opening cost and measured depth are reconciled.
    /// </summary>
    public static void MergeMappedFields(DailyReport target, DailyReport source, ExcelReportPreview preview)
    {
        var well = EmptyWell();
        // Keyed by index in the imported lists. They map a product to a target product row, a
        // service to a full target path, and a product to a target package row.
        var inventoryLinks = new Dictionary<int, int>();
        var serviceLinks = new Dictionary<int, string>();
        var packageLinks = new Dictionary<int, int>();
        if (source.Inventory is not null)
        {
            target.Inventory ??= new InventoryReportData { Products = [], Packages = [], Services = [], Engineering = [] };
            for (var i = 0; i < source.Inventory.Products.Count; i++)
            {
                var imported = source.Inventory.Products[i];
                if (string.IsNullOrWhiteSpace(imported.Product)) continue;
                // Imported rows match existing rows by trimmed product and unit, ignoring case; a row
                // whose sheet gives no unit (the CALVORIX sheet) matches by product alone.
                // Unmatched rows get a blank row appended, which the field loop below then fills.
                Predicate<ProductInventoryRow> same = row =>
                    string.Equals(row.Product.Trim(), imported.Product.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    (imported.Unit.Trim().Length == 0 || string.Equals(row.Unit.Trim(), imported.Unit.Trim(), StringComparison.OrdinalIgnoreCase));
                var index = target.Inventory.Products.FindIndex(same);
                // A row no product matches goes to the package of that name (the CALVORIX sheet
                // lists packages after the products), otherwise to a new product row.
                var package = index < 0 ? target.Inventory.Packages.FindIndex(same) : -1;
                if (package >= 0)
                {
                    // A package match is kept out of inventoryLinks, so the usage fill below never
                    // touches it.
                    packageLinks.Add(i, package);
                    continue;
                }
                if (index < 0)
                {
                    // An appended row starts blank and takes its values only from included fields.
                    index = target.Inventory.Products.Count;
                    target.Inventory.Products.Add(new ProductInventoryRow());
                }
                inventoryLinks.Add(i, index);
            }
            // Service rows go to the service or engineering row of the same name, otherwise to a new
            // service row.
            for (var i = 0; i < source.Inventory.Services.Count; i++)
            {
                var name = source.Inventory.Services[i].Name.Trim();
                if (name.Length == 0) continue;
                var index = target.Inventory.Services.FindIndex(row => string.Equals(row.Name.Trim(), name, StringComparison.OrdinalIgnoreCase));
                var engineering = index < 0 ? target.Inventory.Engineering.FindIndex(row => string.Equals(row.Name.Trim(), name, StringComparison.OrdinalIgnoreCase)) : -1;
                if (engineering >= 0)
                {
                    serviceLinks.Add(i, $"report.Inventory.Engineering[{engineering}]");
                    continue;
                }
                if (index < 0)
                {
                    index = target.Inventory.Services.Count;
                    target.Inventory.Services.Add(new ServiceRow());
                }
                serviceLinks.Add(i, $"report.Inventory.Services[{index}]");
            }
        }
        // Well destinations and blank values never overwrite target data.
        foreach (var field in preview.Fields.Where(field => field.Include && field.Value.Trim().Length > 0 && field.Destination.StartsWith("report.")))
        {
            // Imported product indexes are rewritten to the merged target row. Fields of product or
            // service rows with a blank name have no link and are skipped.
            var linked = true;
            // "report.Inventory.Products[4].Price", with source row 4 linked to target row 1,
            // becomes "report.Inventory.Products[1].Price". A package link turns it into a
            // Packages path instead. Other paths pass through unchanged.
            var sourceDestination = Regex.Replace(field.Destination, @"report\.Inventory\.Products\[(\d+)\]", match =>
            {
                var originalIndex = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                if (inventoryLinks.TryGetValue(originalIndex, out var mergedIndex)) return $"report.Inventory.Products[{mergedIndex}]";
                if (packageLinks.TryGetValue(originalIndex, out var package)) return $"report.Inventory.Packages[{package}]";
                linked = false;
                return match.Value;
            });
            sourceDestination = Regex.Replace(sourceDestination, @"report\.Inventory\.Services\[(\d+)\]", match =>
            {
                if (serviceLinks.TryGetValue(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), out var merged)) return merged;
                linked = false;
                return match.Value;
            });
            if (!linked) continue;
            // The source is resolved with its own indexes and the target with the rewritten ones.
            // Either call throws for a destination outside the catalog.
            var (sourceOwner, sourceProperty, sourceIndex) = Resolve(well, source, field.Destination);
            var (targetOwner, targetProperty, targetIndex) = Resolve(well, target, sourceDestination);
            var value = sourceIndex.HasValue
                ? ((System.Collections.IList)sourceOwner)[sourceIndex.Value]
                : sourceProperty.GetValue(sourceOwner);
            // A derived zero (a price from no cost, the prior usage of a first day) leaves a blank
            // value blank.
            var current = targetIndex.HasValue ? ((System.Collections.IList)targetOwner)[targetIndex.Value] : targetProperty.GetValue(targetOwner);
            // Fields that are not custom formulas are copied even when they are zero.
            if (field.IsCustomFormula && value is 0m && current is null) continue;
            // An indexed destination is a scalar list slot written through IList. Any other
            // destination is written through the property setter.
            if (targetIndex.HasValue) ((System.Collections.IList)targetOwner)[targetIndex.Value] = value;
            else targetProperty.SetValue(targetOwner, value);
        }
        // For each linked product whose final stock was imported but whose usage was not, usage
        // comes from the imported row. If that is empty, it is derived from the merged row:
        // initial 100, received 20, returned 5, adjusted 0 and final 90 give 100 + 20 - 5 + 0 - 90
        // = 25.
        foreach (var linked in inventoryLinks)
        {
            // Keys are imported indexes, which are the indexes the preview destinations use.
            var prefix = $"report.Inventory.Products[{linked.Key}]";
            if (!preview.Fields.Any(field => field.Include && field.Destination == prefix + ".Final" && field.Value.Trim().Length > 0) ||
                preview.Fields.Any(field => field.Include && field.Destination == prefix + ".Used" && field.Value.Trim().Length > 0))
                continue;
            var row = target.Inventory!.Products[linked.Value];
            row.Used = source.Inventory!.Products[linked.Key].Used ?? (row.Initial ?? 0) + (row.Received ?? 0) - (row.Returned ?? 0) + (row.Adjusted ?? 0) - row.Final;
        }
        // Read before ExcelImport is replaced, so an opening cost already on the target survives
        // when the import supplies none.
        var openingCost = target.CalvorixMeta?.ExcelImport?.InventoryOpeningCost;
        (target.CalvorixMeta ??= new()).ExcelImport = source.CalvorixMeta?.ExcelImport;
        if (target.CalvorixMeta.ExcelImport is { } excelImport && excelImport.InventoryOpeningCost is null)
            excelImport.InventoryOpeningCost = openingCost;
        // Measured depth is stored in two places. Whichever one was imported is copied to the
        // other, and the well sheet value wins when both were imported.
        if (preview.Fields.Any(field => field.Include && field.Destination == "report.WellSheet.General.MdFt" && field.Value.Trim().Length > 0))
            target.MeasuredDepthFt = target.WellSheet?.General.MdFt;
        else if (preview.Fields.Any(field => field.Include && field.Destination == "report.MeasuredDepthFt" && field.Value.Trim().Length > 0))
        {
            // A missing well sheet is borrowed from an empty report so the depth has somewhere to
            // go.
            target.WellSheet ??= EmptyReport().WellSheet!;
            target.WellSheet.General.MdFt = target.MeasuredDepthFt;
        }
        // Runs after every field and link is applied, so each engine sees the merged values,
        // including the synced depth.
        if (target.WellSheet is not null) WellSheetEngines.Recalculate(target.WellSheet, true);
        if (target.Pump is not null) PumpTotalsEngine.Recalculate(target.Pump, true);
        if (target.Volume is not null) VolumeBalanceEngine.Recalculate(target.Volume);
    }

    private static string NormalizeDate(string text)
    {
        // The exact formats are tried first, so compact "yyyyMMdd" text is not taken for a
        // number; other numeric text is read as an OLE Automation serial date. Any time-of-day
        // part is dropped.
        if (DateTime.TryParseExact(text, ["yyyy-MM-dd", "yyyyMMdd", "dd.MM.yyyy", "dd-MMM-yy"], CultureInfo.InvariantCulture, DateTimeStyles.None, out var value))
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        // The serial is converted through double, and FromOADate throws for values outside its
        // range.
        if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var serial))
            return DateTime.FromOADate((double)serial).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        throw new InvalidDataException($"Unsupported date value '{text}'.");
    }

    /// <summary>
    /// Adds a catalog path for every writable, non-indexer public property. Scalars (string,
    /// decimal, int, bool, DateOnly and their nullable forms) are added directly and scalar lists
    /// get "[]". Lists of classes and classes in Well's namespace are walked by recursion. Other
    /// types, such as double or DateTime, are left out.
    /// </summary>
    private static void Append(Type type, string path, int depth, ref List<string> output)
    {
        // Depths 0 to 4 are walked, so a path holds at most five property levels past the root.
        if (depth > 4) return;
        foreach (var property in type.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
        {
            // These names are skipped at every level, not just on the root types.
            if (property.Name is "Id" or "WellId" or "well" or "Version" or "Schematic" or "ModifiedUtcTimestamp" or "PreviousReportId" or "NavigationSummary" or "TemplateFilename") continue;
            var nested = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            var value = $"{path}.{property.Name}";
            if (nested == typeof(string) || nested == typeof(decimal) || nested == typeof(int) || nested == typeof(bool) || nested == typeof(DateOnly))
                output.Add(value);
            else if (nested.IsGenericType && nested.GetGenericTypeDefinition() == typeof(List<>))
            {
                var element = nested.GetGenericArguments()[0];
                var elementType = Nullable.GetUnderlyingType(element) ?? element;
                if (elementType == typeof(decimal) || elementType == typeof(string) || elementType == typeof(int))
                    output.Add(value + "[]");
                else if (element.IsClass)
                    Append(element, value + "[]", depth + 1, ref output);
            }
            else if (nested.IsClass && nested.Namespace == typeof(Well).Namespace)
                Append(nested, value, depth + 1, ref output);
        }
    }

    /// <summary>
    /// A blank cell gives null so optional columns stay empty. Other text goes through Number and
    /// throws when it does not parse.
    /// </summary>
    private static decimal? Number(int row, int col, ref ExcelSourceSheet sheet)
    {
        var text = sheet.Text(Cell(row, col));
        return string.IsNullOrEmpty(text) ? null : Number(text);
    }

    /// <summary>
    /// Reads the cell at the given row and 1-based column, trimmed.
    /// </summary>
    private static string Text(int row, int col, ref ExcelSourceSheet sheet) => sheet.Text(Cell(row, col)).Trim();
}
