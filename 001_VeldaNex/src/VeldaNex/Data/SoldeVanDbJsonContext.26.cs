/*
 * Supplies System.Text.Json with ready-made metadata for reading and writing MudSampleData
 * objects, so no reflection is needed. Create_MudSampleData describes the type: how to construct
 * an instance and that there is no fast-path writer. It hands the member list to
 * Create_MudSampleData_PropInit through a callback that the library runs when it first needs the
 * properties. That list has 50 entries: three strings, one bool and 46 nullable decimals, each
 * pairing a typed getter and setter with a JSON key and an ignore rule. Entry order sets key order
 * in the output; null decimals and a false bool are left out, and strings follow the options-wide
 * rule.
 */
using VeldaNex.Core.Entities;
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Dynamic;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace VeldaNex.Data
{
    internal partial class SoldeVanDbJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the type-level metadata for MudSampleData against one options instance. The
        /// returned info holds references to those options and to the per-property callbacks below,
        /// so metadata built for one options object must not be used with another. The return type
        /// is nullable, but this body returns the library's result directly and has no null branch.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? Create_MudSampleData(global::System.Text.Json.JsonSerializerOptions options)
        {
            // A null ObjectWithParameterizedConstructorCreator and null
            // ConstructorParameterMetadataInitializer mean every object read from JSON is created
            // by the parameterless constructor and then filled key by key through setters. A null
            // SerializeHandler means writes use the generic metadata-driven path over the property
            // list. The PropertyMetadataInitializer ignores the context it is handed and uses the
            // captured options, so member metadata always matches the options that built the type
            // info. NumberHandling left at default leaves number parsing to the options and to
            // each property.
            var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.MudSampleData>
            {
                // The static lambda captures nothing and allocates no closure. Because the
                // constructor runs before any key is read, whatever values it leaves in the
                // members become the result for every key missing from the input.
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.MudSampleData(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => Create_MudSampleData_PropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = default,
                SerializeHandler = null,
            };

            // CreateObjectInfo combines the options and the description above into a JsonTypeInfo
            // for MudSampleData. Property metadata is not built at this point; it is built later
            // through the initializer callback, so an error in the property list surfaces only
            // when the members are first resolved.
            return global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
        }

        /// <summary>
        /// Returns a new array on each call, with every entry built against the same options passed
        /// in. The library writes properties in array order unless ordering attributes say
        /// otherwise. Moving an entry therefore changes the key order in the output, but it does
        /// not change which JSON key maps to which member.
        /// </summary>
        private static JsonPropertyInfo[] Create_MudSampleData_PropInit(JsonSerializerOptions options)
        {
            // Holds 50 entries. Each JSON key must be unique among them; if two entries produce
            // the same name after any naming policy is applied, the library rejects the metadata
            // with an InvalidOperationException instead of choosing one.
            return new JsonPropertyInfo[]
            {
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // First entry, so "sampleFrom" is the first key written. IgnoreCondition is
                    // null, which falls back to the options' DefaultIgnoreCondition. Under default
                    // options a null value is therefore written as "sampleFrom":null rather than
                    // omitted. Reading a number or bool token into this string fails with a
                    // JsonException.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SampleFrom,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SampleFrom = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "sampleFrom",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // Typed as string, so the value is kept as the exact text received, with no
                    // date or time parsing or validation. Any JSON string is accepted unchanged,
                    // while a JSON number here fails. Like the entry above, a null is written out
                    // under default options.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TimeSampleTaken,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TimeSampleTaken = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "timeSampleTaken",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // First of the nullable decimals. WhenWritingNull drops the key from the
                    // output when the value is null. This rule affects writing only: on reading,
                    // an explicit null still calls the setter with null, and an absent key leaves
                    // whatever the constructor set. For example, 120.5 is written as
                    // "flowlineTempF":120.5.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "flowlineTempF",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Converter is null, so the converter the options resolve for decimal? is
                    // used. A custom decimal converter registered in the options would therefore
                    // apply here too. Because NumberHandling is null, a quoted value such as
                    // "12000" is rejected unless the options allow reading numbers from strings.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).DepthFt,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).DepthFt = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "depthFt",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Decimal keeps base-10 digits and scale, so a JSON value of 9.60 reads as
                    // 9.60 and is written back as 9.60, trailing zero included. A double would not
                    // preserve that scale.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "mudWeightPpg",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // A JSON number outside decimal's range fails deserialization with a
                    // JsonException instead of saturating or rounding to infinity. For example,
                    // 1e30 exceeds the roughly 7.9e28 maximum and is rejected.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "funnelViscositySecQt",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // IsProperty, IsPublic and IsVirtual only describe the member to the library.
                    // The actual access goes through the static getter and setter lambdas.
                    // AttributeProviderFactory is null, so no attributes are looked up on the
                    // member at run time.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "tempForPvF",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The getter and setter cast obj to MudSampleData without a type check. This
                    // holds because the library passes only instances that belong to this type
                    // info. Renaming the entity property breaks compilation of these lambdas,
                    // which flags that the key string in this entry must be reviewed at the same
                    // time.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "plasticViscosityCp",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Matching of incoming keys is case-sensitive by default.
                    // "YieldPointLbPer100ft2" in a payload would therefore not bind to this member
                    // unless the options set PropertyNameCaseInsensitive, and the unmatched key
                    // would be skipped.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2 = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "yieldPointLbPer100ft2",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // JsonPropertyName is null, so the written key is derived from PropertyName.
                    // When the options define a PropertyNamingPolicy, that policy is applied to
                    // this string; without one, "gel10Sec" is used exactly as written.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "gel10Sec",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // All gel entries share the decimal? type, so swapping a getter or setter
                    // between blocks would still compile but would silently cross values between
                    // keys. Each lambda must name the same member as its own key.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "gel10Min",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Worked example under default options: suppose the strings are null, the bool
                    // is false and only this member holds 12. The output is then
                    // {"sampleFrom":null,"timeSampleTaken":null,"gel30Min":12,"contaminationNotes":null}.
                    // The null decimals and the false bool are omitted.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "gel30Min",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // No range check is applied here. A negative or zero reading is stored and
                    // written as given, so -1 stays -1 in both directions.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "apiFiltrateMl",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // HasJsonInclude is false and the member is public, so the library uses the
                    // getter and setter directly with no include-attribute handling. The null
                    // IgnoreCondition override is replaced here by WhenWritingNull.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "apiCake32nd",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // On reading, an explicit "tempHthpF":null overwrites any value with null.
                    // Clearing the member from JSON therefore works, but only an absent key leaves
                    // the constructor value untouched.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "tempHthpF",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // A string, bool, object or array token for this key fails the read with a
                    // JsonException. The exception path points at this key, which helps find bad
                    // input among the many numeric fields.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "hthpFiltrateMl",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // IsExtensionData is false on every entry. Keys in the input that match no
                    // entry are not collected anywhere and, under the default unmapped-member
                    // handling, are skipped silently.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "hthpCake32nd",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The percentage entries are independent, and nothing here checks how they
                    // relate to one another. Values such as 60, 50 and 10 for solids, oil and
                    // water are stored exactly as given.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "solidsPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // During reading, setters run in the order the keys appear in the incoming
                    // JSON, not in the order of this array. A setter must therefore not rely on
                    // another member having been set first.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OilPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OilPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "oilPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The setter is a plain assignment to the entity's property, so any logic that
                    // property runs executes once for each occurrence of the key during reading.
                    // It does not run when the key is absent.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "waterPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Zero is not null, so WhenWritingNull keeps "sandPercent":0 in the output.
                    // Only a null is dropped here, unlike the bool entry further down, where the
                    // default false value is also dropped.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SandPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SandPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "sandPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // NumberHandling null means this key follows the options' number handling.
                    // Setting a value here would override the options for this key alone, for
                    // example to accept or write quoted numbers.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "mbtLbPerBbl",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The key "ph" is two lowercase letters and is matched case-sensitively by
                    // default, so a payload spelled "pH" is skipped. Any naming policy in the
                    // options is applied to "ph" like every other key.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Ph,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Ph = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ph",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The generic argument of JsonPropertyInfoValues must match the member type
                    // exactly. The Getter and Setter are typed on decimal?, so a mismatch between
                    // this block and the entity property fails to compile instead of failing at
                    // run time.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudAlkalinityPm,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudAlkalinityPm = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "mudAlkalinityPm",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Decimal values are written with invariant formatting, so 0.05 is written as
                    // 0.05 regardless of the current culture's decimal separator. Reading likewise
                    // expects the JSON dot form.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FiltrateAlkalinityPf,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FiltrateAlkalinityPf = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "filtrateAlkalinityPf",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // An integer JSON token reads into decimal with scale zero. For example, 40000
                    // is stored as 40000 and written back as 40000 with no fractional digits
                    // added.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).CalciumMgPerL,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).CalciumMgPerL = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "calciumMgPerL",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Only standard JSON number syntax is read. Tokens such as +5 or 05 are
                    // invalid JSON, and the reader rejects them before this property's setter is
                    // reached.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ChloridesMgPerL,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ChloridesMgPerL = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "chloridesMgPerL",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The value is stored as received, with no unit conversion or normalization.
                    // Whatever scale the payload uses for this percentage is the scale stored and
                    // written back.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SalinityPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SalinityPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "salinityPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Decimal cannot represent NaN or Infinity. Named floating-point literals such
                    // as "NaN" are rejected for this key even when the options allow them for
                    // float and double members.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ElectricalStabilityV,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ElectricalStabilityV = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "electricalStabilityV",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Each CreatePropertyInfo call receives the same options instance as the type
                    // info. The property metadata is therefore tied to that options object,
                    // together with its converters and naming policy.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).BrineDensityPpg,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).BrineDensityPpg = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "brineDensityPpg",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // When the key is missing from the input, the getter later returns whatever
                    // the parameterless constructor left in this member, because no setter call
                    // happens for absent keys.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HgsPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HgsPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "hgsPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Round trip: a null value is omitted on write, and on read the missing key
                    // leaves the constructor value. A null survives the round trip only when the
                    // constructor leaves this member null.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).LgsPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).LgsPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "lgsPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
                {
                    // The only bool entry. WhenWritingDefault omits the key when the value is
                    // false and writes "solidsFromRetort":true otherwise. A false value survives a
                    // round trip only if the constructor also leaves it false. Because the type is
                    // non-nullable, a JSON null here fails the read.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsFromRetort,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsFromRetort = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingDefault,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "solidsFromRetort",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Returns to decimal? with WhenWritingNull. In the output this key comes right
                    // after the bool when that bool is written, or in its place when the bool is
                    // false and omitted.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrOilPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrOilPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "owrOilPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Paired in naming with the entry above, but nothing links them. Each is read,
                    // stored and written on its own, and one may be null while the other holds a
                    // value.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrWaterPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrWaterPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "owrWaterPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The getter reads only the stored member and computes nothing from the other
                    // readings. If the entity derives this value, that happens outside this
                    // metadata, and the JSON carries whatever the member holds at write time.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApparentViscosityCp,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApparentViscosityCp = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "apparentViscosityCp",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Like the other decimals, a null here is omitted on write and an explicit
                    // null on read clears the member. Numbers with an exponent or many fractional
                    // digits are parsed by the options' decimal converter.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EcdPpg,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EcdPpg = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ecdPpg",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The "Percent" suffix puts no range limit on the value, so values above 100
                    // or below 0 are stored unchanged.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EmulsionStabilityPercent,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EmulsionStabilityPercent = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "emulsionStabilityPercent",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The setter is invoked once for each occurrence of "hardnessMgPerL" in the
                    // input. A payload that repeats the key calls it more than once, and the last
                    // assignment remains under default reading.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HardnessMgPerL,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HardnessMgPerL = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "hardnessMgPerL",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Adding a new member means adding a block like this one, with a matching
                    // generic type, getter, setter and key. Otherwise the member is neither
                    // written nor read.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PotassiumMgPerL,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PotassiumMgPerL = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "potassiumMgPerL",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The key "thixIndex" is written as the literal string unless a naming policy
                    // in the options transforms it. Consumers reading the output must use the same
                    // spelling and casing.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ThixIndex,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ThixIndex = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "thixIndex",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // The key starts with a lowercase "n" that is distinct from the rest of the
                    // name. Case-sensitive matching means "NPowerLaw" in a payload does not bind
                    // by default.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).NPowerLaw,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).NPowerLaw = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "nPowerLaw",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Same shape as the entry above with a lowercase "k". The two keys differ in
                    // one letter only, so each getter and setter must stay paired with its own
                    // key.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).KPowerLaw,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).KPowerLaw = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "kPowerLaw",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ContaminationNotes,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ContaminationNotes = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "contaminationNotes",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Starts a run of six decimal entries whose keys differ only in their numeric
                    // suffix. Output places them in this descending order, from "fann600" down to
                    // "fann3".
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann600,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann600 = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "fann600",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // A mistyped suffix in the key string would still compile but would map the
                    // JSON value to the wrong member or leave it unmatched, so key and accessor
                    // must agree.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann300,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann300 = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "fann300",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Like its neighbours, this entry omits nulls on write, so a sample with only
                    // some of these six readings filled writes only those keys.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann200,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann200 = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "fann200",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Values are stored without checks against the neighbouring readings. Any
                    // ordering relation among the six numbers is not enforced here.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann100,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann100 = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "fann100",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // An explicit JSON null clears this member on read, while an absent key keeps
                    // the constructor value. This distinction matters when a payload updates only
                    // some readings.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann6,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann6 = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "fann6",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
                {
                    // Last entry, so "fann3" is the last key written when non-null. A new entry
                    // appended after it would be written after this key.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann3,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann3 = value,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "fann3",
                    JsonPropertyName = null,
                    AttributeProviderFactory = null,
                }),
            };
        }
    }
}
