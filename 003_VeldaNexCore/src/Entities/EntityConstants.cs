namespace VeldaNex.Core.Entities;

/// <summary>Defaults of a new mud sheet: the Mud tab's stored system type and the rheology model name.</summary>
public static class AppDefaults
{
    public const string DefaultMudSystemType = "Water-based";
    public const string DefaultRheologyModel = "Bingham Plastic";
}

/// <summary>Mud types of the fluid database; values are entries of MudTypeCatalog.</summary>
public static class FluidMudType
{
    public const string WBM = VeldaNex.Reporting.MTMUDType.WaterBased;
    public const string Obm = VeldaNex.Reporting.MTMUDType.OilBased;
    public const string Brine = VeldaNex.Reporting.MTMUDType.Saltwater;
}

/// <summary>Stored catalog price-apply modes, as the well editor writes them.</summary>
public static class InventoryPriceApplyModes
{
    /// <summary>Prices apply from the day they were set ("from now on").</summary>
    public const string OnDate = "fromNowOn";
    public const string FromDate = "fromDate";
    /// <summary>Default: catalog prices always apply.</summary>
    public const string NextReport = "all";
}

/// <summary>Solids-equipment families; the shaker family name is the prefix of "Shaker N" rows.</summary>
public static class SolidsReportActivity
{
    public const string SolidsEquipmentShaker = "Shaker";
}
