using VeldaNex.Core.Engineering;

namespace VeldaNex.Core.WellFiles;

/// <summary>Measurement-system presets over the stored unit categories.</summary>
public static class VeldaNexUnitCatalog
{
    /// <summary>The metric unit each quantity takes under the SI preset; others keep their base (US oilfield) unit.</summary>
    private static readonly Dictionary<string, string> SiUnits = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Length"] = "m", ["Pipe diameter"] = "mm", ["Nozzle diameter"] = "mm", ["Force"] = "kN", ["Mass"] = "kg",
        ["ROP"] = "m/h", ["Surface area"] = "mm²", ["Stroke"] = "mm", ["Stroke displacement"] = "m³/stk",
        ["Liquid flow rate for drilling"] = "L/min", ["Pressure"] = "kPa", ["Fluid volume"] = "m³", ["Mud weight"] = "kg/m³",
        ["Density"] = "kg/m³", ["Temperature"] = "°C", ["Viscosity"] = "mPa·s", ["Yield point"] = "Pa", ["Velocity"] = "m/min",
        ["Nozzle velocity"] = "m/s", ["Power"] = "kW", ["Power density"] = "kW/cm²", ["Line density"] = "kg/m",
        ["Concentration"] = "kg/m³", ["Product concentration"] = "kg/m³",
    };

    /// <summary>Selects, in each category that offers it, the preset's unit (US oilfield: the base unit; SI: the
    /// metric unit above). Customized leaves the selections as they are.</summary>
    public static void ApplyPreset(IEnumerable<VeldaNexUnitCategory> categories, MeasurementSystem system)
    {
        if (system == MeasurementSystem.Customized) return;
        foreach (var c in categories)
        {
            if (DisplayUnits.Resolve(c.Key) is not { } q) continue;
            var (baseUnit, key) = q;
            var target = system == MeasurementSystem.Si && SiUnits.TryGetValue(key, out var si) ? si : baseUnit;
            var i = Array.FindIndex(c.UnitOptions, o => o.Trim().Trim('(', ')') == target);
            if (i >= 0) c.SelectedIndex = i;
        }
    }
}
