namespace VeldaNex.Core.Engineering
{

/// <summary>
/// The operator's display units. Values are stored in field (base) units; each quantity key
/// ("Length", "Mud weight", …, or a base symbol such as "bbl") has a base unit and the units it may
/// be shown in, display = base · Scale + Offset. <see cref="Current"/> starts with every quantity
/// in its base unit.
/// </summary>
public sealed class DisplayUnits
{
    private sealed record UnitDef(string Symbol, double Scale, double Offset = 0d);

    private static readonly Dictionary<string, UnitDef[]> Quantities = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Length"] = [new("ft", 1), new("m", 0.3048)],
        ["Pipe diameter"] = [new("in", 1), new("mm", 25.4), new("cm", 2.54)],
        ["Nozzle diameter"] = [new("1/32 in", 1), new("mm", 0.79375)],
        ["Degree"] = [new("°", 1), new("rad", Math.PI / 180d)],
        ["Force"] = [new("lbf", 1), new("kN", 0.00444822), new("daN", 0.444822), new("kgf", 0.45359237)],
        ["Mass"] = [new("lb", 1), new("kg", 0.45359237)],
        ["Rotation"] = [new("rpm", 1)],
        ["ROP"] = [new("ft/h", 1), new("m/h", 0.3048)],
        ["Surface area"] = [new("in²", 1), new("cm²", 6.4516), new("mm²", 645.16)],
        ["Stroke"] = [new("in", 1), new("mm", 25.4)],
        ["Stroke rate"] = [new("spm", 1)],
        ["Stroke displacement"] = [new("bbl/stk", 1), new("gal/stk", 42), new("m³/stk", 0.158987), new("L/stk", 158.987)],
        ["Liquid flow rate for drilling"] = [new("gpm", 1), new("bbl/min", 1d / 42d), new("L/min", 3.785412), new("m³/min", 0.003785412)],
        ["Pressure"] = [new("psi", 1), new("kPa", 6.894757), new("bar", 0.06894757), new("MPa", 0.006894757)],
        ["Fluid volume"] = [new("bbl", 1), new("m³", 0.158987), new("gal", 42), new("L", 158.987)],
        ["Mud weight"] = [new("ppg", 1), new("SG", 0.119826), new("kg/m³", 119.826), new("lb/ft³", 7.480519)],
        ["Density"] = [new("ppg", 1), new("SG", 0.119826), new("kg/m³", 119.826)],
        ["Schedule time"] = [new("hr", 1), new("min", 60)],
        ["Temperature"] = [new("°F", 1), new("°C", 5d / 9d, -160d / 9d)],
        ["Viscosity"] = [new("cP", 1), new("mPa·s", 1), new("Pa·s", 0.001)],
        ["Yield point"] = [new("lbf/100ft²", 1), new("Pa", 0.4788026)],
        ["Velocity"] = [new("ft/min", 1), new("m/min", 0.3048), new("m/s", 0.00508)],
        ["Nozzle velocity"] = [new("ft/s", 1), new("m/s", 0.3048)],
        ["Power"] = [new("hp", 1), new("kW", 0.7456999)],
        ["Power density"] = [new("hp/in²", 1), new("kW/cm²", 0.1155837)],
        ["Line density"] = [new("lb/ft", 1), new("kg/m", 1.488164)],
        ["Concentration"] = [new("lb/bbl", 1), new("kg/m³", 2.853010)],
        ["Product concentration"] = [new("lb/bbl", 1), new("kg/m³", 2.853010)],
    };

    private readonly Dictionary<string, UnitDef> selected;

    private DisplayUnits(Dictionary<string, UnitDef> selection) => selected = selection;

    /// <summary>The active display units; replaced as a whole, then <see cref="Changed"/> is raised.</summary>
    public static DisplayUnits Current { get; private set; } = new(new(StringComparer.OrdinalIgnoreCase));

    public static event EventHandler? Changed;

    /// <summary>Makes the operator's unit choices current (each category's selected option, by key;
    /// unknown keys or symbols stay in base units) and raises <see cref="Changed"/>.</summary>
    public static void Configure(IEnumerable<VeldaNex.Core.WellFiles.VeldaNexUnitCategory> categories)
    {
        var map = new Dictionary<string, UnitDef>(StringComparer.OrdinalIgnoreCase);
        foreach (var c in categories)
        {
            if (c.UnitOptions.Length == 0 || Find(c.Key) is not { } q) continue;
            var symbol = c.UnitOptions[Math.Clamp(c.SelectedIndex, 0, c.UnitOptions.Length - 1)].Trim().Trim('(', ')');
            if (q.Units.FirstOrDefault(u => u.Symbol == symbol) is { } unit) map[q.Key] = unit;
        }
        Current = new DisplayUnits(map);
        Changed?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>The quantity a key names: by key, else by its base unit symbol (e.g. "bbl").</summary>
    private static (string Key, UnitDef[] Units)? Find(string? key)
    {
        if (string.IsNullOrWhiteSpace(key)) return null;
        if (Quantities.TryGetValue(key, out var units)) return (Quantities.Keys.First(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase)), units);
        var match = Quantities.FirstOrDefault(q => q.Value[0].Symbol == key);
        return match.Value is null ? null : (match.Key, match.Value);
    }

    /// <summary>(unit symbol, quantity key) for a base unit symbol, or (base symbol, key) for a
    /// quantity key; null when unknown.</summary>
    public static (string, string)? Resolve(string? key) => Find(key) is { } q ? (q.Units[0].Symbol == key ? key : q.Units[0].Symbol, q.Key) : null;

    private UnitDef? Display(string key) => Find(key) is { } q ? selected.GetValueOrDefault(q.Key) ?? q.Units[0] : null;

    private static UnitDef? Source(string key, string? baseUnit) =>
        Find(key) is { } q ? (baseUnit is null ? null : q.Units.FirstOrDefault(u => u.Symbol == baseUnit)) ?? q.Units[0] : null;

    /// <summary>A value in the base unit (or in <paramref name="baseUnit"/>) shown in the display unit.</summary>
    public double FromBase(double value, string key, string? baseUnit = null)
    {
        if (Source(key, baseUnit) is not { } from || Display(key) is not { } to) return value;
        return (value - from.Offset) / from.Scale * to.Scale + to.Offset;
    }

    /// <summary>The display unit symbol of a quantity; an unknown key gives the base unit passed, or the key.</summary>
    public string Unit(string key, string? baseUnit = null) => Display(key)?.Symbol ?? baseUnit ?? key;

    /// <summary>Rewrites base unit symbols in parentheses, e.g. "Volume (bbl)" → "Volume (m³)".</summary>
    public string Text(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        foreach (var (key, to) in selected)
        {
            var from = Quantities[key][0].Symbol;
            if (from == to.Symbol) continue;
            if (text == from) return to.Symbol;
            text = text.Replace("(" + from + ")", "(" + to.Symbol + ")");
        }
        return text;
    }

    /// <summary>A caption with the unit of <paramref name="key"/> shown in display units (a caption that is
    /// the base unit alone, in any case, as "GPM", becomes the display unit); for a key that
    /// names no quantity, the caption's own unit tokens are converted (as <see cref="Text"/>).</summary>
    public string Caption(string caption, string key) =>
        Find(key) is not { } q ? Text(caption)
        : string.Equals(caption, q.Units[0].Symbol, StringComparison.OrdinalIgnoreCase) && Display(key) != q.Units[0] ? Unit(key)
        : caption.Replace("(" + q.Units[0].Symbol + ")", "(" + Unit(key) + ")");

    /// <summary>A number typed as text, converted from base to display units (or back when
    /// <paramref name="isConvertingToBase"/>); text that is not a number comes back unchanged.</summary>
    public string FormatValue(string value, string key, bool isConvertingToBase = false)
    {
        if (NumberDisplay.Parse(value) is not { } number) return value;
        double v = (double)number, result = v;
        if (Source(key, null) is { } b && Display(key) is { } d)
            result = isConvertingToBase ? (v - d.Offset) / d.Scale * b.Scale + b.Offset : FromBase(v, key);
        return NumberDisplay.Format(result, 10);
    }

    /// <summary>Converts between two units of one quantity; throws for an unknown quantity or unit.</summary>
    public static double Convert(double value, string key, string fromUnit, string toUnit)
    {
        var q = Find(key) ?? throw new ArgumentException("Unknown unit category: " + key, nameof(key));
        var from = q.Units.FirstOrDefault(u => u.Symbol == fromUnit) ?? throw new ArgumentException("Unknown unit: " + fromUnit, nameof(fromUnit));
        var to = q.Units.FirstOrDefault(u => u.Symbol == toUnit) ?? throw new ArgumentException("Unknown unit: " + toUnit, nameof(toUnit));
        return (value - from.Offset) / from.Scale * to.Scale + to.Offset;
    }
}

/// <summary>Quantity keys of <see cref="DisplayUnits"/> used by code.</summary>
public static class Q
{
    public const string PositionFt = "Length";
}
}

namespace VeldaNex.Core.WellFiles
{
    /// <summary>One display-unit category as stored in the settings: its unit options and the chosen one.</summary>
    public sealed class VeldaNexUnitCategory
    {
        public string Key { get; set; } = "";
        public string Name { get; set; } = "";
        public string[] UnitOptions { get; set; } = [];
        public int SelectedIndex { get; set; }
    }
}
