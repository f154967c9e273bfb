/*
 * Supplies System.Text.Json metadata for two entity types as part of one serializer context: a
 * cached type-info accessor and factory for Well, and the property table and direct writer for
 * WasteTransaction. Create_Well assembles object metadata from a parameterless creator, a deferred
 * property initializer and a serialize handler, then stamps this context as the resolver that
 * produced it. WasteTransactionPropInit lists eleven properties with getters and setters that read
 * and write the entity for deserialization. WasteTransactionSerializeHandler writes the same
 * eleven members in the same order straight to a Utf8JsonWriter. The obsolete-member and
 * trimming/AOT warnings are silenced for the whole file and restored at its end.
 */
#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable IL3050, IL2026, IL2067, IL2072 // Unsafe method generics
namespace App.Infrastructure.Data
{
    internal partial class FileReportDraftJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Lazily resolves and caches the Well metadata: the first read asks Options for the type
        /// info, casts it to the generic form and stores it in _Well. Later reads return the cached
        /// value without consulting Options again.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.Well> Well { get => _Well ?? (_Well = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.Well>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.Well))); }

        /// <summary>
        /// Builds the metadata for Well using the options it is given rather than this context's
        /// own Options, so the result follows whatever settings the caller passes.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.Well> Create_Well(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The object metadata below is built only when this helper reports no info. The lines
            // after the block use jsonTypeInfo on both paths, so they rely on it being set either
            // way.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.Well>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.Well>? jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.Well> objectInfo = new()
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.Well(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => WellPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = WellSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.Well>(options, objectInfo);
                // A null NumberHandling sets no type-level override, so the number handling
                // configured on the options applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // Marks this context as the source of the info, on both the helper path and the newly
            // built path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Returns the WasteTransaction property metadata in a fixed order: Source, Handling,
        /// Facility, VolumeBbl, DensityPpg, WeightTonnes, Loads, Carrier, TransportCost,
        /// DisposalCost, Ticket. Each index in the array matches a position in that order.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] WasteTransactionPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length 11 must equal the number of entries filled in below. Adding or removing a
            // property means changing this size and the indices together, or a slot stays null or
            // the write overflows the array.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[11];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                // Every entry in this method declares a public, non-virtual property with no
                // custom converter, no ignore condition, no JsonInclude and no extension data.
                // Because JsonPropertyName is null, the JSON name comes from PropertyName under
                // the options' naming rules.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Source,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Source = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Source",
                JsonPropertyName = null
            };

            // CreatePropertyInfo binds the descriptor to the options, and its result takes slot 0,
            // the first position in the order above.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Handling,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Handling = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Handling",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Facility,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Facility = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Facility",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            // VolumeBbl is decimal?, so it accepts both a JSON number and a JSON null. Its null
            // NumberHandling leaves quoted-number handling to the options.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).VolumeBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).VolumeBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VolumeBbl",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DensityPpg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DensityPpg = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DensityPpg",
                JsonPropertyName = null
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).WeightTonnes,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).WeightTonnes = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "WeightTonnes",
                JsonPropertyName = null
            };

            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            // Loads is typed decimal? like the amounts, so a fractional value such as 2.5
            // round-trips unchanged rather than being truncated.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Loads,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Loads = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Loads",
                JsonPropertyName = null
            };

            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Carrier,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Carrier = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Carrier",
                JsonPropertyName = null
            };

            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).TransportCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).TransportCost = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TransportCost",
                JsonPropertyName = null
            };

            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DisposalCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DisposalCost = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DisposalCost",
                JsonPropertyName = null
            };

            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);

            // Ticket is the last string property and fills the final slot, index 10, which matches
            // the array size of 11.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Ticket,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Ticket = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Ticket",
                JsonPropertyName = null
            };

            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
            // The array goes back to the library with all eleven slots filled.
            return properties;
        }

        /// <summary>
        /// Writes a WasteTransaction directly, member by member, in the same order as the property
        /// table, without going through that metadata.
        /// </summary>
        private void WasteTransactionSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.WasteTransaction? value)
        {
            // A null instance becomes a bare JSON null rather than an object, and nothing else is
            // written for it.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // From here every member is written unconditionally, so the object always carries all
            // eleven members, including those whose values are null.
            writer.WriteStartObject();
            // Utf8JsonWriter.WriteString writes a JSON null value when the string is null, so a
            // missing Source still appears, as null.
            writer.WriteString(PropName_Source, value.Source);
            writer.WriteString(PropName_Handling, value.Handling);
            writer.WriteString(PropName_Facility, value.Facility);
            // Nullable decimals are written in two steps: the property name first, then the value
            // through the NullableDecimal metadata. With that metadata, null becomes JSON null and
            // 12.5m becomes 12.5.
            writer.WritePropertyName(PropName_VolumeBbl);
            // Passing NullableDecimal reuses this context's metadata for decimal? instead of
            // resolving the type again at runtime.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.VolumeBbl, NullableDecimal);
            writer.WritePropertyName(PropName_DensityPpg);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DensityPpg, NullableDecimal);
            writer.WritePropertyName(PropName_WeightTonnes);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.WeightTonnes, NullableDecimal);
            writer.WritePropertyName(PropName_Loads);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Loads, NullableDecimal);
            // Carrier is a string written directly, like Source, in the same position it holds in
            // the property table.
            writer.WriteString(PropName_Carrier, value.Carrier);
            writer.WritePropertyName(PropName_TransportCost);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TransportCost, NullableDecimal);
            writer.WritePropertyName(PropName_DisposalCost);
            // DisposalCost follows the same name-then-value pattern as the other decimal? members.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DisposalCost, NullableDecimal);
            // Ticket is written last, matching its final position in the property table.
            writer.WriteString(PropName_Ticket, value.Ticket);
            // Closes the object opened above. The start and end calls must stay paired, or the
            // writer rejects the output as invalid JSON.
            writer.WriteEndObject();
        }
    }
}
#pragma warning restore IL3050, IL2026, IL2067, IL2072
#pragma warning restore CS0618
