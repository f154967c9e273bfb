/*
 * Collects the fixed English defaults used when new wells and catalogs are created and when
 * hydraulics flow results are labelled.
 */
namespace VeldaNex.Core.Localization;

/// <summary>Default texts of new wells, catalogs and hydraulics results (English).</summary>
public static class AppText
{
    public const string Empty = "";
    /// <summary>
    /// This is bound to the WellReportKind.Dmr constant at compile time, so the default follows
    /// that constant's value.
    /// </summary>
    public const string DefaultReportKind = VeldaNex.Core.Entities.WellReportKind.Dmr;
    public const string DefaultReportTime = "06:00";
    public const string CatalogMaterialBiocideB8 = "Biocide B8";
    public const string CatalogMaterialBase = "Base Oil";
    public const string CatalogMaterialCaustic = "Caustic Soda";
    public const string CatalogMaterialBentonite = "Bentonite";
    public const string CatalogMaterialBiocideZ = "Biocide Z";
    public const string CatalogUnitEa = "ea";
    public const string CatalogUnitBbl = "bbl";
    /// <summary>
    /// Some unit texts carry a package size ("50 lb", "100 lb sack", "5 gal") rather than a bare
    /// unit, and they are shown exactly as written.
    /// </summary>
    public const string CatalogUnitLbs = "50 lb";
    public const string CatalogUnitSk = "100 lb sack";
    public const string CatalogUnitGal = "5 gal";
    public const string CatalogUnitHr = "hr";
    public const string CatalogGroupCircLiqSweep = "Circulating / sweep";
    public const string CatalogGroupTreatment = "Treatment";
    public const string MaterialCatalogGroupCalculations = "Calculations";
    public const string MaterialCatalogGroupAdditives = "Additives";
    public const string MaterialCatalogExampleInvoicing = "Invoicing";
    public const string MaterialCatalogExampleWarranty = "Warranty";
    public const string MaterialCatalogExamplePhoneCall = "Phone call";
    public const string MaterialCatalogExampleSpotOffshore = "Spot offshore";
    public const string MaterialCatalogUnitDay = "day";
    /// <summary>
    /// The flow-regime labels are methods rather than constants, so they cannot be used in const
    /// fields or as switch case labels.
    /// </summary>
    public static string TurbulentFlow() => "Turbulent";
    public static string LaminarFlow() => "Laminar";
    /// <summary>The Mud tab's stored oil-based system type.</summary>
    public static string TextOil() => "Oil-based";
}
