/*
 * Supplies System.Text.Json metadata and direct writers for the WasteTransaction, VolumeSummaryRow
 * and Well entities inside the EntityJsonContext serializer context. The public accessor
 * properties resolve type info through Options once and cache it in a backing field. The
 * Create…TypeInfo methods build that info, either from what TryCreateValueInfo returns or from
 * object metadata. That metadata pairs a parameterless creator, a lazily run property-list
 * callback and a serialize handler. The property list drives the metadata path with getter and
 * setter lambdas, while the Write… methods emit JSON straight to a Utf8JsonWriter using shared
 * name fields and the NullableDecimal type info, so a member added to one path needs matching
 * changes in the other.
 */
using System.Text.Json.Serialization;
using VeldaNex.Core.Entities;
namespace Serialization
{
    internal partial class EntityJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// The first read asks Options for the type info and stores it in wasteTransactionInfo
        /// through ??=, so later reads return the cached instance without another lookup. The cast
        /// is needed because GetTypeInfo returns the non-generic JsonTypeInfo base type.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.WasteTransaction> WasteTransaction => wasteTransactionInfo ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.WasteTransaction>)Options.GetTypeInfo(typeof(VeldaNex.Core.Entities.WasteTransaction));

        /// <summary>
        /// When TryCreateValueInfo yields info for the type, that info is returned as it is, apart
        /// from the resolver stamp. Otherwise an object contract is assembled from the creator, the
        /// property callback and WriteWasteTransaction.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.WasteTransaction> CreateWasteTransactionTypeInfo(System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.WasteTransaction>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WasteTransaction>? jsonTypeInfo))
            {
                var objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.WasteTransaction>
                {
                    // Reading calls the parameterless constructor first and then fills members
                    // through the property setters. Because the parameterized creator and the
                    // constructor-parameter metadata are null, constructor arguments never take
                    // part in reading.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.WasteTransaction(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => EntityJsonContext.CreateWasteTransactionProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = WriteWasteTransaction
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.WasteTransaction>(options, objectInfo);
                // A null value sets no type-level number handling, so the NumberHandling of the
                // options, and of each property, decides how the decimals are read and written.
                jsonTypeInfo.NumberHandling = null;
            }

            // This is set after both branches, so the info that came from TryCreateValueInfo is
            // also marked as coming from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateWasteTransactionProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length must equal the number of infoN blocks below, eleven at index 0
            // through 10. The index order is the member order that the metadata path uses.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[11];

            // For string members, the setter uses value!, which only silences the nullability
            // warning, so a JSON null still stores null into Source at run time.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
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
                NumberHandling = default,
                PropertyName = "Source",
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "Handling",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "Facility",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            // Nullable decimal members need no null-forgiving operator in the setter, because null
            // is a legal value for decimal?. A JSON null therefore clears VolumeBbl.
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
                NumberHandling = default,
                PropertyName = "VolumeBbl",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info3);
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
                NumberHandling = default,
                PropertyName = "DensityPpg",
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info4);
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
                NumberHandling = default,
                PropertyName = "WeightTonnes",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info5);
            // Loads is held as decimal?, so fractional values such as 2.5 are accepted and written
            // back unchanged.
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
                NumberHandling = default,
                PropertyName = "Loads",
                JsonPropertyName = null
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info6);
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "Carrier",
                JsonPropertyName = null
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info7);
            // TransportCost and DisposalCost follow the same nullable-decimal pattern as the
            // volume fields, with default number handling.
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
                NumberHandling = default,
                PropertyName = "TransportCost",
                JsonPropertyName = null
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info8);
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
                NumberHandling = default,
                PropertyName = "DisposalCost",
                JsonPropertyName = null
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info9);
            // Ticket is the last member at index 10. Like the other strings, it accepts JSON null
            // through the value! setter.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "Ticket",
                JsonPropertyName = null
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info10);
            // The returned array hands the library all eleven descriptors. A slot left unfilled
            // would leave a null entry in the contract.
            return properties;
        }
        /// <summary>
        /// A null transaction is written as a JSON null literal with no object braces. Otherwise
        /// the members are written in the same order as the property array, using preencoded name
        /// fields such as sourceName rather than the naming policy.
        /// </summary>
        private void WriteWasteTransaction(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.WasteTransaction? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // WriteString writes JSON null when the string value is null, so Source, Handling,
            // Facility, Carrier and Ticket always appear, even when they are empty of data.
            writer.WriteString(sourceName, value.Source);
            writer.WriteString(handlingName, value.Handling);
            writer.WriteString(facilityName, value.Facility);
            // The decimal members are written in two steps. The name goes out first, then
            // JsonSerializer.Serialize writes the value into the same open object through
            // NullableDecimal. For example, VolumeBbl = 12.5 writes 12.5, and VolumeBbl = null
            // writes null.
            writer.WritePropertyName(volumeBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.VolumeBbl, NullableDecimal);
            writer.WritePropertyName(densityPpgName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DensityPpg, NullableDecimal);
            writer.WritePropertyName(weightTonnesName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.WeightTonnes, NullableDecimal);
            writer.WritePropertyName(loadsName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Loads, NullableDecimal);
            writer.WriteString(carrierName, value.Carrier);
            writer.WritePropertyName(transportCostName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TransportCost, NullableDecimal);
            writer.WritePropertyName(disposalCostName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DisposalCost, NullableDecimal);
            writer.WriteString(ticketName, value.Ticket);
            // WriteEndObject closes the object opened at WriteStartObject. Returning early between
            // these calls would leave the writer inside an unfinished object.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Writes a VolumeSummaryRow as one object of ten nullable decimals in a fixed order: hole,
        /// pit, circulating, start volume, addition, loss, from storage, to storage, end volume and
        /// end minus circulating. A null row becomes a JSON null.
        /// </summary>
        private void WriteVolumeSummaryRow(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.VolumeSummaryRow? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WritePropertyName(holeBblName);
            // Each value passes through NullableDecimal, so a missing reading is written as null
            // and not as zero. For example, HoleBbl = null and PitBbl = 40 are written as null and
            // 40.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.HoleBbl, NullableDecimal);
            writer.WritePropertyName(pitBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.PitBbl, NullableDecimal);
            writer.WritePropertyName(circulatingBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.CirculatingBbl, NullableDecimal);
            writer.WritePropertyName(startVolBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.StartVolBbl, NullableDecimal);
            writer.WritePropertyName(additionBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AdditionBbl, NullableDecimal);
            writer.WritePropertyName(lossBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.LossBbl, NullableDecimal);
            writer.WritePropertyName(fromStorageBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.FromStorageBbl, NullableDecimal);
            writer.WritePropertyName(toStorageBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ToStorageBbl, NullableDecimal);
            writer.WritePropertyName(endVolBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.EndVolBbl, NullableDecimal);
            // EndMinusCircBbl is written exactly as it is stored on the row. This writer does not
            // work it out from EndVolBbl and CirculatingBbl.
            writer.WritePropertyName(endMinusCircBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.EndMinusCircBbl, NullableDecimal);
            writer.WriteEndObject();
        }
        /// <summary>
        /// The Well accessor has the same lazy pattern as the WasteTransaction accessor, with its
        /// own wellInfo cache, so the two entity types are resolved and cached independently.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.Well> Well => wellInfo ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.Well>)Options.GetTypeInfo(typeof(VeldaNex.Core.Entities.Well));

        /// <summary>
        /// Builds the Well contract in the same two-way manner as CreateWasteTransactionTypeInfo.
        /// It relies on CreateWellProperties for the member list and on WriteWell for direct
        /// writing, and these two must stay in step with each other.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.Well> CreateWellTypeInfo(System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.Well>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.Well>? jsonTypeInfo))
            {
                var objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.Well>
                {
                    // Well must keep a parameterless constructor, because this creator is the only
                    // way the metadata path makes instances when reading.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.Well(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => EntityJsonContext.CreateWellProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = WriteWell
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.Well>(options, objectInfo);
                // As with WasteTransaction, a null here leaves number handling to the options and
                // to the individual properties.
                jsonTypeInfo.NumberHandling = null;
            }

            // The resolver is stamped on every path so that the returned Well info is tied to this
            // context, as the WasteTransaction info is.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
