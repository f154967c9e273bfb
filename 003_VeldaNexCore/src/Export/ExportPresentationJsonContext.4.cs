/*
 * Supplies System.Text.Json metadata for three entity types, DisplacementReading, DrillingInfo and
 * DrillStringRow, so the serializer can read and write them from explicit getters and setters
 * instead of reflection. Every type follows the same chain: a public property returns cached
 * metadata fetched through Options, a Create_ method builds that metadata from a parameterless
 * constructor and a property list, and a static PropInit method describes each member. The
 * property list is built only when the library first needs the members, and it uses the options
 * that were captured when the Create_ method ran. Warnings stay suppressed from here to the
 * matching restore at the end.
 */
#pragma warning disable
namespace VeldaNex.Core.Export
{
    using global::VeldaNex.Core.Entities;
    using global::System;
    using global::System.Buffers;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::System.Text.Encodings.Web;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Converters;
    using global::System.Text.Json.Serialization.Metadata;
    
    internal partial class ExportPresentationJsonContext : JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Holds the DisplacementReading metadata once the property below has been read. It stays
        /// null until that first read.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.DisplacementReading> _DisplacementReading;
        /// <summary>
        /// Resolves the metadata through Options rather than calling Create_DisplacementReading
        /// directly, so any resolver or converter configured on those options decides what comes
        /// back.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Entities.DisplacementReading> DisplacementReading
        {
            // The ??= operator fetches only while the field is null. The operator is not atomic,
            // so two threads reading at the same time may both fetch, and the last write wins.
            get => _DisplacementReading ??= (JsonTypeInfo<global::VeldaNex.Core.Entities.DisplacementReading>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.DisplacementReading));
        }
        
        /// <summary>
        /// Builds the DisplacementReading metadata against the given options. Both branches below
        /// return it with this context set as its origin.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.DisplacementReading> Create_DisplacementReading(JsonSerializerOptions options)
        {
            // If the options hold a converter for DisplacementReading, the helper returns metadata
            // that wraps that converter. The object description is then skipped, so
            // DisplacementReadingPropInit never runs for these options.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.DisplacementReading>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.DisplacementReading> jsonTypeInfo))
            {
                // The initializer lambda ignores the argument it receives and uses the captured
                // options, so the members are described with the same options as the type itself.
                var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.DisplacementReading>
                {
                    // Reading creates an empty instance with the parameterless constructor. It
                    // then assigns each matching JSON member through the setters listed in
                    // DisplacementReadingPropInit.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.DisplacementReading(),
                    PropertyMetadataInitializer = _ => DisplacementReadingPropInit(options),
                };
                // Registers the creator and the deferred initializer. The property array is built
                // later, when the library first configures the members.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.DisplacementReading>(options, objectInfo);
                // Null sets no type-level number handling, so the options decide it, for example
                // whether the decimal members may be read from quoted strings.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, so metadata that wraps a custom converter also reports this
            // context as its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Returns one entry for each serialized member, and members are written in array order.
        /// With default options, a reading with Time "T1", VolumePumpedBbl 12.5, Ntu null,
        /// PumpRateBpm 3 and PressurePsi 1500 comes out as
        /// {"Time":"T1","VolumePumpedBbl":12.5,"Ntu":null,"PumpRateBpm":3,"PressurePsi":1500}.
        /// </summary>
        private static JsonPropertyInfo[] DisplacementReadingPropInit(JsonSerializerOptions options)
        {
            // The length must match the five entries filled below. Adding a member means growing
            // this array and using the next index.
            var properties = new JsonPropertyInfo[5];
            // Null Converter, IgnoreCondition and JsonPropertyName all defer to the options: the
            // converter comes from the property type, the options' default ignore condition
            // applies, and the JSON name is PropertyName passed through any naming policy.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DisplacementReading),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).Time,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).Time = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Time",
                JsonPropertyName = null,
            };
            // Binds the description to the options. Under a camel-case naming policy, Time is
            // written and read as "time".
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // As a decimal?, this member accepts a JSON number or null. A null value is written as
            // null unless the options' ignore condition drops it.
            var info1 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DisplacementReading),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).VolumePumpedBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).VolumePumpedBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VolumePumpedBbl",
                JsonPropertyName = null,
            };
            // Slot 1 follows Time, so VolumePumpedBbl is the second member in the output.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // Ntu has the same nullable decimal shape. No per-property NumberHandling is set, so
            // only the options can make it accept quoted numbers.
            var info2 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DisplacementReading),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).Ntu,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).Ntu = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Ntu",
                JsonPropertyName = null,
            };
            // Slot 2 keeps Ntu between the volume and the pump rate in the output.
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DisplacementReading),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).PumpRateBpm,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).PumpRateBpm = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PumpRateBpm",
                JsonPropertyName = null,
            };
            // Slot 3 holds PumpRateBpm. A value of 3 is written as 3, because decimal keeps the
            // digits it holds.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            var info4 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DisplacementReading),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).PressurePsi,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DisplacementReading)obj).PressurePsi = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PressurePsi",
                JsonPropertyName = null,
            };
            // Index 4 is the last valid slot of the five-element array.
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
            return properties;
        }
        
        /// <summary>
        /// Caches the DrillingInfo metadata after its first lookup, in the same way as the
        /// DisplacementReading field.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.DrillingInfo> _DrillingInfo;
        /// <summary>
        /// Resolves through Options, so a converter registered there for DrillingInfo replaces the
        /// property-based description.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Entities.DrillingInfo> DrillingInfo
        {
            // Fetches once and reuses the cached field after that. The cast holds because the
            // lookup is for typeof(DrillingInfo).
            get => _DrillingInfo ??= (JsonTypeInfo<global::VeldaNex.Core.Entities.DrillingInfo>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.DrillingInfo));
        }
        
        /// <summary>
        /// Builds the DrillingInfo metadata, following the same two-branch pattern as
        /// Create_DisplacementReading.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.DrillingInfo> Create_DrillingInfo(JsonSerializerOptions options)
        {
            // A converter in the options for DrillingInfo takes over, and DrillingInfoPropInit is
            // then never called for those options.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.DrillingInfo>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.DrillingInfo> jsonTypeInfo))
            {
                // The lambda in this block again ignores its argument and closes over options, so
                // the members share the type's settings.
                var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.DrillingInfo>
                {
                    // Reading needs the public parameterless constructor. Members missing from the
                    // JSON keep whatever values that constructor leaves.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.DrillingInfo(),
                    PropertyMetadataInitializer = _ => DrillingInfoPropInit(options),
                };
                // Registers the creator and the deferred initializer. The seven members are
                // described later, on first use.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.DrillingInfo>(options, objectInfo);
                // Null defers number handling for the decimal members to the options.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, including when a custom converter supplied the metadata.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Describes seven members, written in this order: IsPresent, WobLbf, RotatingWeightLbf,
        /// SlackOffWeightLbf, PickUpWeightLbf, Rpm, RopFtPerHr.
        /// </summary>
        private static JsonPropertyInfo[] DrillingInfoPropInit(JsonSerializerOptions options)
        {
            // The length must equal the seven indexes filled below.
            var properties = new JsonPropertyInfo[7];
            // IsPresent is a non-nullable bool, so a JSON null for it fails on read with a
            // JsonException. If the member is absent, the value the constructor set is kept.
            var info0 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillingInfo),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).IsPresent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).IsPresent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsPresent",
                JsonPropertyName = null,
            };
            // Slot 0 makes IsPresent the first member written.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // WobLbf and the members after it are decimal?, so each one accepts null as well as a
            // number.
            var info1 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillingInfo),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).WobLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).WobLbf = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "WobLbf",
                JsonPropertyName = null,
            };
            // Slot 1 holds WobLbf.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // RotatingWeightLbf uses the options' converter for decimal? because Converter is
            // null.
            var info2 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillingInfo),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).RotatingWeightLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).RotatingWeightLbf = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RotatingWeightLbf",
                JsonPropertyName = null,
            };
            // Slot 2 holds RotatingWeightLbf.
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            // With a camel-case policy, SlackOffWeightLbf maps to "slackOffWeightLbf", because
            // JsonPropertyName is null.
            var info3 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillingInfo),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).SlackOffWeightLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).SlackOffWeightLbf = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SlackOffWeightLbf",
                JsonPropertyName = null,
            };
            // Slot 3 holds SlackOffWeightLbf.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            // PickUpWeightLbf follows the same nullable pattern. A null value is written as null
            // unless the options ignore nulls.
            var info4 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillingInfo),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).PickUpWeightLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).PickUpWeightLbf = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PickUpWeightLbf",
                JsonPropertyName = null,
            };
            // Slot 4 holds PickUpWeightLbf.
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
            // Rpm sets no per-property NumberHandling, so a quoted value such as "120" is rejected
            // unless the options allow reading numbers from strings.
            var info5 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillingInfo),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).Rpm,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).Rpm = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Rpm",
                JsonPropertyName = null,
            };
            // Slot 5 holds Rpm.
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);
            // RopFtPerHr is the last member. Its getter casts the instance to DrillingInfo, like
            // the others in this method.
            var info6 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillingInfo),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).RopFtPerHr,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillingInfo)obj).RopFtPerHr = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RopFtPerHr",
                JsonPropertyName = null,
            };
            // Index 6 is the last valid slot of the seven-element array.
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);
            return properties;
        }
        
        /// <summary>
        /// Caches the DrillStringRow metadata after its first lookup.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.DrillStringRow> _DrillStringRow;
        /// <summary>
        /// Resolves through Options, so a converter registered there for DrillStringRow wins over
        /// the description below.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Entities.DrillStringRow> DrillStringRow
        {
            // Fetches once and reuses the cached field after that. The cast holds because the
            // lookup is for typeof(DrillStringRow).
            get => _DrillStringRow ??= (JsonTypeInfo<global::VeldaNex.Core.Entities.DrillStringRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.DrillStringRow));
        }
        
        /// <summary>
        /// Builds the DrillStringRow metadata, either from a runtime converter or from a
        /// constructor and property list.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.DrillStringRow> Create_DrillStringRow(JsonSerializerOptions options)
        {
            // A converter in the options for DrillStringRow skips the object description and
            // DrillStringRowPropInit.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.DrillStringRow>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.DrillStringRow> jsonTypeInfo))
            {
                // The lambda in this block closes over options, so the row members are described
                // with the same settings as the type.
                var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.DrillStringRow>
                {
                    // Rows are read by creating an empty instance and then setting each member
                    // found in the JSON.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.DrillStringRow(),
                    PropertyMetadataInitializer = _ => DrillStringRowPropInit(options),
                };
                // Registers the creator and the deferred initializer. The five row members are
                // described on first use.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.DrillStringRow>(options, objectInfo);
                // Null leaves number handling for the dimensions and weight to the options.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, so wrapped converters also report this context as their
            // origin.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Describes five members, written in this order: Description, OdIn, WeightLbPerFt, IdIn,
        /// LengthFt. The inside diameter therefore comes after the weight in the output.
        /// </summary>
        private static JsonPropertyInfo[] DrillStringRowPropInit(JsonSerializerOptions options)
        {
            // The length must equal the five indexes filled below.
            var properties = new JsonPropertyInfo[5];
            // Description is a string that accepts JSON null. The setter assigns whatever string
            // or null the reader produced.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillStringRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).Description,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).Description = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null,
            };
            // Slot 0 makes Description the first member written.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // With a camel-case policy, OdIn is read and written as "odIn", because no explicit
            // JSON name is set.
            var info1 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillStringRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).OdIn,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).OdIn = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OdIn",
                JsonPropertyName = null,
            };
            // Slot 1 holds OdIn.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // WeightLbPerFt is a decimal?, so a row written without a weight carries null for it.
            var info2 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillStringRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).WeightLbPerFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).WeightLbPerFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "WeightLbPerFt",
                JsonPropertyName = null,
            };
            // Slot 2 holds WeightLbPerFt.
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            // IdIn maps to "idIn" under a camel-case policy, the same way as OdIn.
            var info3 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillStringRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).IdIn,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).IdIn = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IdIn",
                JsonPropertyName = null,
            };
            // Slot 3 holds IdIn.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            // LengthFt is the last row member. Its getter and setter cast the untyped instance to
            // DrillStringRow.
            var info4 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.DrillStringRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).LengthFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.DrillStringRow)obj).LengthFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LengthFt",
                JsonPropertyName = null,
            };
            // Index 4 is the last valid slot of the five-element array.
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
            return properties;
        }
    }
}
#pragma warning restore
