/*
 * Supplies System.Text.Json metadata for two entity types so they can be serialized without
 * reflection over their members. The ProductInventoryRow accessor caches a type info that the
 * options resolve on first use. Create_ProductInventoryRow builds that info from a parameterless
 * constructor and a property initializer, unless a runtime converter registered in the options
 * takes over. PremixVolumesPropInit builds the twelve property descriptors for PremixVolumes, one
 * per nullable decimal member.
 */
namespace VeldaNex.Core.Export;

using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;

internal partial class ExportPresentationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver {
    /// <summary>
    /// The first read asks Options.GetTypeInfo to resolve the type and stores the result in
    /// _ProductInventoryRow, so later reads return the cached instance. The cast assumes the
    /// resolver hands back the generic JsonTypeInfo for this exact type.
    /// </summary>
    public JsonTypeInfo<ProductInventoryRow> ProductInventoryRow =>
        _ProductInventoryRow ??= (JsonTypeInfo<ProductInventoryRow>)Options.GetTypeInfo(typeof(ProductInventoryRow));

    /// <summary>
    /// Builds ProductInventoryRow metadata for the given options. A converter registered in the
    /// options wins over the object metadata built here.
    /// </summary>
    private JsonTypeInfo<ProductInventoryRow> Create_ProductInventoryRow(JsonSerializerOptions options) {
        // When the options hold a custom converter for ProductInventoryRow, this call returns a
        // type info wrapping that converter and the object-metadata branch is skipped entirely. In
        // that case none of the creator or property settings below apply.
        if (!TryGetTypeInfoForRuntimeCustomConverter<ProductInventoryRow>(options, out JsonTypeInfo<ProductInventoryRow> jsonTypeInfo)) {
            // Deserialization first calls ObjectCreator to get an empty instance and then assigns
            // members through the property setters, since no parameterized constructor is
            // described. SerializeHandler is null, so writing also goes through the property
            // metadata rather than a direct writer.
            JsonObjectInfoValues<ProductInventoryRow> objectInfo = new JsonObjectInfoValues<ProductInventoryRow> {
                ObjectCreator = () => new ProductInventoryRow(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => ProductInventoryRowPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            // CreateObjectInfo binds the creator and the property initializer to these options.
            // The property list itself is produced lazily through PropertyMetadataInitializer, not
            // here.
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // A null NumberHandling leaves the type without its own setting, so number handling
            // follows whatever the options specify.
            jsonTypeInfo.NumberHandling = null;
        }

        // Runs on both branches so the returned type info, converter-backed or not, records this
        // context as the resolver that produced it.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Returns one descriptor per PremixVolumes member, twelve in all, in the order Start, Build,
    /// Used, Final, with indices 1 to 3 inside each group. Every descriptor is a public,
    /// non-virtual property of type decimal? with no custom converter.
    /// </summary>
    private static JsonPropertyInfo[] PremixVolumesPropInit(JsonSerializerOptions options) {
        // The length must match the number of descriptors filled below; a larger array would leave
        // null entries.
        JsonPropertyInfo[] array = new JsonPropertyInfo[12];
        // Getter and Setter cast the boxed object to PremixVolumes, so the target passed in must
        // be that type or the cast throws. JsonPropertyName is null, so the JSON key comes from
        // PropertyName "Start1", adjusted by any naming policy in the options.
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Start1, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Start1 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Start1", JsonPropertyName = null
        };
        // The array position sets the order of members in the output when no explicit order is
        // given. Start1 is therefore written first.
        array[0] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues2 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Start2, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Start2 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Start2", JsonPropertyName = null
        };
        // IgnoreCondition is null on every descriptor, so whether a null value is written or
        // skipped depends on the options' default ignore condition. For example, a null Start2
        // appears as "Start2": null only when that default does not ignore nulls.
        array[1] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues2);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues3 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Start3, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Start3 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Start3", JsonPropertyName = null
        };
        array[2] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues3);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues4 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Build1, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Build1 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Build1", JsonPropertyName = null
        };
        // The Build group follows the three Start entries, at indices 3 to 5.
        array[3] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues4);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues5 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Build2, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Build2 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Build2", JsonPropertyName = null
        };
        array[4] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues5);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues6 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Build3, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Build3 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Build3", JsonPropertyName = null
        };
        array[5] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues6);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues7 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Used1, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Used1 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Used1", JsonPropertyName = null
        };
        // The Used group occupies indices 6 to 8.
        array[6] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues7);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues8 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Used2, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Used2 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Used2", JsonPropertyName = null
        };
        array[7] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues8);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues9 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Used3, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Used3 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Used3", JsonPropertyName = null
        };
        array[8] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues9);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues10 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Final1, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Final1 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Final1", JsonPropertyName = null
        };
        // The Final group fills indices 9 to 11. When reading, a setter runs only for keys present
        // in the JSON, so a missing Final1 keeps whatever value the new instance already had.
        array[9] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues10);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues11 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Final2, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Final2 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Final2", JsonPropertyName = null
        };
        array[10] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues11);
        JsonPropertyInfoValues<decimal?> jsonPropertyInfoValues12 = new JsonPropertyInfoValues<decimal?> {
            IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(PremixVolumes),
            Converter = null, Getter = (obj) => ((PremixVolumes)obj).Final3, Setter = delegate(object obj, decimal? value) {
                ((PremixVolumes)obj).Final3 = value;
            }, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Final3", JsonPropertyName = null
        };
        // The last slot, index 11, holds Final3, which completes the twelve-entry array.
        array[11] = JsonMetadataServices.CreatePropertyInfo(options, jsonPropertyInfoValues12);
        // The caller receives the array as the complete member list for PremixVolumes under these
        // options.
        return array;
    }
}
