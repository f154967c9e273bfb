/*
 * Describes nullable-decimal volume objects and product inventory rows to System.Text.Json through
 * this serializer context. CreatePremixVolumesProperties builds twelve property descriptors, each
 * with static getter and setter delegates that the serializer uses to read and fill a
 * PremixVolumes. WritePremixVolumes writes the same twelve values directly as one JSON object in
 * the same order, using the context's pre-encoded name fields and the NullableDecimal type info.
 * The ProductInventoryRow property caches the resolved metadata on first use, and
 * CreateProductInventoryRowInfo builds that metadata, attaching a deferred property initializer
 * and the WriteProductInventoryRow handler.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;
using Naming;

namespace Serialization
{
    internal partial class EntityJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the read/write descriptors for every PremixVolumes property; the array order is
        /// the order the serializer sees the properties in, and it matches the field order written
        /// by WritePremixVolumes.
        /// </summary>
        private static JsonPropertyInfo[] CreatePremixVolumesProperties(JsonSerializerOptions options)
        {
            // The length must equal the number of descriptors filled below; adding a property
            // means growing this array and adding a matching write step in WritePremixVolumes.
            var properties = new JsonPropertyInfo[12];

            // Each descriptor follows this pattern: a Converter of null lets the options supply
            // the decimal? converter, a NumberHandling of null leaves number handling to the type
            // or options, and an IgnoreCondition of null keeps the options' ignore rules. Because
            // JsonPropertyName is null, the JSON name is taken from PropertyName after any naming
            // policy in the options.
            var start1Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Start1,
                Setter = static (obj, value) => ((PremixVolumes)obj).Start1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry398(),
                JsonPropertyName = null
            };
            // CreatePropertyInfo binds the descriptor to these options, so converters and naming
            // resolve against the same options the context uses.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, start1Values);

            var start2Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Start2,
                Setter = static (obj, value) => ((PremixVolumes)obj).Start2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry399(),
                JsonPropertyName = null
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, start2Values);

            // The Start entries fill indexes 0 to 2 and the Build entries fill 3 to 5, keeping
            // each numbered group in sequence.
            var start3Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Start3,
                Setter = static (obj, value) => ((PremixVolumes)obj).Start3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry400(),
                JsonPropertyName = null
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, start3Values);

            var build1Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Build1,
                Setter = static (obj, value) => ((PremixVolumes)obj).Build1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry401(),
                JsonPropertyName = null
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, build1Values);

            var build2Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Build2,
                Setter = static (obj, value) => ((PremixVolumes)obj).Build2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry402(),
                JsonPropertyName = null
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, build2Values);

            var build3Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Build3,
                Setter = static (obj, value) => ((PremixVolumes)obj).Build3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry403(),
                JsonPropertyName = null
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, build3Values);

            // The Used entries take indexes 6 to 8; the pooled name accessors continue in strict
            // sequence here, one per property.
            var used1Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Used1,
                Setter = static (obj, value) => ((PremixVolumes)obj).Used1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry404(),
                JsonPropertyName = null
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, used1Values);

            var used2Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Used2,
                Setter = static (obj, value) => ((PremixVolumes)obj).Used2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry405(),
                JsonPropertyName = null
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, used2Values);

            var used3Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Used3,
                Setter = static (obj, value) => ((PremixVolumes)obj).Used3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry406(),
                JsonPropertyName = null
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, used3Values);

            // The Final entries close the array at indexes 9 to 11; index 11 is the last valid
            // slot of the twelve.
            var final1Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Final1,
                Setter = static (obj, value) => ((PremixVolumes)obj).Final1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry407(),
                JsonPropertyName = null
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, final1Values);

            var final2Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Final2,
                Setter = static (obj, value) => ((PremixVolumes)obj).Final2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry408(),
                JsonPropertyName = null
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, final2Values);

            var final3Values = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PremixVolumes),
                Converter = null,
                Getter = static obj => ((PremixVolumes)obj).Final3,
                Setter = static (obj, value) => ((PremixVolumes)obj).Final3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = StringPool.TextEntry409(),
                JsonPropertyName = null
            };
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, final3Values);

            // The returned array is handed to the serializer through the
            // PropertyMetadataInitializer of the PremixVolumes object info.
            return properties;
        }

        /// <summary>
        /// Fast-path writer that bypasses the descriptors and emits properties in a fixed order.
        /// Names here come from the pre-encoded fields rather than the pooled names above, so the
        /// two lists have to stay in step or this path and the metadata path produce different
        /// keys.
        /// </summary>
        private void WritePremixVolumes(Utf8JsonWriter writer, PremixVolumes value)
        {
            // A null reference becomes JSON null rather than an empty object, so the caller never
            // needs a separate null check.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Every property is written on each call, with no ignore-condition check. For example,
            // with Start1 set to 1.5 and the rest unset, the output holds the first name followed
            // by 1.5 and the other eleven names each followed by null.
            writer.WriteStartObject();
            writer.WritePropertyName(encodedNameAlt);
            // Serializing through the NullableDecimal type info writes a present decimal as a JSON
            // number and a missing value as null, keeping the value formatting consistent with the
            // rest of the context.
            JsonSerializer.Serialize(writer, value.Start1, NullableDecimal);
            writer.WritePropertyName(SpareNameE);
            JsonSerializer.Serialize(writer, value.Start2, NullableDecimal);
            writer.WritePropertyName(SpareNameF);
            JsonSerializer.Serialize(writer, value.Start3, NullableDecimal);
            writer.WritePropertyName(SpareNameG);
            JsonSerializer.Serialize(writer, value.Build1, NullableDecimal);
            writer.WritePropertyName(SpareNameH);
            JsonSerializer.Serialize(writer, value.Build2, NullableDecimal);
            writer.WritePropertyName(SpareNameI);
            JsonSerializer.Serialize(writer, value.Build3, NullableDecimal);
            writer.WritePropertyName(SpareNameJ);
            JsonSerializer.Serialize(writer, value.Used1, NullableDecimal);
            writer.WritePropertyName(SpareNameK);
            JsonSerializer.Serialize(writer, value.Used2, NullableDecimal);
            writer.WritePropertyName(SpareNameL);
            JsonSerializer.Serialize(writer, value.Used3, NullableDecimal);
            writer.WritePropertyName(SpareNameM);
            JsonSerializer.Serialize(writer, value.Final1, NullableDecimal);
            writer.WritePropertyName(SpareNameN);
            JsonSerializer.Serialize(writer, value.Final2, NullableDecimal);
            writer.WritePropertyName(SpareNameO);
            JsonSerializer.Serialize(writer, value.Final3, NullableDecimal);
            // Closes the object opened above; each WritePropertyName call has been followed by
            // exactly one value, which the writer requires before the object can end.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Resolves lazily: the first read asks Options.GetTypeInfo, which goes through the
        /// options' resolver, and stores the result in the backing field. Later reads return the
        /// cached instance without resolving again.
        /// </summary>
        public JsonTypeInfo<ProductInventoryRow> ProductInventoryRow => productInventoryRowInfo ??= (JsonTypeInfo<ProductInventoryRow>)Options.GetTypeInfo(typeof(ProductInventoryRow));

        /// <summary>
        /// Produces the metadata for ProductInventoryRow. The object branch is taken only when
        /// TryCreateValueInfo reports that it did not produce the type info.
        /// </summary>
        private JsonTypeInfo<ProductInventoryRow> CreateProductInventoryRowInfo(JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<ProductInventoryRow>(options, out JsonTypeInfo<ProductInventoryRow> typeInfo))
            {
                // ObjectCreator uses the parameterless constructor for deserialization, and the
                // constructor-parameter fields are null to match that. The property initializer is
                // a lambda so the descriptors are built only when the serializer first needs them,
                // reusing the captured options.
                var objectValues = new JsonObjectInfoValues<ProductInventoryRow>
                {
                    ObjectCreator = static () => new ProductInventoryRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CreateProductInventoryRowProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = WriteProductInventoryRow
                };
                // The SerializeHandler gives the serializer the direct writer for
                // ProductInventoryRow, alongside the metadata-based path.
                typeInfo = JsonMetadataServices.CreateObjectInfo(options, objectValues);
                // Null leaves number handling unset at the type level, so the options' setting
                // applies.
                typeInfo.NumberHandling = null;
            }

            // Set on both branches, so any type info returned here records this context as the
            // resolver that produced it.
            typeInfo.OriginatingResolver = this;
            return typeInfo;
        }
    }
}
