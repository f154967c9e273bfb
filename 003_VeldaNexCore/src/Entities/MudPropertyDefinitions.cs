/*
 * Describes the mud-report fields in one ordered static catalogue. Each entry pairs a camel-case
 * key with a display label, a value kind and two flags. Required marks fields that must be filled,
 * and Calculated marks fields whose values are derived. Two further lists give the fixed row
 * labels for the rheology grid and the specification grid. The specification grid ties its rows
 * back to catalogue entries by key. Nothing here computes or checks values; it only holds the
 * descriptions that other code reads.
 */
namespace VeldaNex.Core.Entities;

/// <summary>
/// Value kind of a field: Text is a short string, Decimal is a number, and Notes is free text, used
/// here only by the final "notes" entry.
/// </summary>
public enum MudPropertyKind
{
    Text,
    Decimal,
    Notes,
}

/// <summary>
/// Positional record, so two definitions with the same five values compare equal. Required and
/// Calculated default to false, so most entries pass only key, label and kind. Both flags can be
/// true together, as for calculatedBrineDensity and calculatedWaterPhase.
/// </summary>
public sealed record MudPropertyDefinition(
    string Key,
    string Label,
    MudPropertyKind Kind,
    bool Required = false,
    bool Calculated = false);

public static class MudPropertyDefinitions
{
    /// <summary>
    /// List order is the order in which fields are described, ending with the notes field. Keys are
    /// not checked for uniqueness, so a repeated key would create two entries that lookups by key
    /// cannot tell apart.
    /// </summary>
    public static readonly IReadOnlyList<MudPropertyDefinition> Properties =
    [
        new("mudTypeName", "Mud Type Name", MudPropertyKind.Text),
        new("changeOver", "Changeover (OBM/WBM)", MudPropertyKind.Text),
        new("mudWeight", "Mud Weight (ppg)", MudPropertyKind.Decimal),
        new("bwMassPct", "% BW Mass", MudPropertyKind.Decimal),
        new("chloride", "Chloride (ppm)", MudPropertyKind.Decimal, Required: true),
        new("funnelViscosity", "Funnel Viscosity (sec)", MudPropertyKind.Decimal),
        new("calcium", "Calcium (ppm)", MudPropertyKind.Decimal),
        new("calculatedBrineDensity", "Calculated Brine Density (ppg)", MudPropertyKind.Decimal, Required: true, Calculated: true),
        new("calculatedWaterPhase", "Calculated Water Phase (%)", MudPropertyKind.Decimal, Required: true, Calculated: true),
        new("bwVolPct", "% BW Volume", MudPropertyKind.Decimal),
        new("waterActivityPct", "Water Activity (%)", MudPropertyKind.Decimal),
        new("mbtLbBbl", "M.B.T (lb/bbl)", MudPropertyKind.Decimal),
        new("pm", "Pm", MudPropertyKind.Decimal),
        new("shakerScreen", "Shaker Screen Numbers", MudPropertyKind.Decimal),
        new("ecd", "ECD (ppg)", MudPropertyKind.Decimal),
        new("hts", "HTS (ppg)", MudPropertyKind.Decimal),
        new("phEmul", "pH / Emul", MudPropertyKind.Decimal),
        new("pv", "PV", MudPropertyKind.Decimal, Required: true),
        new("yp", "YP", MudPropertyKind.Decimal, Required: true),
        new("ergVolFracPct", "ERG Vol Frac Weighted Density (%)", MudPropertyKind.Decimal, Required: true),
        new("oilWaterRetort", "Oil/Water Retort (Oil %)", MudPropertyKind.Decimal),
        new("pour", "Pour (°F)", MudPropertyKind.Decimal),
        new("apiFiltrate", "API Filtrate (ml/30 min)", MudPropertyKind.Decimal),
        new("hthpFiltrate", "HTHP Filtrate (ml/30 min)", MudPropertyKind.Decimal),
        new("hthpTemperature", "HTHP Temperature (°F)", MudPropertyKind.Decimal),
        new("oilSg", "Oil SG", MudPropertyKind.Decimal),
        new("waterSg", "Water SG (ppg)", MudPropertyKind.Decimal),
        new("solidsSg", "Solids SG", MudPropertyKind.Decimal),
        new("kClPct", "KCL %", MudPropertyKind.Decimal),
        new("sandPct", "Sand %", MudPropertyKind.Decimal),
        new("calculatedSolidsDryPct", "Calculated Solids (Dry wt %)", MudPropertyKind.Decimal, Calculated: true),
        new("calculatedOilPhaseDensity", "Calculated Oil Phase Density (ppg)", MudPropertyKind.Decimal, Calculated: true),
        new("calculatedHgsPct", "Calculated HGS % (dry)", MudPropertyKind.Decimal, Calculated: true),
        new("calculatedLgsPct", "Calculated LGS (dry)", MudPropertyKind.Decimal, Calculated: true),
        new("calculatedHgsLbBbl", "Calculated HGS (lb/bbl)", MudPropertyKind.Decimal, Calculated: true),
        new("bentonitePct", "Bentonite %", MudPropertyKind.Decimal),
        new("drillSolidsPct", "Drill Solids %", MudPropertyKind.Decimal),
        new("legs", "LGS's (lbs/bbl)", MudPropertyKind.Decimal),
        new("asgPpg", "ASG (ppg)", MudPropertyKind.Decimal),
        new("calculatedBentoniteLbBbl", "Calculated Bentonite (lb/bbl)", MudPropertyKind.Decimal, Calculated: true),
        new("calculatedDrillSolidsLbBbl", "Calculated Drill Solids (lb/bbl)", MudPropertyKind.Decimal, Calculated: true),
        new("calculatedDrillSolidsBentoniteRatio", "Calculated DS/Bentonite Ratio", MudPropertyKind.Decimal, Calculated: true),
        new("notes", "Remarks", MudPropertyKind.Notes),
    ];

    /// <summary>
    /// Row labels only, with no keys: six dial speeds from 600 down to 3 rpm, then the PV and YP
    /// rows. These PV and YP rows are separate from the "pv" and "yp" entries in Properties.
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
    /// Each row carries its own label, so a row's text can differ from its Properties label. For
    /// example, "Pour (F)" here and "Pour (°F)" there both use the key "pour".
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
