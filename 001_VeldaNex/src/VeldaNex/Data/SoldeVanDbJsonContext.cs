#nullable enable

namespace VeldaNex.Data
{
    // Property names are written in camel case, so changing this policy changes the keys in the
    // stored JSON. Metadata mode generates type metadata only, with no fast-path serializers. A
    // report type not listed below has no metadata in this context and needs its own
    // JsonSerializable entry.
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.WellInventoryData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.WellPlanData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.MudProperties))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.VolumeReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.InventoryReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.PumpReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.ConcentrationReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.CalvorixReportMeta))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.WellReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.FenmeRixReportData))]
    internal partial class SoldeVanDbJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
