namespace VeldaNex.Data
{
    /// <summary>
    /// Reflection-free JSON serialization context.
    /// 
    /// This source-generated context produces compile-time serialization code that
    /// requires no runtime reflection.
    /// </summary>
    [System.Text.Json.Serialization.JsonSourceGenerationOptions(
        GenerationMode = System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata,
        PropertyNamingPolicy = System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.WellInventoryData))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.WellPlanData))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.MudProperties))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.VolumeReportData))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.InventoryReportData))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.PumpReportData))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.ConcentrationReportData))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.CalvorixReportMeta))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.WellReportData))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(Core.Entities.FenmeRixReportData))]
    internal partial class SoldeVanDbJsonContext : System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
