/*
 * Supplies System.Text.Json metadata and direct writers for PumpColumn, PumpReportData and
 * ScreenInventoryRow, as one part of the FileReportDraftJsonContext partial class. Each public
 * JsonTypeInfo property resolves its type once through Options and caches the result in a backing
 * field. Each Create_ method builds object metadata whose property list comes from the matching
 * PropInit method and whose serialize handler writes JSON directly. PumpReportDataSerializeHandler
 * hands its Pumps, SolidsEquipment and TimeDistribution lists to list handlers. It writes its
 * nullable decimals through the shared NullableDecimal type info, using the PropName_ fields as
 * property keys.
 */
using VeldaNex.Core.Entities;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace App.Infrastructure.Data
{
    internal partial class FileReportDraftJsonContext : JsonSerializerContext
    {
        /// <remarks>
        /// Model:
        /// <code>
        /// {
        ///   "Name": string?,
        ///   "InUse": bool,
        ///   "Model": string?,
        ///   "LinerIdIn": null|decimal,
        ///   "RodOdIn": null|decimal,
        ///   "StrokeLengthIn": null|decimal,
        ///   "EfficiencyPercent": null|decimal,
        ///   "StrokePerMin": null|decimal,
        ///   "DisplacementBblPerStroke": null|decimal,
        ///   "RateGpm": null|decimal
        /// }
        /// </code>
        /// </remarks>
        private static JsonPropertyInfo[] PumpColumnPropInit(JsonSerializerOptions options)
        {
            // The array holds one entry per serialized PumpColumn property, and its indexes follow
            // the order in the remarks above. Adding a property to PumpColumn means growing this
            // size and adding an entry here, and also writing the value in
            // PumpColumnSerializeHandler.
            var properties = new JsonPropertyInfo[10];

            // PropertyName is the CLR name and JsonPropertyName is null, so the JSON key comes
            // from the options' naming policy and no attribute overrides it. Converter is null, so
            // the converter for string in the options is used.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).Name,
                Setter = static (obj, value) => ((PumpColumn)obj).Name = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "Name",
                JsonPropertyName = null
            });
            // InUse is a non-nullable bool, so when it is missing from the input JSON,
            // deserialization leaves the value set by PumpColumn's constructor or initializer.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).InUse,
                Setter = static (obj, value) => ((PumpColumn)obj).InUse = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "InUse",
                JsonPropertyName = null
            });
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).Model,
                Setter = static (obj, value) => ((PumpColumn)obj).Model = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "Model",
                JsonPropertyName = null
            });
            // This entry and the entries up to index 9 all use decimal?, so a JSON null
            // deserializes to null and not to 0.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).LinerIdIn,
                Setter = static (obj, value) => ((PumpColumn)obj).LinerIdIn = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "LinerIdIn",
                JsonPropertyName = null
            });
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).RodOdIn,
                Setter = static (obj, value) => ((PumpColumn)obj).RodOdIn = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "RodOdIn",
                JsonPropertyName = null
            });
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).StrokeLengthIn,
                Setter = static (obj, value) => ((PumpColumn)obj).StrokeLengthIn = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "StrokeLengthIn",
                JsonPropertyName = null
            });
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).EfficiencyPercent,
                Setter = static (obj, value) => ((PumpColumn)obj).EfficiencyPercent = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "EfficiencyPercent",
                JsonPropertyName = null
            });
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).StrokePerMin,
                Setter = static (obj, value) => ((PumpColumn)obj).StrokePerMin = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "StrokePerMin",
                JsonPropertyName = null
            });
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).DisplacementBblPerStroke,
                Setter = static (obj, value) => ((PumpColumn)obj).DisplacementBblPerStroke = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "DisplacementBblPerStroke",
                JsonPropertyName = null
            });
            // RateGpm is only read and written here as a stored value. No rate is computed from
            // stroke, liner or efficiency values anywhere in this code.
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpColumn),
                Converter = null,
                Getter = static obj => ((PumpColumn)obj).RateGpm,
                Setter = static (obj, value) => ((PumpColumn)obj).RateGpm = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "RateGpm",
                JsonPropertyName = null
            });

            // The array is built fresh on each call. Callers reach it only through the
            // PropertyMetadataInitializer lambda in Create_PumpReportData's sibling for
            // PumpColumn.
            return properties;
        }

        /// <summary>
        /// This is the direct write path for a single PumpColumn, and it emits keys in the same
        /// order as PumpColumnPropInit. For example, Name "A", InUse true, Model null, LinerIdIn
        /// 6.5 and the rest null gives
        /// {"Name":"A","InUse":true,"Model":null,"LinerIdIn":6.5,"RodOdIn":null,...,"RateGpm":null}.
        /// </summary>
        private void PumpColumnSerializeHandler(Utf8JsonWriter writer, PumpColumn? value)
        {
            // A null PumpColumn becomes the JSON literal null, not an empty object. A null entry
            // inside Pumps therefore round-trips as null.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Utf8JsonWriter.WriteString writes a JSON null for a null string, so a null Name or
            // Model keeps its key with a null value instead of dropping it.
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteBoolean(PropName_InUse, value.InUse);
            writer.WriteString(PropName_Model, value.Model);
            // Each nullable decimal needs two calls, the key first and then the value through the
            // NullableDecimal type info. That type info writes null for an empty value and a JSON
            // number otherwise.
            writer.WritePropertyName(PropName_LinerIdIn);
            JsonSerializer.Serialize(writer, value.LinerIdIn, NullableDecimal);
            writer.WritePropertyName(PropName_RodOdIn);
            JsonSerializer.Serialize(writer, value.RodOdIn, NullableDecimal);
            writer.WritePropertyName(PropName_StrokeLengthIn);
            JsonSerializer.Serialize(writer, value.StrokeLengthIn, NullableDecimal);
            writer.WritePropertyName(PropName_EfficiencyPercent);
            JsonSerializer.Serialize(writer, value.EfficiencyPercent, NullableDecimal);
            writer.WritePropertyName(PropName_StrokePerMin);
            JsonSerializer.Serialize(writer, value.StrokePerMin, NullableDecimal);
            writer.WritePropertyName(PropName_DisplacementBblPerStroke);
            JsonSerializer.Serialize(writer, value.DisplacementBblPerStroke, NullableDecimal);
            writer.WritePropertyName(PropName_RateGpm);
            JsonSerializer.Serialize(writer, value.RateGpm, NullableDecimal);
            // Every key is always written, even when its value is null, so the output from this
            // path has all ten keys.
            writer.WriteEndObject();
        }
        /// <summary>
        /// Reading this property for the first time asks Options for the PumpReportData metadata
        /// and stores it in _PumpReportData. Later reads return that stored instance without
        /// looking it up again.
        /// </summary>
        public JsonTypeInfo<PumpReportData> PumpReportData
        {
            // The cast holds because the resolver returns metadata typed for the exact Type
            // requested.
            get => _PumpReportData ??= (JsonTypeInfo<PumpReportData>)Options.GetTypeInfo(typeof(PumpReportData));
        }

        /// <summary>
        /// Builds the PumpReportData metadata when Options first asks for it.
        /// </summary>
        private JsonTypeInfo<PumpReportData> Create_PumpReportData(JsonSerializerOptions options)
        {
            // If the options register a custom converter for PumpReportData, the try method yields
            // type info built around that converter. The object metadata below, including the
            // direct serialize handler, is then skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<PumpReportData>(options, out JsonTypeInfo<PumpReportData>? jsonTypeInfo))
            {
                // Deserialization calls the parameterless constructor and then assigns each
                // property through its setter, because no parameterized-constructor creator is
                // supplied. PumpReportDataPropInit runs only when the property metadata is first
                // needed, and it receives the options captured here.
                var objectInfo = new JsonObjectInfoValues<PumpReportData>
                {
                    ObjectCreator = static () => new PumpReportData(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PumpReportDataPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = PumpReportDataSerializeHandler
                };
                // CreateObjectInfo joins the creator, the lazy property list and the serialize
                // handler into one JsonTypeInfo bound to these options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<PumpReportData>(options, objectInfo);
                // A null NumberHandling means this type adds no override, so numbers follow
                // whatever the options specify.
                jsonTypeInfo.NumberHandling = default(JsonNumberHandling?);
            }
            // Both branches reach this line. The returned metadata is marked as coming from this
            // context, whether it came from a custom converter or from the object metadata.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <remarks>
        /// Model:
        /// <code>
        /// {
        ///   "Pumps": PumpColumn[],
        ///   "TotalRateGpm": null|decimal,
        ///   "PumpPressurePsi": null|decimal,
        ///   "SolidsEquipment": SolidsEquipmentRow[],
        ///   "TimeDistribution": TimeDistributionRow[]
        /// }
        /// </code>
        /// </remarks>
        private static JsonPropertyInfo[] PumpReportDataPropInit(JsonSerializerOptions options)
        {
            // Five entries, in the order of the remarks: the pump list, two totals and two row
            // lists.
            var properties = new JsonPropertyInfo[5];

            // Pumps is a List of PumpColumn. Its elements are read and written with the PumpColumn
            // metadata built by PumpColumnPropInit.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<List<PumpColumn>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpReportData),
                Converter = null,
                Getter = static obj => ((PumpReportData)obj).Pumps,
                Setter = static (obj, value) => ((PumpReportData)obj).Pumps = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "Pumps",
                JsonPropertyName = null
            });
            // TotalRateGpm is stored as given. It is not summed from the Pumps entries here.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpReportData),
                Converter = null,
                Getter = static obj => ((PumpReportData)obj).TotalRateGpm,
                Setter = static (obj, value) => ((PumpReportData)obj).TotalRateGpm = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "TotalRateGpm",
                JsonPropertyName = null
            });
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpReportData),
                Converter = null,
                Getter = static obj => ((PumpReportData)obj).PumpPressurePsi,
                Setter = static (obj, value) => ((PumpReportData)obj).PumpPressurePsi = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "PumpPressurePsi",
                JsonPropertyName = null
            });
            // SolidsEquipment and TimeDistribution use List setters. When a JSON array is read, a
            // new list is assigned to the property.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<List<SolidsEquipmentRow>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpReportData),
                Converter = null,
                Getter = static obj => ((PumpReportData)obj).SolidsEquipment,
                Setter = static (obj, value) => ((PumpReportData)obj).SolidsEquipment = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "SolidsEquipment",
                JsonPropertyName = null
            });
            // The last index is 4, which matches the array size of 5 set above.
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<List<TimeDistributionRow>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PumpReportData),
                Converter = null,
                Getter = static obj => ((PumpReportData)obj).TimeDistribution,
                Setter = static (obj, value) => ((PumpReportData)obj).TimeDistribution = value!,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "TimeDistribution",
                JsonPropertyName = null
            });

            // The returned array decides which PumpReportData members take part in serialization
            // on the metadata path.
            return properties;
        }

        /// <summary>
        /// This is the direct write path for a whole report. It nests the pump objects and the row
        /// arrays inside one JSON object, in the same key order as PumpReportDataPropInit.
        /// </summary>
        private void PumpReportDataSerializeHandler(Utf8JsonWriter writer, PumpReportData? value)
        {
            // A null report becomes the JSON literal null, and no keys are written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The key goes out before the list handler runs, so that handler writes only the array
            // value, or its null form, right after it.
            writer.WritePropertyName(PropName_Pumps);
            // ListPumpColumnSerializeHandler receives the list as it is, and each element it
            // writes has the shape produced by PumpColumnSerializeHandler.
            ListPumpColumnSerializeHandler(writer, value.Pumps);
            writer.WritePropertyName(PropName_TotalRateGpm);
            // Both report-level totals use the same NullableDecimal path as the pump fields. A
            // null total comes out as "TotalRateGpm":null.
            JsonSerializer.Serialize(writer, value.TotalRateGpm, NullableDecimal);
            writer.WritePropertyName(PropName_PumpPressurePsi);
            JsonSerializer.Serialize(writer, value.PumpPressurePsi, NullableDecimal);
            writer.WritePropertyName(PropName_SolidsEquipment);
            // The solids and time rows are written by their own list handlers. This method never
            // looks at the fields of a single row.
            ListSolidsEquipmentRowSerializeHandler(writer, value.SolidsEquipment);
            writer.WritePropertyName(PropName_TimeDistribution);
            ListTimeDistributionRowSerializeHandler(writer, value.TimeDistribution);
            writer.WriteEndObject();
        }
        /// <summary>
        /// This cached lookup of ScreenInventoryRow metadata follows the same pattern as
        /// PumpReportData. _ScreenInventoryRow stays null until the first read.
        /// </summary>
        public JsonTypeInfo<ScreenInventoryRow> ScreenInventoryRow
        {
            // Options.GetTypeInfo reaches Create_ScreenInventoryRow through this context's
            // resolver the first time the type is needed.
            get => _ScreenInventoryRow ??= (JsonTypeInfo<ScreenInventoryRow>)Options.GetTypeInfo(typeof(ScreenInventoryRow));
        }

        /// <summary>
        /// Builds the ScreenInventoryRow metadata, with the same custom-converter check and origin
        /// marking as Create_PumpReportData.
        /// </summary>
        private JsonTypeInfo<ScreenInventoryRow> Create_ScreenInventoryRow(JsonSerializerOptions options)
        {
            // A custom converter for ScreenInventoryRow in the options takes precedence over the
            // object metadata built below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<ScreenInventoryRow>(options, out JsonTypeInfo<ScreenInventoryRow>? jsonTypeInfo))
            {
                // Deserialization uses the parameterless constructor. The property list comes
                // lazily from ScreenInventoryRowPropInit, and writing goes through
                // ScreenInventoryRowSerializeHandler.
                var objectInfo = new JsonObjectInfoValues<ScreenInventoryRow>
                {
                    ObjectCreator = static () => new ScreenInventoryRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ScreenInventoryRowPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ScreenInventoryRowSerializeHandler
                };
                // Number handling is reset to null on the next line, so ScreenInventoryRow
                // inherits the number settings of the options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ScreenInventoryRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default(JsonNumberHandling?);
            }
            // The context is recorded as the origin of this metadata in both the converter case
            // and the object-metadata case before it is returned.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
