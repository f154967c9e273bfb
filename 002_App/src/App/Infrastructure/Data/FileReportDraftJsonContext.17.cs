/*
 * Lets System.Text.Json read and write VolumeReportData and VolumeSummaryRow without reflection.
 * The property metadata gives typed getters and setters. A hand-ordered write handler emits a
 * VolumeReportData object straight to a Utf8JsonWriter. VolumeSummaryRow metadata is built on
 * request from the context's options, and the public property caches it on first access. The nine
 * VolumeReportData properties are listed in the same order in the metadata array and in the write
 * handler, so a property added to or removed from one should be changed in the other, or reads and
 * writes will disagree.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

internal partial class FileReportDraftJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Builds one property descriptor per VolumeReportData member. Each getter and setter casts the
    /// untyped object to VolumeReportData, so these descriptors only fit that declaring type.
    /// JsonPropertyName is null in every entry, so the JSON name comes from PropertyName, for
    /// example "ActivePits", subject to any naming policy in the options. Setters use the
    /// null-forgiving operator, so a null that reaches a setter is assigned as is.
    /// </summary>
    private static JsonPropertyInfo[] VolumeReportDataPropInit(JsonSerializerOptions options)
    {
        // Converter is null in every entry, so each property's converter is looked up from the
        // options by its declared type. One example is List<VolumeLine>, which Additions, Losses
        // and Transfers all share.
        return
        [
            JsonMetadataServices.CreatePropertyInfo<List<PitEntry>>(options, new JsonPropertyInfoValues<List<PitEntry>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).ActivePits,
                Setter = static (obj, value) => ((VolumeReportData)obj).ActivePits = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ActivePits",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<List<VolumeLine>>(options, new JsonPropertyInfoValues<List<VolumeLine>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).Additions,
                Setter = static (obj, value) => ((VolumeReportData)obj).Additions = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Additions",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<List<VolumeLine>>(options, new JsonPropertyInfoValues<List<VolumeLine>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).Losses,
                Setter = static (obj, value) => ((VolumeReportData)obj).Losses = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Losses",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<List<VolumeLine>>(options, new JsonPropertyInfoValues<List<VolumeLine>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).Transfers,
                Setter = static (obj, value) => ((VolumeReportData)obj).Transfers = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Transfers",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<VolumeSummaryRow>(options, new JsonPropertyInfoValues<VolumeSummaryRow>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).Summary,
                Setter = static (obj, value) => ((VolumeReportData)obj).Summary = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Summary",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<List<PitEntry>>(options, new JsonPropertyInfoValues<List<PitEntry>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).StoragePits,
                Setter = static (obj, value) => ((VolumeReportData)obj).StoragePits = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StoragePits",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<LeaseVolume>(options, new JsonPropertyInfoValues<LeaseVolume>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).Lease,
                Setter = static (obj, value) => ((VolumeReportData)obj).Lease = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Lease",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<VolumeFooterTotals>(options, new JsonPropertyInfoValues<VolumeFooterTotals>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).Footer,
                Setter = static (obj, value) => ((VolumeReportData)obj).Footer = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Footer",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<VolumeCalcSettings>(options, new JsonPropertyInfoValues<VolumeCalcSettings>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VolumeReportData),
                Converter = null,
                Getter = static obj => ((VolumeReportData)obj).CalcSettings,
                Setter = static (obj, value) => ((VolumeReportData)obj).CalcSettings = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CalcSettings",
                JsonPropertyName = null
            })
        ];
    }

    /// <summary>
    /// Writes a VolumeReportData straight to the writer instead of walking the property metadata.
    /// No ignore condition is checked here, so all nine property names are written for every
    /// non-null report.
    /// </summary>
    private void VolumeReportDataSerializeHandler(Utf8JsonWriter writer, VolumeReportData? value)
    {
        // A null report becomes a JSON null literal rather than an empty object.
        if (value == null)
        {
            writer.WriteNullValue();
            // The early return keeps the property writes below from dereferencing the null report.
            return;
        }
        // Opens the object. With the writer's default validation, each property name must be
        // followed by exactly one value, or the next write throws.
        writer.WriteStartObject();
        writer.WritePropertyName(PropName_ActivePits);
        // Nested values are written by calling the matching type handlers directly, so lists and
        // child objects take the same direct path instead of a metadata lookup.
        ListPitEntrySerializeHandler(writer, value.ActivePits);
        writer.WritePropertyName(PropName_Additions);
        // Additions, Losses and Transfers reuse one list handler because all three are
        // List<VolumeLine>.
        ListVolumeLineSerializeHandler(writer, value.Additions);
        writer.WritePropertyName(PropName_Losses);
        ListVolumeLineSerializeHandler(writer, value.Losses);
        writer.WritePropertyName(PropName_Transfers);
        ListVolumeLineSerializeHandler(writer, value.Transfers);
        writer.WritePropertyName(PropName_Summary);
        // Summary goes through the VolumeSummaryRow handler that Create_VolumeSummaryRow below
        // also registers as that type's SerializeHandler.
        VolumeSummaryRowSerializeHandler(writer, value.Summary);
        writer.WritePropertyName(PropName_StoragePits);
        ListPitEntrySerializeHandler(writer, value.StoragePits);
        writer.WritePropertyName(PropName_Lease);
        LeaseVolumeSerializeHandler(writer, value.Lease);
        writer.WritePropertyName(PropName_Footer);
        VolumeFooterTotalsSerializeHandler(writer, value.Footer);
        writer.WritePropertyName(PropName_CalcSettings);
        VolumeCalcSettingsSerializeHandler(writer, value.CalcSettings);
        // Closes the object. The order above matches the metadata array, so output always starts
        // with ActivePits and ends with CalcSettings.
        writer.WriteEndObject();
    }

    /// <summary>Gets metadata for the <see cref="VeldaNex.Core.Entities.VolumeSummaryRow" /> type.</summary>
    public JsonTypeInfo<VolumeSummaryRow> VolumeSummaryRow => _VolumeSummaryRow ??= (JsonTypeInfo<VolumeSummaryRow>)Options.GetTypeInfo(typeof(VolumeSummaryRow));
    /// <summary>
    /// Produces VolumeSummaryRow metadata when the options ask this context for it. The public
    /// property above stores the result after its first GetTypeInfo call, so later reads skip the
    /// lookup.
    /// </summary>
    private JsonTypeInfo<VolumeSummaryRow> Create_VolumeSummaryRow(JsonSerializerOptions options)
    {
        // If the options carry a converter for VolumeSummaryRow, the metadata for that converter
        // is returned and the object description below is never built.
        if (!TryGetTypeInfoForRuntimeCustomConverter<VolumeSummaryRow>(options, out JsonTypeInfo<VolumeSummaryRow> jsonTypeInfo))
        {
            // Instances are created with the parameterless constructor and then filled through
            // setters. Property metadata is produced only when first needed, and it uses the
            // options captured here rather than the lambda's own argument.
            JsonObjectInfoValues<VolumeSummaryRow> objectInfo = new()
            {
                ObjectCreator = static () => new VolumeSummaryRow(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => VolumeSummaryRowPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = VolumeSummaryRowSerializeHandler
            };
            // Combines the creator, property initializer and write handler into the object
            // metadata for these options.
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // A null value leaves number handling to whatever the options specify, rather than
            // overriding it for this type.
            jsonTypeInfo.NumberHandling = null;
        }
        // Set on both the converter path and the object path, so the returned metadata records
        // this context as the resolver it came from.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
