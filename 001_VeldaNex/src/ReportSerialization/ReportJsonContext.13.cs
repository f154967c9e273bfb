/*
 * Suppresses the obsolete-member warning while this part of ReportJsonContext builds
 * System.Text.Json metadata by hand; the restore at the end keeps the suppression to this file.
 * CreateWellGeneralPropertyInfos describes the 22 serializable properties of WellGeneralData as
 * one array of typed property entries. Each entry has a static getter and setter lambda, so reads
 * and writes need no reflection. The WellInventoryData property resolves its type info through
 * Options once and caches it. CreateWellInventoryTypeInfo builds the object metadata, with its
 * property list coming from WellInventoryData_PropVal, and stamps this context as the resolver
 * that produced it.
 */
#pragma warning disable CS0618

namespace ReportSerialization
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using VeldaNex.Core.Entities;
    internal partial class ReportJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the property list for WellGeneralData from the supplied options. Each call
        /// returns a new array, so changing one result does not affect later calls. The serializer
        /// writes these properties in array order: with default per-property ordering, the sequence
        /// below is the order of keys in the JSON. Of the 22 entries, 11 are strings and 11 are
        /// nullable decimals. Adding a member to WellGeneralData without adding an entry here
        /// leaves that member out of both reading and writing.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateWellGeneralPropertyInfos(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Every entry is built with CreatePropertyInfo<T>, where T must match the declared
            // type of the member its lambdas touch. A string entry pointed at a decimal? member
            // would not compile, because the getter's return type and the setter's value type are
            // tied to T.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[]
            {
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // IsProperty true with IsPublic true describes a public property rather than a
                    // field. Converter null means the converter registered in the options for
                    // string is used. IgnoreCondition default leaves skipping to the options'
                    // DefaultIgnoreCondition. JsonPropertyName null means the JSON key comes from
                    // PropertyName, passed through the options' naming policy if one is set. For
                    // example, under a camel-case policy a name "UserReportNumber" would be
                    // written as "userReportNumber".
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).UserReportNumber,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).UserReportNumber = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.UserReportNumber(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // ReportTime is declared as string, so whatever text the JSON holds is copied
                    // as is. No date or time parsing or validation happens here. A JSON number in
                    // this position fails, because the string converter accepts only JSON strings
                    // and null.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ReportTime,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ReportTime = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.ReportTime(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // The getter casts its object argument to WellGeneralData without a type
                    // check. Passing any other type throws InvalidCastException, so this metadata
                    // is only valid for instances of that exact class or its subclasses.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Activity,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Activity = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.Activity(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // HasJsonInclude false and IsExtensionData false mark a plain member. It is
                    // neither forced in by an attribute nor used as a catch-all bag for unknown
                    // JSON keys. Unknown keys in the input are therefore handled by the options'
                    // unmapped-member setting, not by this entry.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Engineer,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Engineer = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.Engineer(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // Phone numbers travel as strings, so leading zeros, plus signs and separators
                    // in the JSON text survive a round trip unchanged.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).CellPhone,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).CellPhone = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.CellPhone(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // PropertyName is taken from ReportNaming.PropertyNames rather than a literal.
                    // Renaming the C# property alone leaves the JSON key unchanged unless that
                    // helper changes too.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).OfficePhone,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).OfficePhone = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.OfficePhone(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // On reading, the setter assigns whatever the string converter produced,
                    // including null for a JSON null. The null-forgiving operator only silences
                    // the nullability check and does not reject null.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Email,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Email = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.Email(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // IsVirtual false records that the member is not virtual. The getter lambda
                    // still calls through the property, so any override in a derived class would
                    // run during serialization.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Contractor,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Contractor = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.Contractor(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // This is the last of the first run of nine string entries. The entries that
                    // follow switch to nullable decimals, where the type argument of
                    // CreatePropertyInfo changes accordingly.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ContractorReportFor,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ContractorReportFor = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.ContractorReportFor(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // Nullable<decimal> lets a JSON null or an absent key leave MdFt null rather
                    // than zero. A number such as 8750.5 is read into decimal, which stores it
                    // without binary rounding. NumberHandling default leaves number handling to
                    // the options. A quoted value like "8750.5" is accepted only if the options
                    // allow reading numbers from strings.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).MdFt,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).MdFt = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.MdFt(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // Same shape as the MdFt entry. A missing TvdFt key never calls the setter, so
                    // the value stays at whatever the WellGeneralData constructor gave it.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).TvdFt,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).TvdFt = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.TvdFt(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // No range check is applied to angle values here. Any decimal the JSON holds,
                    // such as 370 or -5, is stored as given, and limits must be enforced
                    // elsewhere.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).IncDeg,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).IncDeg = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.IncDeg(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // A JSON number outside the decimal range, such as 1e40, cannot be converted,
                    // and the reader throws a JsonException for the whole document instead of
                    // storing a partial value.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).AziDeg,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).AziDeg = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.AziDeg(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // On writing, a null WobLbf is emitted as a JSON null unless the options'
                    // ignore condition drops null values. A value of 0 is always written, because
                    // zero is not null.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).WobLbf,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).WobLbf = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.WobLbf(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // The three weight entries starting here follow the same pattern as WobLbf,
                    // each mapped independently. Setting one in JSON does not affect the others.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RotatingWeightLbf,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RotatingWeightLbf = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.RotatingWeightLbf(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // The setter casts the boxed object and assigns the nullable decimal directly.
                    // On a value of null, the member becomes null without any default
                    // substitution.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).SlackOffWeightLbf,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).SlackOffWeightLbf = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.SlackOffWeightLbf(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // The last of the weight entries. Keys are matched by the name computed from
                    // PropertyName, so the JSON must use that exact name after any naming policy
                    // is applied, unless the options make matching case-insensitive.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).PickUpWeightLbf,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).PickUpWeightLbf = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.PickUpWeightLbf(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // Rpm is a nullable decimal rather than an integer. A fractional value such as
                    // 92.5 is kept exactly instead of being rejected or truncated.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Rpm,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Rpm = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.Rpm(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // The last decimal entry before the run of two string entries. RopFtPerHr is
                    // read and written only as a JSON number or null, unless the options' number
                    // handling allows strings.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RopFtPerHr,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RopFtPerHr = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.RopFtPerHr(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // DrillingInterval is stored as free text, so a range like "8000-8500" is kept
                    // as one string. It is not split into numbers.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DrillingInterval,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DrillingInterval = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.DrillingInterval(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // Formation follows the same string handling as the other text entries: JSON
                    // null becomes null, and non-string tokens cause a read error.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Formation,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Formation = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.Formation(),
                    JsonPropertyName = null,
                }),
                global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
                {
                    // DepthDrilledFt is the final array element, so it is the last key written for
                    // WellGeneralData. No relation to MdFt is checked: the two values are stored
                    // independently even if they disagree.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DepthDrilledFt,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DepthDrilledFt = value!,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = ReportNaming.PropertyNames.DepthDrilledFt(),
                    JsonPropertyName = null,
                }),
            };
            // The array is returned to the caller, which hands it to the serializer as the
            // property set for WellGeneralData.
            return properties;
        }

        /// <summary>
        /// Exposes WellInventoryData metadata for calls such as JsonSerializer.Serialize(value,
        /// context.WellInventoryData). This avoids looking up the type by hand on each call.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellInventoryData> WellInventoryData
        {
            // The first access asks Options for the type info and stores it in the backing field,
            // and later accesses return that cached instance. The cast assumes Options resolves
            // WellInventoryData to a JsonTypeInfo of the same type.
            get => wellInventoryDataTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellInventoryData>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.WellInventoryData));
        }

        /// <summary>
        /// Produces the JsonTypeInfo for WellInventoryData under the given options. A value-style
        /// info from TryCreateValueInfo is used if one is available; otherwise object metadata is
        /// built with a parameterless constructor and a property list.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellInventoryData> CreateWellInventoryTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Only when TryCreateValueInfo reports false is object metadata assembled below. When
            // it reports true, its out value is used as is, and the steps inside this block are
            // skipped.
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.WellInventoryData>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellInventoryData> jsonTypeInfo))
            {
                // Constructor parameter metadata and the parameterized creator are both null, so
                // deserialization always goes through ObjectCreator and then the property setters.
                // Adding constructor-only members to WellInventoryData would require filling these
                // in.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.WellInventoryData>
                {
                    // Creates an empty instance before any JSON is read. This requires
                    // WellInventoryData to keep an accessible parameterless constructor. The
                    // property initializer ignores its argument and captures options, so the
                    // property list is built from the same options this type info belongs to.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.WellInventoryData(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ReportJsonContext.WellInventoryData_PropVal(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // CreateObjectInfo combines the options and the object description into the typed
                // metadata. SerializeHandler is null, so writing walks the property list instead
                // of using a dedicated fast-path writer.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.WellInventoryData>(options, objectInfo);
                // Default number handling at type level means no override for this type, so each
                // property and the options decide how numbers are read and written.
                jsonTypeInfo.NumberHandling = default;
            }

            // Set on both branches, so every info returned here, including one from
            // TryCreateValueInfo, records this context as the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            // Returns the finished metadata to the caller.
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS0618
