/*
 * Supplies System.Text.Json metadata for the report, well and mud types named in the attributes
 * below, so they can be serialized without reflecting over their members. The options attribute
 * selects metadata mode and camelCase naming, so a CLR property such as ReportTime is read and
 * written as reportTime. Type info is produced lazily: the ConcentrationProductRow property asks
 * Options for the type and caches the result. Create_ConcentrationProductRow builds object
 * metadata whose property list is filled only when it is first needed, in the same way
 * CalvorixReportMetaPropInit fills the list for CalvorixReportMeta.
 */
namespace VeldaNex.Data;

using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;

[JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Metadata, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(WellInventoryData))]
[JsonSerializable(typeof(WellPlanData))]
[JsonSerializable(typeof(VolumeReportData))]
[JsonSerializable(typeof(InventoryReportData))]
[JsonSerializable(typeof(PumpReportData))]
[JsonSerializable(typeof(ConcentrationReportData))]
[JsonSerializable(typeof(CalvorixReportMeta))]
[JsonSerializable(typeof(WellReportData))]
[JsonSerializable(typeof(FenmeRixReportData))]
[JsonSerializable(typeof(MudProperties))]
internal partial class SoldeVanDbJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Builds the property list for CalvorixReportMeta. Each entry's Getter and Setter cast the object
    /// to CalvorixReportMeta, so passing any other type throws InvalidCastException. Converter,
    /// IgnoreCondition and NumberHandling are left null on every entry, so each property uses the
    /// settings and converters of the options passed in.
    /// </summary>
    private static JsonPropertyInfo[] CalvorixReportMetaPropInit(JsonSerializerOptions options)
    {
        // Fourteen slots, one per property below, with indices 0 to 13 all assigned. A property
        // added to CalvorixReportMeta needs both a larger array and a new entry, or it is neither
        // written nor read. The entries are handed back in this index order.
        var calvorixReportMeta = new JsonPropertyInfo[14];

        // ExcelImport is a nested object, not a string. Converter is null, so its JsonTypeInfo is
        // looked up through the options' resolver when this property is used, and a null value is
        // written as JSON null.
        JsonPropertyInfoValues<ExcelImportProvenance> p0 = new JsonPropertyInfoValues<ExcelImportProvenance>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).ExcelImport,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).ExcelImport = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ExcelImport",
            JsonPropertyName = null
        };
        // CreatePropertyInfo applies the options' naming policy because JsonPropertyName is null.
        // With camelCase, "ExcelImport" becomes "excelImport" in the JSON.
        calvorixReportMeta[0] = JsonMetadataServices.CreatePropertyInfo(options, p0);

        // Rig and the string entries after it all share one pattern, differing only in the
        // accessed member and PropertyName. A null string is written as null and read back as
        // null.
        JsonPropertyInfoValues<string> p1 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).Rig,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).Rig = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Rig",
            JsonPropertyName = null
        };
        // Each CreatePropertyInfo call binds its entry to the same options instance, so every
        // property here follows that instance's settings.
        calvorixReportMeta[1] = JsonMetadataServices.CreatePropertyInfo(options, p1);

        JsonPropertyInfoValues<string> p2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).Activity,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).Activity = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Activity",
            JsonPropertyName = null
        };
        // PropertyName is the CLR member name that camelCase turns into the JSON key, so
        // "Activity" becomes "activity".
        calvorixReportMeta[2] = JsonMetadataServices.CreatePropertyInfo(options, p2);

        // ReportTime is typed as string here, not as a time type, so its text passes through
        // unchanged in both directions.
        JsonPropertyInfoValues<string> p3 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).ReportTime,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).ReportTime = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ReportTime",
            JsonPropertyName = null
        };
        calvorixReportMeta[3] = JsonMetadataServices.CreatePropertyInfo(options, p3);

        // SpudDate is a nullable DateOnly. A value is written by the built-in DateOnly converter
        // as an ISO 8601 date string, and a missing value is written as null. On read, null leaves
        // SpudDate empty rather than failing.
        JsonPropertyInfoValues<System.DateOnly?> p4 = new JsonPropertyInfoValues<System.DateOnly?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).SpudDate,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).SpudDate = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "SpudDate",
            JsonPropertyName = null
        };
        // NumberHandling is null on this entry, so a date cannot be read from a JSON number even
        // if the options allow numbers as strings.
        calvorixReportMeta[4] = JsonMetadataServices.CreatePropertyInfo(options, p4);

        JsonPropertyInfoValues<string> p5 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).Contractor,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).Contractor = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Contractor",
            JsonPropertyName = null
        };
        // Contractor and ContractorReportFor are separate keys, "contractor" and
        // "contractorReportFor", so renaming either CLR property changes the JSON it matches.
        calvorixReportMeta[5] = JsonMetadataServices.CreatePropertyInfo(options, p5);

        JsonPropertyInfoValues<string> p6 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).ContractorReportFor,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).ContractorReportFor = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ContractorReportFor",
            JsonPropertyName = null
        };
        // Because no JsonInclude or ignore condition is set, this property is serialized only as a
        // public property with both getter and setter, matching IsPublic = true above.
        calvorixReportMeta[6] = JsonMetadataServices.CreatePropertyInfo(options, p6);

        JsonPropertyInfoValues<string> p7 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).FieldBlock,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).FieldBlock = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "FieldBlock",
            JsonPropertyName = null
        };
        // FieldBlock maps to "fieldBlock". JSON written under another key is ignored on read
        // unless the options are case-insensitive.
        calvorixReportMeta[7] = JsonMetadataServices.CreatePropertyInfo(options, p7);

        // SectionTownship shows the camelCase rule on a multi-word name: only the leading capital
        // is lowered, giving "sectionTownship".
        JsonPropertyInfoValues<string> p8 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).SectionTownship,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).SectionTownship = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "SectionTownship",
            JsonPropertyName = null
        };
        // Assigning out of order or skipping an index would leave a null slot in the array.
        calvorixReportMeta[8] = JsonMetadataServices.CreatePropertyInfo(options, p8);

        JsonPropertyInfoValues<string> p9 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).CountyArea,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).CountyArea = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CountyArea",
            JsonPropertyName = null
        };
        // CountyArea maps to "countyArea" and follows the same null handling as the other strings.
        calvorixReportMeta[9] = JsonMetadataServices.CreatePropertyInfo(options, p9);

        JsonPropertyInfoValues<string> p10 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).StateProvince,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).StateProvince = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "StateProvince",
            JsonPropertyName = null
        };
        // StateProvince maps to "stateProvince".
        calvorixReportMeta[10] = JsonMetadataServices.CreatePropertyInfo(options, p10);

        JsonPropertyInfoValues<string> p11 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).Country,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).Country = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Country",
            JsonPropertyName = null
        };
        // Country maps to "country".
        calvorixReportMeta[11] = JsonMetadataServices.CreatePropertyInfo(options, p11);

        JsonPropertyInfoValues<string> p12 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).EngineerName,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).EngineerName = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "EngineerName",
            JsonPropertyName = null
        };
        // EngineerName and EngineerEmail complete the list at indices 12 and 13, the last two
        // slots of the fourteen.
        calvorixReportMeta[12] = JsonMetadataServices.CreatePropertyInfo(options, p12);

        JsonPropertyInfoValues<string> p13 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CalvorixReportMeta),
            Converter = null,
            Getter = static obj => ((Core.Entities.CalvorixReportMeta)obj).EngineerEmail,
            Setter = static (obj, value) => ((Core.Entities.CalvorixReportMeta)obj).EngineerEmail = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "EngineerEmail",
            JsonPropertyName = null
        };
        calvorixReportMeta[13] = JsonMetadataServices.CreatePropertyInfo(options, p13);

        // The caller receives the filled array. Nothing here caches it, so every call builds fresh
        // JsonPropertyInfo objects.
        return calvorixReportMeta;
    }

    /// <summary>
    /// The ??= stores the first resolved type info and returns it on later calls without asking
    /// Options again. GetTypeInfo returns the non-generic JsonTypeInfo, so the cast to the generic
    /// form is needed; it succeeds because the lookup is keyed by this same type.
    /// </summary>
    public JsonTypeInfo<VeldaNex.Core.Entities.ConcentrationProductRow> ConcentrationProductRow =>
        _ConcentrationProductRow ??= (JsonTypeInfo<ConcentrationProductRow>)Options.GetTypeInfo(typeof(ConcentrationProductRow));

    private JsonTypeInfo<ConcentrationProductRow> Create_ConcentrationProductRow(JsonSerializerOptions options)
    {
        // If the options hold a converter for ConcentrationProductRow added at run time, the
        // method uses the type info built around that converter and skips the object metadata
        // below.
        if (!TryGetTypeInfoForRuntimeCustomConverter<ConcentrationProductRow>(options, out JsonTypeInfo<ConcentrationProductRow> jsonTypeInfo))
        {
            // ObjectCreator uses the parameterless constructor, so reading JSON creates an empty
            // row first and then sets each property found. PropertyMetadataInitializer ignores its
            // argument and captures options, so it builds properties against the same options as
            // the row. SerializeHandler is null, so writing goes through the property metadata
            // rather than a dedicated writer.
            JsonObjectInfoValues<ConcentrationProductRow> objectInfo = new JsonObjectInfoValues<ConcentrationProductRow>
            {
                    ObjectCreator = () => new ConcentrationProductRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ConcentrationProductRowPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
            };

            // The initializer lambda is stored here and not yet run, which defers
            // ConcentrationProductRowPropInit until property metadata is first required.
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ConcentrationProductRow>(options, objectInfo);
            // Null means no type-level number handling, so the global NumberHandling of options
            // applies to the row's numeric properties.
            jsonTypeInfo.NumberHandling = null;
        }

        // This runs on both paths, so even type info built for a runtime converter records this
        // context as the resolver that produced it.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
