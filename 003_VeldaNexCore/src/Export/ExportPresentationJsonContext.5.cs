/*
 * Provides System.Text.Json metadata for the export types ExtraTestRow, FenmeRixCumulative and
 * FenmeRixReportData inside the ExportPresentationJsonContext serializer context. Each public
 * JsonTypeInfo property fetches its metadata once through Options.GetTypeInfo and keeps it in a
 * backing field. Each Create_ method first lets a converter registered on the options take over
 * the type. Only if none does, it builds object metadata with a parameterless creator and a
 * deferred property initializer. The PropInit methods return fixed-order arrays of property
 * descriptors whose getters and setters cast the boxed instance back to the declaring type and
 * read or write one public property.
 */
#pragma warning disable // Unused usings

using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using VeldaNex.Core.Entities;
using Well = VeldaNex.Core.Entities.Well;
using VolumeReportData = VeldaNex.Core.Entities.VolumeReportData;
using global::System.Reflection;

namespace VeldaNex.Core.Export
{
    internal partial class ExportPresentationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// The first read asks the options bound to this context for the metadata, casts it to the
        /// typed form and stores it, so later reads return the stored instance without another
        /// lookup; the cast holds because the lookup is keyed by typeof(ExtraTestRow).
        /// </summary>
        public JsonTypeInfo<ExtraTestRow> ExtraTestRow => _ExtraTestRow ?? (_ExtraTestRow = (JsonTypeInfo<ExtraTestRow>)Options.GetTypeInfo(typeof(ExtraTestRow)));

        /// <summary>
        /// Builds the ExtraTestRow metadata against the given options; either branch ends with
        /// OriginatingResolver set to this context before the info is returned.
        /// </summary>
        private JsonTypeInfo<ExtraTestRow> Create_ExtraTestRow(JsonSerializerOptions options)
        {
            // When the helper returns true, the info it produced for a user-supplied converter is
            // used as is, and none of the object or property setup below runs for this type.
            if (!TryGetTypeInfoForRuntimeCustomConverter<ExtraTestRow>(options, out JsonTypeInfo<ExtraTestRow> jsonTypeInfo))
            {
                // Deserialization news up an ExtraTestRow through its parameterless constructor
                // and then fills members through setters, because no parameterized creator or
                // constructor-parameter metadata is supplied; a null SerializeHandler means
                // serialization walks the property list instead of a fast path.
                JsonObjectInfoValues<ExtraTestRow> objectInfo = new JsonObjectInfoValues<ExtraTestRow>
                {
                    ObjectCreator = () => new ExtraTestRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExtraTestRowPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // PropertyMetadataInitializer is only a delegate here, so ExtraTestRowPropInit
                // runs when the library first needs the member list, not during this call; the
                // lambda ignores its argument and uses the captured options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Null leaves no type-level number handling, so the NumberHandling setting on the
                // options applies to this type.
                jsonTypeInfo.NumberHandling = null;
            }

            // Runs on both the converter path and the object path, so every returned info records
            // this context as the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Returns one descriptor per serialized member of ExtraTestRow; the array index fixes the
        /// order in which the members are written, here Label, then Unit, then Value.
        /// </summary>
        private static JsonPropertyInfo[] ExtraTestRowPropInit(JsonSerializerOptions options)
        {
            // The size must equal the number of entries filled below; a larger array would leave
            // null slots and a smaller one would throw on the last assignment.
            JsonPropertyInfo[] array = new JsonPropertyInfo[3];
            // All three members are strings with no custom converter, so the options' string
            // converter handles them, and with IgnoreCondition null a null Label follows the
            // options' DefaultIgnoreCondition.
            JsonPropertyInfoValues<string> info = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExtraTestRow),
                Converter = null,
                Getter = (object obj) => ((ExtraTestRow)obj).Label,
                Setter = delegate(object obj, string value)
                {
                    ((ExtraTestRow)obj).Label = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.wS(),
                JsonPropertyName = null
            };
            // Because JsonPropertyName is null, the name given in PropertyName is the one passed
            // through the options' PropertyNamingPolicy, if any, to form the JSON key.
            array[0] = JsonMetadataServices.CreatePropertyInfo(options, info);
            // Same shape as the Label entry; the getter and setter cast the boxed object to
            // ExtraTestRow, which relies on the library only passing instances of DeclaringType.
            JsonPropertyInfoValues<string> info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExtraTestRow),
                Converter = null,
                Getter = (object obj) => ((ExtraTestRow)obj).Unit,
                Setter = delegate(object obj, string value)
                {
                    ((ExtraTestRow)obj).Unit = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.cj(),
                JsonPropertyName = null
            };
            array[1] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            // Value is typed as string here, so a JSON number in that position does not bind
            // through this descriptor; it expects a JSON string or null.
            JsonPropertyInfoValues<string> info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExtraTestRow),
                Converter = null,
                Getter = (object obj) => ((ExtraTestRow)obj).Value,
                Setter = delegate(object obj, string value)
                {
                    ((ExtraTestRow)obj).Value = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.fl(),
                JsonPropertyName = null
            };
            // Stored last, so Value is written after Label and Unit.
            array[2] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            // The returned array is handed back to the library through the
            // PropertyMetadataInitializer delegate set in Create_ExtraTestRow.
            return array;
        }

        /// <summary>
        /// Same cached lookup as the ExtraTestRow property: the first read resolves through
        /// Options.GetTypeInfo, later reads return the stored typed instance.
        /// </summary>
        public JsonTypeInfo<FenmeRixCumulative> FenmeRixCumulative => _FenmeRixCumulative ?? (_FenmeRixCumulative = (JsonTypeInfo<FenmeRixCumulative>)Options.GetTypeInfo(typeof(FenmeRixCumulative)));

        /// <summary>
        /// Mirrors Create_ExtraTestRow for FenmeRixCumulative, differing only in the creator and
        /// the initializer it wires in.
        /// </summary>
        private JsonTypeInfo<FenmeRixCumulative> Create_FenmeRixCumulative(JsonSerializerOptions options)
        {
            // A runtime converter for FenmeRixCumulative replaces all twelve member entries below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<FenmeRixCumulative>(options, out JsonTypeInfo<FenmeRixCumulative> jsonTypeInfo))
            {
                // The object is built with its parameterless constructor and populated member by
                // member, so any member absent from the JSON keeps whatever the constructor leaves
                // in it.
                JsonObjectInfoValues<FenmeRixCumulative> objectInfo = new JsonObjectInfoValues<FenmeRixCumulative>
                {
                    ObjectCreator = () => new FenmeRixCumulative(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => FenmeRixCumulativePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // FenmeRixCumulativePropInit is deferred behind the delegate and runs when the
                // member list is first needed.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Set after either branch so the converter-produced info is tagged with this context
            // as well.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Every member of FenmeRixCumulative is a nullable decimal, so each descriptor below uses
        /// JsonPropertyInfoValues of decimal? and differs only in the accessor pair and
        /// PropertyName.
        /// </summary>
        private static JsonPropertyInfo[] FenmeRixCumulativePropInit(JsonSerializerOptions options)
        {
            // Twelve slots for twelve entries, indexes 0 through 11; adding a member means growing
            // this size and appending a descriptor at the next index.
            JsonPropertyInfo[] array = new JsonPropertyInfo[12];
            // With Converter null the options' nullable decimal handling applies: a JSON null sets
            // PriorFootageFt to null, and a JSON number is read into the decimal value.
            JsonPropertyInfoValues<decimal?> info = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorFootageFt,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorFootageFt = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.Xt(),
                JsonPropertyName = null
            };
            // Index 0, so PriorFootageFt is the first member written; the indexes map to output
            // order from here down to PriorCartridges at 11.
            array[0] = JsonMetadataServices.CreatePropertyInfo(options, info);
            JsonPropertyInfoValues<decimal?> info2 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorMdFt,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorMdFt = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.XU(),
                JsonPropertyName = null
            };
            array[1] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            JsonPropertyInfoValues<decimal?> info3 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorHoleDrilledBbl,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorHoleDrilledBbl = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.Xu(),
                JsonPropertyName = null
            };
            array[2] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            // NumberHandling null at member level defers to the type setting, which in turn defers
            // to the options, so quoted numbers are accepted only if the options allow them.
            JsonPropertyInfoValues<decimal?> info4 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorBuiltBbl,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorBuiltBbl = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.XV(),
                JsonPropertyName = null
            };
            array[3] = JsonMetadataServices.CreatePropertyInfo(options, info4);
            JsonPropertyInfoValues<decimal?> info5 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorSurfaceLossBbl,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorSurfaceLossBbl = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.Xv(),
                JsonPropertyName = null
            };
            array[4] = JsonMetadataServices.CreatePropertyInfo(options, info5);
            JsonPropertyInfoValues<decimal?> info6 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorSubsurfaceLossBbl,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorSubsurfaceLossBbl = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.XW(),
                JsonPropertyName = null
            };
            array[5] = JsonMetadataServices.CreatePropertyInfo(options, info6);
            JsonPropertyInfoValues<decimal?> info7 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorWasteBbl,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorWasteBbl = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.Xw(),
                JsonPropertyName = null
            };
            array[6] = JsonMetadataServices.CreatePropertyInfo(options, info7);
            JsonPropertyInfoValues<decimal?> info8 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorWasteTonnes,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorWasteTonnes = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.XX(),
                JsonPropertyName = null
            };
            array[7] = JsonMetadataServices.CreatePropertyInfo(options, info8);
            JsonPropertyInfoValues<decimal?> info9 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorWasteCost,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorWasteCost = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.Xx(),
                JsonPropertyName = null
            };
            array[8] = JsonMetadataServices.CreatePropertyInfo(options, info9);
            // Entry at index 9; the getter boxes the decimal? through the object-typed lambda and
            // the setter assigns it straight back, with no conversion between them.
            JsonPropertyInfoValues<decimal?> info10 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorEquipmentCost,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorEquipmentCost = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.XY(),
                JsonPropertyName = null
            };
            array[9] = JsonMetadataServices.CreatePropertyInfo(options, info10);
            JsonPropertyInfoValues<decimal?> info11 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorFilteredBbl,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorFilteredBbl = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.Xy(),
                JsonPropertyName = null
            };
            array[10] = JsonMetadataServices.CreatePropertyInfo(options, info11);
            // PriorCartridges is typed as decimal? like the other entries, so fractional values
            // round-trip through this member without truncation.
            JsonPropertyInfoValues<decimal?> info12 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixCumulative),
                Converter = null,
                Getter = (object obj) => ((FenmeRixCumulative)obj).PriorCartridges,
                Setter = delegate(object obj, decimal? value)
                {
                    ((FenmeRixCumulative)obj).PriorCartridges = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = Resources.JsonPropertyNames.XZ(),
                JsonPropertyName = null
            };
            // Fills the final slot; after this every index from 0 to 11 holds a descriptor, so the
            // array has no null entries.
            array[11] = JsonMetadataServices.CreatePropertyInfo(options, info12);
            // Returned through the PropertyMetadataInitializer delegate set in
            // Create_FenmeRixCumulative.
            return array;
        }

        /// <summary>
        /// Same cached lookup pattern: the first read casts and stores the metadata for
        /// FenmeRixReportData, and later reads reuse it.
        /// </summary>
        public JsonTypeInfo<FenmeRixReportData> FenmeRixReportData => _FenmeRixReportData ?? (_FenmeRixReportData = (JsonTypeInfo<FenmeRixReportData>)Options.GetTypeInfo(typeof(FenmeRixReportData)));

        /// <summary>
        /// Follows the same two-branch shape as the other Create_ methods, ending with
        /// OriginatingResolver set to this context.
        /// </summary>
        private JsonTypeInfo<FenmeRixReportData> Create_FenmeRixReportData(JsonSerializerOptions options)
        {
            // A runtime converter for FenmeRixReportData bypasses the member metadata entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<FenmeRixReportData>(options, out JsonTypeInfo<FenmeRixReportData> jsonTypeInfo))
            {
                // The parameterless constructor builds the instance, and members are filled
                // through the descriptors that FenmeRixReportDataPropInit returns when the library
                // first asks for them.
                JsonObjectInfoValues<FenmeRixReportData> objectInfo = new JsonObjectInfoValues<FenmeRixReportData>
                {
                    ObjectCreator = () => new FenmeRixReportData(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => FenmeRixReportDataPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // CreateObjectInfo only records the delegates; neither the creator nor the
                // property initializer runs during this call.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Applied whether the info came from a registered converter or from the object
            // metadata above.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
