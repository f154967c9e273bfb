#pragma warning disable CS8669
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;

namespace ReportSerialization
{
internal partial class ReportJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Builds the property contracts for SpacerRow in declaration order: Name, VolumeBbl,
    /// DensityPpg, Composition, Location. Each entry pairs a static getter and setter that cast the
    /// boxed object back to SpacerRow, so reading and writing involve no reflection.
    /// </summary>
    private static JsonPropertyInfo[] CreateSpacerRowProperties(JsonSerializerOptions options)
    {
        // The array length must equal the number of properties filled in below. If a property is
        // added without growing the array, the write to the new index throws; if the array is
        // larger than the entries filled, null slots are left.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[5];
        // JsonPropertyName stays null, so the JSON key comes from the CLR name "Name", passed
        // through any naming policy set on the options. IgnoreCondition stays null, so the
        // options' default ignore behaviour applies.
        var info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Name,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Name = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Name",
            JsonPropertyName = null,
        };
        // CreatePropertyInfo binds the value description to these options, so one options instance
        // always gets its own property metadata.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        var info1 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            // DensityPpg is typed decimal?, so a JSON null or an absent value round-trips as null
            // rather than 0.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).VolumeBbl,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).VolumeBbl = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "VolumeBbl",
            JsonPropertyName = null,
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
        var info2 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).DensityPpg,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).DensityPpg = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "DensityPpg",
            JsonPropertyName = null,
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
        // The `value!` only silences the nullable warning; a JSON null is still assigned to
        // Composition as null.
        var info3 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Composition,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Composition = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Composition",
            JsonPropertyName = null,
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
        var info4 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Location,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Location = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Location",
            JsonPropertyName = null,
        };
        // Location fills the last slot, index 4, matching the array length of 5.
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
        return properties;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation> SurveyStation
    {
        // The first read finds the field null, asks the options for the SurveyStation contract and
        // stores it; later reads return the stored instance. The cast throws InvalidCastException
        // if the resolver returns a contract for a different type. Without locking, two threads on
        // a first read may both perform the lookup.
        get => surveyStationInfo ??= (JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.SurveyStation));
    }

    /// <summary>
    /// Produces the SurveyStation contract for the given options, either from TryCreateValueInfo or
    /// as a newly built object contract, and marks this context as its source.
    /// </summary>
    private JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation> CreateSurveyStationTypeInfo(JsonSerializerOptions options)
    {
        // When TryCreateValueInfo succeeds, its `info` is used as is and the object-building
        // branch is skipped entirely.
        if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.SurveyStation>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation>? info))
        {
            // The contract is built with a parameterless creator and property setters only. Both
            // constructor-parameter callbacks are null, so deserialization never binds JSON values
            // to constructor arguments.
            var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.SurveyStation>
            {
                // A static lambda constructs the instance directly; deserialization then assigns
                // each property through its setter.
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.SurveyStation(),
            ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = context => ReportJsonContext.CreateSurveyStationProperties(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            // Property metadata is not built here. The PropertyMetadataInitializer lambda captures
            // `options` and runs later, when the contract first needs its properties, and it
            // ignores its context argument.
            info = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.SurveyStation>(options, objectInfo);
            // default(JsonNumberHandling) is Strict, so these decimal properties are written as
            // JSON numbers. When reading, a quoted number such as "12.5" is rejected.
            info.NumberHandling = default;
        }

        // This runs on both paths, so the options can tell which resolver produced the contract
        // whether or not TryCreateValueInfo supplied it.
        info.OriginatingResolver = this;
        return info;
    }


    /// <summary>
    /// Builds the four SurveyStation property contracts in the order MdFt, IncDeg, AziDeg, TvdFt.
    /// All are decimal?, so any of them may be null in JSON without failing deserialization.
    /// </summary>
    private static JsonPropertyInfo[] CreateSurveyStationProperties(JsonSerializerOptions options)
    {
        // The length 4 must stay in step with the four assignments up to index 3.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[4];
        var info0 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            // SerializeHandler is null in the object contract, so writing goes through these
            // getters one property at a time, in array order.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).MdFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).MdFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "MdFt",
            JsonPropertyName = null,
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        var info1 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).IncDeg,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).IncDeg = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "IncDeg",
            JsonPropertyName = null,
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
        var info2 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).AziDeg,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).AziDeg = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AziDeg",
            JsonPropertyName = null,
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
        var info3 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).TvdFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).TvdFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "TvdFt",
            JsonPropertyName = null,
        };
        // TvdFt takes the last index, 3; a fifth entry would need the array length raised first.
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
        return properties;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow> TimeDistributionRow
    {
        // This is the same lazy caching as for SurveyStation. A null field triggers one options
        // lookup; the result is cast to the typed contract and kept for reuse.
        get => timeDistributionRowInfo ??= (JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.TimeDistributionRow));
    }

    /// <summary>
    /// Follows the same two-path scheme as the SurveyStation contract: use the TryCreateValueInfo
    /// result if one exists, otherwise build an object contract with a parameterless creator and
    /// deferred property metadata.
    /// </summary>
    private JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow> CreateTimeDistributionRowTypeInfo(JsonSerializerOptions options)
    {
        if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.TimeDistributionRow>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow>? info))
        {
            var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.TimeDistributionRow>
            {
                // A TimeDistributionRow is created empty before its two properties are assigned
                // from JSON.
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.TimeDistributionRow(),
            ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = context => ReportJsonContext.CreateTimeDistributionRowProperties(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            info = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.TimeDistributionRow>(options, objectInfo);
            info.NumberHandling = default;
        }

        info.OriginatingResolver = this;
        return info;
    }


    /// <summary>
    /// Builds the TimeDistributionRow properties: Operation as a string and Hours as decimal?. A
    /// row such as {"Operation":"Drilling","Hours":null} reads back with Hours left null.
    /// </summary>
    private static JsonPropertyInfo[] CreateTimeDistributionRowProperties(JsonSerializerOptions options)
    {
        // The length 2 must match the two entries, Operation at index 0 and Hours at index 1.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[2];
        var info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.TimeDistributionRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Operation,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Operation = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Operation",
            JsonPropertyName = null,
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        var info1 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            // Hours is nullable, so a missing or null "Hours" key does not fail deserialization.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.TimeDistributionRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Hours,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Hours = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Hours",
            JsonPropertyName = null,
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
        return properties;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings> VolumeCalcSettings
    {
        // The typed contract is looked up on first read and cached in volumeCalcSettingsInfo for
        // later reads.
        get => volumeCalcSettingsInfo ??= (JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings));
    }

    private JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings> CreateVolumeCalcSettingsTypeInfo(JsonSerializerOptions options)
    {
        // The fallback builds a VolumeCalcSettings object contract whose property list comes from
        // CreateVolumeCalcSettingsProperties once it is needed.
        if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>? info))
        {
            var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.VolumeCalcSettings>
            {
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.VolumeCalcSettings(),
            ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = context => ReportJsonContext.CreateVolumeCalcSettingsProperties(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            info = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>(options, objectInfo);
            info.NumberHandling = default;
        }

        info.OriginatingResolver = this;
        return info;
    }


    /// <summary>
    /// Builds four VolumeCalcSettings properties. BypassPercent, CuttingsEfficiencyPercent and
    /// MudLossPercent are non-nullable decimal; only FootageDrilledFt is decimal?.
    /// </summary>
    private static JsonPropertyInfo[] CreateVolumeCalcSettingsProperties(JsonSerializerOptions options)
    {
        // Four entries are filled at indices 0 to 3; the length must change together with the
        // property list.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[4];
        var info0 = new JsonPropertyInfoValues<global::System.Decimal>
        {
            // BypassPercent is a non-nullable decimal. A JSON null for it makes deserialization
            // throw a JsonException, and an absent key leaves whatever value the parameterless
            // constructor set.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).BypassPercent,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).BypassPercent = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "BypassPercent",
            JsonPropertyName = null,
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        var info1 = new JsonPropertyInfoValues<global::System.Decimal>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).CuttingsEfficiencyPercent,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).CuttingsEfficiencyPercent = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CuttingsEfficiencyPercent",
            JsonPropertyName = null,
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
        var info2 = new JsonPropertyInfoValues<global::System.Decimal>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).MudLossPercent,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).MudLossPercent = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "MudLossPercent",
            JsonPropertyName = null,
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
        // FootageDrilledFt is the only nullable member here, so it alone may be null in the JSON.
        var info3 = new JsonPropertyInfoValues<global::System.Decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).FootageDrilledFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).FootageDrilledFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "FootageDrilledFt",
            JsonPropertyName = null,
        };
        // The final entry fills index 3; the method then returns the array with every slot set.
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
        return properties;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals> VolumeFooterTotals
    {
        // The first read looks up and caches the VolumeFooterTotals contract; later reads return
        // the cached instance.
        get => volumeFooterTotalsInfo ??= (JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals));
    }

    /// <summary>
    /// Takes the same path as the other Create…TypeInfo methods, with the property list supplied by
    /// CreateVolumeFooterTotalsProperties when the contract first needs it.
    /// </summary>
    private JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals> CreateVolumeFooterTotalsTypeInfo(JsonSerializerOptions options)
    {
        if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals>? info))
        {
            var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.VolumeFooterTotals>
            {
                // Instances are made with the parameterless constructor before any JSON values are
                // applied.
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.VolumeFooterTotals(),
            ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = context => ReportJsonContext.CreateVolumeFooterTotalsProperties(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            // The options passed here are the same ones captured by the initializer lambda, so the
            // contract and its properties share one configuration.
            info = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals>(options, objectInfo);
            info.NumberHandling = default;
        }

        // The originating resolver is stamped on both paths, as in the other contracts.
        info.OriginatingResolver = this;
        return info;
    }
}
}
