/*
 * Supplies System.Text.Json metadata for two entity types, PremixSummaryRow and PremixVolumes,
 * whose serialized members are all nullable decimals. For each type, a property-initializer method
 * builds an array of JsonPropertyInfo entries whose static getter and setter lambdas read and
 * write the members. A serialize handler writes the same members directly to a Utf8JsonWriter in
 * the same fixed order. The PremixVolumes accessor caches its typed JsonTypeInfo on first use, and
 * Create_PremixVolumes builds that metadata unless the options already supply a converter for the
 * type. Each property array and its handler describe one member list twice, so both must be edited
 * together to keep them in step.
 */
#pragma warning disable
using global::VeldaNex.Core.Entities;
using global::System;
using global::System.Text.Json;
using global::System.Text.Json.Serialization;
using global::System.Text.Json.Serialization.Metadata;

namespace App.Infrastructure.Data
{
    internal partial class FileReportDraftJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the member metadata for PremixSummaryRow as six entries, in this order: StartVol,
        /// Addition, Loss, FromStorage, ToStorage, EndVol. The serialize handler below writes the
        /// members in the same order, so a member added, removed or moved here must be changed
        /// there as well.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PremixSummaryRowPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length must equal the number of entries filled below. A seventh property
            // without a larger array would throw IndexOutOfRangeException at properties[6].
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[6];

            // Each entry is typed decimal?, so a JSON null maps to a null property value and never
            // to zero.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // IsProperty, IsPublic and IsVirtual describe the CLR member. Converter = null
                // leaves the choice of decimal? converter to the options, and JsonPropertyName =
                // null leaves the JSON name to be derived from PropertyName.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixSummaryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).StartVol,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).StartVol = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StartVol",
                JsonPropertyName = null
            };
            // CreatePropertyInfo binds the values to these options, so the resulting
            // JsonPropertyInfo belongs to this options instance only.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Addition follows the same pattern as StartVol. Only the accessor lambdas and
            // PropertyName change between entries.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // The getter casts obj to PremixSummaryRow, so an object of any other type throws
                // InvalidCastException rather than producing a value.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixSummaryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).Addition,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).Addition = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Addition",
                JsonPropertyName = null
            };
            // Slot 1 holds Addition, second in the summary row's member order.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            // Loss occupies index 2, between Addition and FromStorage.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // The static lambdas capture no state, so a single delegate instance serves every
                // row.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixSummaryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).Loss,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).Loss = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Loss",
                JsonPropertyName = null
            };
            // Index 2 must match the position of Loss in PremixSummaryRowSerializeHandler, where
            // it is the third member written.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            // FromStorage is read and written like the other decimal? members, with no per-member
            // number handling.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // NumberHandling = null on each entry means no member-level override is set, so
                // the option or type setting applies.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixSummaryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).FromStorage,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).FromStorage = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FromStorage",
                JsonPropertyName = null
            };
            // Index 3, FromStorage.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            // ToStorage comes immediately after FromStorage in both this array and the handler.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // IgnoreCondition = null sets no member-level ignore rule for ToStorage.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixSummaryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).ToStorage,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).ToStorage = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ToStorage",
                JsonPropertyName = null
            };
            // Index 4, ToStorage.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            // EndVol is the last of the six members and fills the final slot.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // DeclaringType ties each entry to PremixSummaryRow. The cast inside the lambdas
                // depends on that type.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixSummaryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).EndVol,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixSummaryRow)obj).EndVol = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EndVol",
                JsonPropertyName = null
            };
            // Index 5 is the last valid slot of the six-element array.
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            // The array is returned with every slot filled, indices 0 through 5.
            return properties;
        }
        /// <summary>
        /// Writes a PremixSummaryRow as a JSON object without going through the property array.
        /// Each member is written every time, and a null decimal? appears as JSON null. For
        /// example, a row with StartVol = 10.5 and every other member null produces an object with
        /// six members: the number 10.5 followed by five nulls.
        /// </summary>
        private void PremixSummaryRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.PremixSummaryRow? value)
        {
            // A null row is written as a JSON null literal rather than as an empty object.
            if (value == null)
            {
                // WriteNullValue emits the null token in the writer's current position, which may
                // be a property value or an array element.
                writer.WriteNullValue();
                // The return skips WriteStartObject, so no unmatched object is left open on the
                // writer.
                return;
            }

            // Opens the object. Every WritePropertyName below must be followed by exactly one
            // value before the next name.
            writer.WriteStartObject();
            // The names come from the PropName_ members rather than from the string literals in
            // the property array. Both must spell the same JSON name for reading and writing to
            // agree.
            writer.WritePropertyName(PropName_StartVol);
            // NullableDecimal is the decimal? metadata used for every member value, so a null
            // StartVol is written as null.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.StartVol, NullableDecimal);
            writer.WritePropertyName(PropName_Addition);
            // Addition is written second, matching index 1 of the property array.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Addition, NullableDecimal);
            writer.WritePropertyName(PropName_Loss);
            // Loss is written third, matching index 2.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Loss, NullableDecimal);
            writer.WritePropertyName(PropName_FromStorage);
            // FromStorage is written fourth, matching index 3.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.FromStorage, NullableDecimal);
            writer.WritePropertyName(PropName_ToStorage);
            // ToStorage is written fifth, matching index 4.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ToStorage, NullableDecimal);
            writer.WritePropertyName(PropName_EndVol);
            // EndVol is written last, matching index 5.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.EndVol, NullableDecimal);
            // Closes the object opened above. Any early exit between the two calls would leave the
            // writer with an unbalanced object.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Exposes the typed metadata for PremixVolumes so callers can pass it to JsonSerializer
        /// without a runtime type lookup.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PremixVolumes> PremixVolumes
        {
            // The first read asks Options for the metadata and casts it to the typed JsonTypeInfo.
            // Later reads return the value cached in _PremixVolumes. The ??= is not synchronized,
            // so concurrent first reads may each call GetTypeInfo, and the field then keeps
            // whichever result was stored last.
            get => _PremixVolumes ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PremixVolumes>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.PremixVolumes));
        }

        /// <summary>
        /// Produces the JsonTypeInfo for PremixVolumes. If the options supply a converter for the
        /// type, that converter's metadata is used. Otherwise, object metadata is built from the
        /// creator, the lazy property initializer and the serialize handler below.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PremixVolumes> Create_PremixVolumes(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If the options already provide a converter for PremixVolumes, jsonTypeInfo comes
            // from that lookup and none of the object metadata below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.PremixVolumes>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PremixVolumes> jsonTypeInfo))
            {
                // Object metadata is assembled here only when no custom converter applies.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.PremixVolumes>
                {
                    // Instances are created through the parameterless constructor. Because
                    // ObjectWithParameterizedConstructorCreator and
                    // ConstructorParameterMetadataInitializer are null, deserialization fills the
                    // instance through property setters only.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.PremixVolumes(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PremixVolumesPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = PremixVolumesSerializeHandler
                };

                // The discarded lambda argument means PremixVolumesPropInit runs only when the
                // library requests property metadata, and it uses the options captured from this
                // method.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.PremixVolumes>(options, objectInfo);
                // Null NumberHandling sets no type-level rule, so number handling falls back to
                // the options.
                jsonTypeInfo.NumberHandling = null;
            }

            // OriginatingResolver is set on both branches, marking the result as coming from this
            // context even when a custom converter produced it.
            jsonTypeInfo.OriginatingResolver = this;
            // The same jsonTypeInfo is returned whichever branch filled it.
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds twelve decimal? member entries for PremixVolumes, grouped as Start, Build, Used
        /// and Final with suffixes 1 to 3. Each group takes three consecutive slots, so a member's
        /// index is 3 times its group position plus its suffix minus 1. For example, Final2 is 3 ×
        /// 3 + 2 − 1 = 10.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PremixVolumesPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length 12 is four groups of three. Adding a fourth suffix would need 16 slots,
            // with every later index shifted.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];

            // Start1 opens the Start group at index 0.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // The getter and setter cast obj to PremixVolumes, so metadata for one type cannot
                // be used with another.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Start1,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Start1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Start1",
                JsonPropertyName = null
            };
            // Index 0, Start1.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Start2 differs from Start1 only in the member read and written and in PropertyName.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Start2,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Start2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Start2",
                JsonPropertyName = null
            };
            // Index 1, Start2.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Start3,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Start3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Start3",
                JsonPropertyName = null
            };
            // Index 2, Start3, which ends the Start group.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            // Build1 opens the Build group at index 3.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Build1,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Build1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Build1",
                JsonPropertyName = null
            };
            // Index 3, Build1.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Build2,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Build2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Build2",
                JsonPropertyName = null
            };
            // Index 4, Build2.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Build3,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Build3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Build3",
                JsonPropertyName = null
            };
            // Index 5, Build3, which ends the Build group.
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            // Used1 opens the Used group at index 6.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Used1,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Used1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Used1",
                JsonPropertyName = null
            };
            // Index 6, Used1.
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Used2,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Used2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Used2",
                JsonPropertyName = null
            };
            // Index 7, Used2.
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Used3,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Used3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Used3",
                JsonPropertyName = null
            };
            // Index 8, Used3, which ends the Used group.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

            // Final1 opens the last group at index 9.
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Final1,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Final1 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Final1",
                JsonPropertyName = null
            };
            // Index 9, Final1.
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);

            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Final2,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Final2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Final2",
                JsonPropertyName = null
            };
            // Index 10, Final2, matching the worked index above.
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);

            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.PremixVolumes),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Final3,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.PremixVolumes)obj).Final3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Final3",
                JsonPropertyName = null
            };
            // Index 11 is the last valid slot of the twelve-element array.
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);

            // The returned array lists the members in the same order the handler below writes
            // them.
            return properties;
        }
        /// <summary>
        /// Writes a PremixVolumes as a JSON object with all twelve members, in group order Start,
        /// Build, Used, Final. A member whose value is null is still written, with a JSON null
        /// value.
        /// </summary>
        private void PremixVolumesSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.PremixVolumes? value)
        {
            // A null PremixVolumes becomes a JSON null, not an object with twelve null members.
            if (value == null)
            {
                writer.WriteNullValue();
                // The early return keeps WriteStartObject and WriteEndObject paired.
                return;
            }

            // Every member is written unconditionally, so the object always has twelve members in
            // a fixed order.
            writer.WriteStartObject();
            // The Start group is written first, suffixes 1 to 3.
            writer.WritePropertyName(PropName_Start1);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Start1, NullableDecimal);
            writer.WritePropertyName(PropName_Start2);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Start2, NullableDecimal);
            writer.WritePropertyName(PropName_Start3);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Start3, NullableDecimal);
            // The Build group follows, matching indices 3 to 5.
            writer.WritePropertyName(PropName_Build1);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Build1, NullableDecimal);
            writer.WritePropertyName(PropName_Build2);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Build2, NullableDecimal);
            writer.WritePropertyName(PropName_Build3);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Build3, NullableDecimal);
            // The Used group follows, matching indices 6 to 8.
            writer.WritePropertyName(PropName_Used1);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Used1, NullableDecimal);
            writer.WritePropertyName(PropName_Used2);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Used2, NullableDecimal);
            writer.WritePropertyName(PropName_Used3);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Used3, NullableDecimal);
            // The Final group comes last, matching indices 9 to 11.
            writer.WritePropertyName(PropName_Final1);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Final1, NullableDecimal);
            writer.WritePropertyName(PropName_Final2);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Final2, NullableDecimal);
            writer.WritePropertyName(PropName_Final3);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Final3, NullableDecimal);
            // Closes the object after the twelfth value, Final3.
            writer.WriteEndObject();
        }
    }
}
