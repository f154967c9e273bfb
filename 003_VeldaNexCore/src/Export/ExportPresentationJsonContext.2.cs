/*
 * Supplies System.Text.Json contract metadata for the BitRecord, CasedHoleRow and
 * CalvorixReportMeta entity types within a partial serializer context. Each Create_ method first
 * checks the options for a converter registered at run time and otherwise builds object metadata
 * that creates an empty instance and fills it through property setters. Property metadata is built
 * lazily: the initializer lambda captures the options and calls the matching PropInit method,
 * whose array order fixes the order properties are written in. The public CasedHoleRow and
 * CalvorixReportMeta properties fetch their type info once through Options.GetTypeInfo and keep it
 * in a backing field.
 */
namespace VeldaNex.Core.Export;

internal partial class ExportPresentationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    /// <summary>
    /// Returns the BitRecord contract for the given options, either taken from a run-time converter
    /// or assembled as object metadata whose six properties come from BitRecordPropInit; either way
    /// the result is stamped with this context as its originating resolver.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.BitRecord> Create_BitRecord(global::System.Text.Json.JsonSerializerOptions options)
    {
        // When the options hold a converter for BitRecord, this returns that converter's type info
        // and the object metadata block is skipped entirely, so BitRecordPropInit is never called
        // for these options.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.BitRecord>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.BitRecord> jsonTypeInfo))
        {
            // No parameterized constructor is given, so deserialization calls the parameterless
            // constructor and then assigns each property read from the JSON through its setter.
            // SerializeHandler is null, so writing goes through the property metadata rather than
            // a dedicated write method. The property initializer ignores its argument and uses the
            // captured options, so the property infos share the same options as the type info.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.BitRecord> objectInfo = new()
            {
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.BitRecord(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => BitRecordPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            // CreateObjectInfo only records the initializer here; the property array is produced
            // later, when the library first needs the property list.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.BitRecord>(options, objectInfo);
            // Null leaves number handling to the options, so with AllowReadingFromString set
            // there, a JSON string such as "8.5" could be read into SizeIn as 8.5m.
            jsonTypeInfo.NumberHandling = null;
        }

        // This runs after both branches, so a type info from a run-time converter is also tied to
        // this context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Builds the six BitRecord properties in the fixed order Type, SizeIn, Manufacturer,
    /// BitNumber, DepthOutFt, DepthInFt. That index order is the order in which they appear in
    /// written JSON.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BitRecordPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        // The length must equal the number of entries filled below; adding a property means
        // raising it and assigning the next index, or a null slot would be left in the array.
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[6];

        // JsonPropertyName is null, so the JSON name comes from PropertyName after the options'
        // naming policy; under a camel-case policy "Type" is written as "type". The setter's
        // null-forgiving operator only silences nullable warnings for the non-nullable Type
        // property and adds no run-time check.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.BitRecord),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.BitRecord)obj).Type,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.BitRecord)obj).Type = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Type",
            JsonPropertyName = null
        };

        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info0);

        // SizeIn is a nullable decimal, so a JSON null or a missing value leaves it null rather
        // than 0.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.BitRecord),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.BitRecord)obj).SizeIn,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.BitRecord)obj).SizeIn = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "SizeIn",
            JsonPropertyName = null
        };

        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info1);

        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.BitRecord),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.BitRecord)obj).Manufacturer,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.BitRecord)obj).Manufacturer = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Manufacturer",
            JsonPropertyName = null
        };

        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info2);

        // BitNumber is handled as a string, so a JSON number in this position is not converted
        // into text by this metadata.
        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.BitRecord),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.BitRecord)obj).BitNumber,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.BitRecord)obj).BitNumber = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "BitNumber",
            JsonPropertyName = null
        };

        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info3);

        // DepthOutFt takes index 4 and DepthInFt index 5, so a record is written with the out
        // depth before the in depth.
        var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.BitRecord),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.BitRecord)obj).DepthOutFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.BitRecord)obj).DepthOutFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "DepthOutFt",
            JsonPropertyName = null
        };

        properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info4);

        // IgnoreCondition is null here as on every property, so whether a null DepthInFt is
        // written as null or left out depends on the options' DefaultIgnoreCondition.
        var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.BitRecord),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.BitRecord)obj).DepthInFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.BitRecord)obj).DepthInFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "DepthInFt",
            JsonPropertyName = null
        };

        properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info5);

        // The library owns the returned array from here on; it is built anew each time this method
        // is called.
        return properties;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CasedHoleRow> CasedHoleRow
    {
        // The first read asks the options for the CasedHoleRow type info and stores it in
        // _CasedHoleRow; later reads return the stored instance without resolving again. The cast
        // assumes the options resolve CasedHoleRow to its generic type info.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        get => _CasedHoleRow ?? (_CasedHoleRow = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CasedHoleRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.CasedHoleRow)));
    }

    /// <summary>
    /// Returns the CasedHoleRow contract, taken from a run-time converter when the options have one
    /// and otherwise assembled as object metadata whose seven properties come from
    /// CasedHoleRowPropInit.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CasedHoleRow> Create_CasedHoleRow(global::System.Text.Json.JsonSerializerOptions options)
    {
        // A run-time converter for CasedHoleRow replaces the property-based metadata below, so
        // CasedHoleRowPropInit is not reached for these options.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.CasedHoleRow>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CasedHoleRow> jsonTypeInfo))
        {
            // Instances are made with the parameterless constructor and populated by setters; with
            // no parameterized constructor or write handler given, both reading and writing rely
            // on the property list.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.CasedHoleRow> objectInfo = new()
            {
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.CasedHoleRow(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => CasedHoleRowPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.CasedHoleRow>(options, objectInfo);
            // Null number handling defers to the options, so decimal fields such as OdIn follow
            // whatever reading and writing rules the options set.
            jsonTypeInfo.NumberHandling = null;
        }

        // Set outside the branch so that converter-based and property-based CasedHoleRow metadata
        // are both tied to this context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Builds the seven CasedHoleRow properties, where Description is the only string and the rest
    /// are nullable decimals, in the order Description, OdIn, WeightLbPerFt, IdIn, TopFt, ShoeFt,
    /// LengthFt.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CasedHoleRowPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        // Seven slots for seven entries; the count and the indices 0 to 6 below have to change
        // together.
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[7];

        // Unlike the string setters on BitRecord, this setter assigns the value without a
        // null-forgiving operator, so Description is declared to accept null.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.CasedHoleRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).Description,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).Description = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Description",
            JsonPropertyName = null
        };

        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info0);

        // A row with OdIn 9.625 and no other values is written with "OdIn":9.625 and nulls for the
        // other decimals, unless the options tell the serializer to skip null values.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.CasedHoleRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).OdIn,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).OdIn = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "OdIn",
            JsonPropertyName = null
        };

        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info1);

        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.CasedHoleRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).WeightLbPerFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).WeightLbPerFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "WeightLbPerFt",
            JsonPropertyName = null
        };

        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info2);

        // IdIn sits at index 3, after WeightLbPerFt rather than next to OdIn, so written rows
        // place the weight between the two diameters.
        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.CasedHoleRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).IdIn,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).IdIn = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "IdIn",
            JsonPropertyName = null
        };

        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info3);

        var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.CasedHoleRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).TopFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).TopFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "TopFt",
            JsonPropertyName = null
        };

        properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info4);

        var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.CasedHoleRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).ShoeFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).ShoeFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ShoeFt",
            JsonPropertyName = null
        };

        properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info5);

        // LengthFt is read and written as its own value; nothing in this metadata derives it from
        // TopFt and ShoeFt.
        var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.CasedHoleRow),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).LengthFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.CasedHoleRow)obj).LengthFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "LengthFt",
            JsonPropertyName = null
        };

        properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info6);

        // The returned array is complete only if every index up to 6 was assigned above.
        return properties;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CalvorixReportMeta> CalvorixReportMeta
    {
        // Caches the CalvorixReportMeta type info in _CalvorixReportMeta on first read, resolving
        // it through the options the same way as the CasedHoleRow property.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        get => _CalvorixReportMeta ?? (_CalvorixReportMeta = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CalvorixReportMeta>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.CalvorixReportMeta)));
    }

    /// <summary>
    /// Returns the CalvorixReportMeta contract for the given options, with the property list
    /// supplied lazily by CalvorixReportMetaPropInit when no run-time converter applies.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CalvorixReportMeta> Create_CalvorixReportMeta(global::System.Text.Json.JsonSerializerOptions options)
    {
        // A converter registered at run time for CalvorixReportMeta takes priority over the object
        // metadata built below.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.CalvorixReportMeta>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CalvorixReportMeta> jsonTypeInfo))
        {
            // Instances start from the parameterless constructor and are filled through setters;
            // the initializer captures the options so the property metadata is built against them.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.CalvorixReportMeta> objectInfo = new()
            {
                ObjectCreator = static () => new global::VeldaNex.Core.Entities.CalvorixReportMeta(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => CalvorixReportMetaPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };

            // Only the initializer is stored at this point, so CalvorixReportMetaPropInit runs
            // when the property list is first needed, not during this call.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.CalvorixReportMeta>(options, objectInfo);
            // Null here makes CalvorixReportMeta numbers follow the options' number handling.
            jsonTypeInfo.NumberHandling = null;
        }

        // This is set on both branches so every CalvorixReportMeta type info handed out is tied to this
        // context.
        jsonTypeInfo.OriginatingResolver = this;
        // Callers receive one type info per call, and the caching property above keeps the first
        // one it resolves.
        return jsonTypeInfo;
    }
}
