namespace VeldaNex.Core.Entities;

/// <summary>
/// Kind tells the screen how to edit and parse a value: free text, a number, or multi-line remarks.
/// </summary>
public enum VeldaNexpertyKind
{
    Text,
    Decimal,
    Notes,
}

/// <summary>
/// Key is the stable identifier that rheology and specification rows refer to, so renaming one
/// means updating every list that cites it. Calculated rows are derived, not typed in, yet can
/// still be Required.
/// </summary>
public sealed record VeldaNexpertyDefinition(
    string Key,
    string Label,
    VeldaNexpertyKind Kind,
    bool Required = false,
    bool Calculated = false);

public static class VeldaNexpertyDefinitions
{
    /// <summary>
    /// List order is the display order. Keys must stay unique, since SpecificationRows looks rows
    /// up by key.
    /// </summary>
    public static readonly IReadOnlyList<VeldaNexpertyDefinition> Properties =
    [
        new("mudTypeName", "Mud Type Name", VeldaNexpertyKind.Text),
        new("changeOver", "Changeover (OBM/WBM)", VeldaNexpertyKind.Text),
        new("mudWeight", "Mud Weight (ppg)", VeldaNexpertyKind.Decimal),
        new("bwMassPct", "% BW Mass", VeldaNexpertyKind.Decimal),
        new("chloride", "Chloride (ppm)", VeldaNexpertyKind.Decimal, Required: true),
        new("funnelViscosity", "Funnel Viscosity (sec)", VeldaNexpertyKind.Decimal),
        new("calcium", "Calcium (ppm)", VeldaNexpertyKind.Decimal),
        new("calculatedBrineDensity", "Calculated Brine Density (ppg)", VeldaNexpertyKind.Decimal, Required: true, Calculated: true),
        new("calculatedWaterPhase", "Calculated Water Phase (%)", VeldaNexpertyKind.Decimal, Required: true, Calculated: true),
        new("bwVolPct", "% BW Volume", VeldaNexpertyKind.Decimal),
        new("waterActivityPct", "Water Activity (%)", VeldaNexpertyKind.Decimal),
        new("mbtLbBbl", "M.B.T (lb/bbl)", VeldaNexpertyKind.Decimal),
        new("pm", "Pm", VeldaNexpertyKind.Decimal),
        new("shakerScreen", "Shaker Screen Numbers", VeldaNexpertyKind.Decimal),
        new("ecd", "ECD (ppg)", VeldaNexpertyKind.Decimal),
        new("hts", "HTS (ppg)", VeldaNexpertyKind.Decimal),
        new("phEmul", "pH / Emul", VeldaNexpertyKind.Decimal),
        new("pv", "PV", VeldaNexpertyKind.Decimal, Required: true),
        new("yp", "YP", VeldaNexpertyKind.Decimal, Required: true),
        new("ergVolFracPct", "ERG Vol Frac Weighted Density (%)", VeldaNexpertyKind.Decimal, Required: true),
        new("oilWaterRetort", "Oil/Water Retort (Oil %)", VeldaNexpertyKind.Decimal),
        new("pour", "Pour (°F)", VeldaNexpertyKind.Decimal),
        new("apiFiltrate", "API Filtrate (ml/30 min)", VeldaNexpertyKind.Decimal),
        new("hthpFiltrate", "HTHP Filtrate (ml/30 min)", VeldaNexpertyKind.Decimal),
        new("hthpTemperature", "HTHP Temperature (°F)", VeldaNexpertyKind.Decimal),
        new("oilSg", "Oil SG", VeldaNexpertyKind.Decimal),
        new("waterSg", "Water SG (ppg)", VeldaNexpertyKind.Decimal),
        new("solidsSg", "Solids SG", VeldaNexpertyKind.Decimal),
        new("kClPct", "KCL %", VeldaNexpertyKind.Decimal),
        new("sandPct", "Sand %", VeldaNexpertyKind.Decimal),
        new("calculatedSolidsDryPct", "Calculated Solids (Dry wt %)", VeldaNexpertyKind.Decimal, Calculated: true),
        new("calculatedOilPhaseDensity", "Calculated Oil Phase Density (ppg)", VeldaNexpertyKind.Decimal, Calculated: true),
        new("calculatedHgsPct", "Calculated HGS % (dry)", VeldaNexpertyKind.Decimal, Calculated: true),
        new("calculatedLgsPct", "Calculated LGS (dry)", VeldaNexpertyKind.Decimal, Calculated: true),
        new("calculatedHgsLbBbl", "Calculated HGS (lb/bbl)", VeldaNexpertyKind.Decimal, Calculated: true),
        new("bentonitePct", "Bentonite %", VeldaNexpertyKind.Decimal),
        new("drillSolidsPct", "Drill Solids %", VeldaNexpertyKind.Decimal),
        new("legs", "LGS's (lbs/bbl)", VeldaNexpertyKind.Decimal),
        new("asgPpg", "ASG (ppg)", VeldaNexpertyKind.Decimal),
        new("calculatedBentoniteLbBbl", "Calculated Bentonite (lb/bbl)", VeldaNexpertyKind.Decimal, Calculated: true),
        new("calculatedDrillSolidsLbBbl", "Calculated Drill Solids (lb/bbl)", VeldaNexpertyKind.Decimal, Calculated: true),
        new("calculatedDrillSolidsBentoniteRatio", "Calculated DS/Bentonite Ratio", VeldaNexpertyKind.Decimal, Calculated: true),
        new("notes", "Remarks", VeldaNexpertyKind.Notes),
    ];

    /// <summary>
    /// Plain labels rather than keys; PV and YP appear here as well as in Properties, so both lists
    /// change together.
    /// </summary>
    public static readonly IReadOnlyList<string> RheologyRows =
    [
        "600rpm",
        "300rpm",
        "200rpm",
        "100rpm",
        "6rpm",
        "3rpm",
        "PV (cP)",
        "YP (lbf/100ft²)",
    ];

    /// <summary>
    /// Each Key must match a Key in Properties. Labels here may differ in wording from the property
    /// label, such as "HPHT" against "hthpFiltrate" or "Pour (F)", and that is kept as written.
    /// </summary>
    public static readonly IReadOnlyList<(string Label, string Key)> SpecificationRows =
    [
        ("Change Over % (OBM/WBM)", "changeOver"),
        ("Funnel Viscosity (sec)", "funnelViscosity"),
        ("YP", "yp"),
        ("Pour (F)", "pour"),
        ("API Filtrate (ml/30 min)", "apiFiltrate"),
        ("HPHT Filtrate (ml/30 min)", "hthpFiltrate"),
        ("Calculated Solids (Dry wt %)", "calculatedSolidsDryPct"),
        ("Calculated HGS % (dry)", "calculatedHgsPct"),
    ];
}
