/*
 * Supplies System.Text.Json metadata for the report draft context in three pieces: descriptors for
 * the ten nullable decimal members of volume summary rows, a writer that emits those rows
 * directly, and cached type info for waste transactions. The descriptors drive the metadata-based
 * path. The serialize handler writes the same ten members without consulting them, so adding or
 * renaming a row member means updating both. Waste transaction info is built on first request
 * through the options and then reused by its accessor.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;
using VolRow = VeldaNex.Core.Entities.VolumeSummaryRow;

namespace App.Infrastructure.Data;

internal partial class FileReportDraftJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Builds one descriptor per VolumeSummaryRow member. Each is a nullable decimal read and
    /// written through static lambdas that cast the boxed object to the row type. The array size
    /// must equal the number of assignments below, since an unassigned slot would stay null.
    /// </summary>
    private static JsonPropertyInfo[] VolumeSummaryRowPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[10];

        // JsonPropertyName is null, so the JSON name comes from PropertyName passed through the
        // options' naming policy; with a camel-case policy, HoleBbl would appear as holeBbl.
        // IgnoreCondition is also null, so a null value follows the options' ignore setting rather
        // than a per-property rule.
        properties[0] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).HoleBbl,
            Setter = static (obj, value) => ((VolRow)obj).HoleBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "HoleBbl",
            JsonPropertyName = null
        });

        properties[1] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).PitBbl,
            Setter = static (obj, value) => ((VolRow)obj).PitBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "PitBbl",
            JsonPropertyName = null
        });

        properties[2] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).CirculatingBbl,
            Setter = static (obj, value) => ((VolRow)obj).CirculatingBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CirculatingBbl",
            JsonPropertyName = null
        });

        properties[3] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).StartVolBbl,
            Setter = static (obj, value) => ((VolRow)obj).StartVolBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "StartVolBbl",
            JsonPropertyName = null
        });

        properties[4] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).AdditionBbl,
            Setter = static (obj, value) => ((VolRow)obj).AdditionBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AdditionBbl",
            JsonPropertyName = null
        });

        properties[5] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).LossBbl,
            Setter = static (obj, value) => ((VolRow)obj).LossBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "LossBbl",
            JsonPropertyName = null
        });

        properties[6] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).FromStorageBbl,
            Setter = static (obj, value) => ((VolRow)obj).FromStorageBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "FromStorageBbl",
            JsonPropertyName = null
        });

        properties[7] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).ToStorageBbl,
            Setter = static (obj, value) => ((VolRow)obj).ToStorageBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ToStorageBbl",
            JsonPropertyName = null
        });

        properties[8] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).EndVolBbl,
            Setter = static (obj, value) => ((VolRow)obj).EndVolBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "EndVolBbl",
            JsonPropertyName = null
        });

        // EndMinusCircBbl is stored and read like the other nine. Nothing here computes it from
        // EndVolBbl and CirculatingBbl, so whatever value the row holds is written and restored as
        // is.
        properties[9] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VolRow),
            Converter = null,
            Getter = static obj => ((VolRow)obj).EndMinusCircBbl,
            Setter = static (obj, value) => ((VolRow)obj).EndMinusCircBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "EndMinusCircBbl",
            JsonPropertyName = null
        });

        return properties;
    }

    /// <summary>
    /// Writes a row straight to the writer without going through the descriptor array. A null row
    /// becomes a JSON null rather than an empty object.
    /// </summary>
    private void VolumeSummaryRowSerializeHandler(Utf8JsonWriter writer, VolRow? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        // Every member is written, in the same order as the descriptor array, even when it is
        // null. For example, a row with only HoleBbl set yields HoleBbl with its number, followed
        // by nine properties whose value is null, because this path checks no ignore condition.
        writer.WriteStartObject();
        writer.WritePropertyName(PropName_HoleBbl);
        // Each value goes through the NullableDecimal type info, so decimal formatting and null
        // output follow that info rather than being written by hand here.
        JsonSerializer.Serialize(writer, value.HoleBbl, NullableDecimal);
        writer.WritePropertyName(PropName_PitBbl);
        JsonSerializer.Serialize(writer, value.PitBbl, NullableDecimal);
        writer.WritePropertyName(PropName_CirculatingBbl);
        JsonSerializer.Serialize(writer, value.CirculatingBbl, NullableDecimal);
        writer.WritePropertyName(PropName_StartVolBbl);
        JsonSerializer.Serialize(writer, value.StartVolBbl, NullableDecimal);
        writer.WritePropertyName(PropName_AdditionBbl);
        JsonSerializer.Serialize(writer, value.AdditionBbl, NullableDecimal);
        writer.WritePropertyName(PropName_LossBbl);
        JsonSerializer.Serialize(writer, value.LossBbl, NullableDecimal);
        writer.WritePropertyName(PropName_FromStorageBbl);
        JsonSerializer.Serialize(writer, value.FromStorageBbl, NullableDecimal);
        writer.WritePropertyName(PropName_ToStorageBbl);
        JsonSerializer.Serialize(writer, value.ToStorageBbl, NullableDecimal);
        writer.WritePropertyName(PropName_EndVolBbl);
        JsonSerializer.Serialize(writer, value.EndVolBbl, NullableDecimal);
        writer.WritePropertyName(PropName_EndMinusCircBbl);
        JsonSerializer.Serialize(writer, value.EndMinusCircBbl, NullableDecimal);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Returns the cached type info when present. On first access it asks Options for the info,
    /// which routes back through this context's resolver, and stores the result in the backing
    /// field. The cast assumes the resolver returns typed info for WasteTransaction.
    /// </summary>
    public JsonTypeInfo<WasteTransaction> WasteTransaction => _WasteTransaction
        ?? (_WasteTransaction = (JsonTypeInfo<WasteTransaction>)Options.GetTypeInfo(typeof(WasteTransaction)));

    /// <summary>
    /// Builds WasteTransaction metadata for the given options. If the helper call yields type info
    /// for a runtime custom converter, that info is used as is and no object metadata is built.
    /// </summary>
    private JsonTypeInfo<WasteTransaction> Create_WasteTransaction(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<WasteTransaction>(options, out JsonTypeInfo<WasteTransaction> jsonTypeInfo))
        {
            // Instances are made with the parameterless constructor, so deserialization fills them
            // through property setters. Property descriptors come from a deferred initializer that
            // calls WasteTransactionPropInit with the captured options, ignoring its own argument.
            var objectInfo = new JsonObjectInfoValues<WasteTransaction>
            {
                ObjectCreator = static () => new WasteTransaction(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => WasteTransactionPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = WasteTransactionSerializeHandler
            };

            // Combines the creator, property initializer and serialize handler into one object
            // type info bound to these options.
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // Sets number handling to its default value, leaving number reading and writing to the
            // options rather than to a per-type rule.
            jsonTypeInfo.NumberHandling = default;
        }

        // Runs on both branches, so converter-based and object-based info alike are tagged with
        // this context as the resolver that produced them.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
