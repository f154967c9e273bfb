/*
 * Describes to System.Text.Json how to read and write two entity types without reflecting over
 * their members at run time. The OpenHoleRow property hands out the OpenHoleRow contract,
 * resolving it once through the context's Options and reusing it afterwards. MudPropertiesPropInit
 * turns each of the 21 MudProperties members into a JsonPropertyInfo that pairs a name with static
 * delegates, which cast the boxed object back to MudProperties before reading or assigning it.
 * Every descriptor is created with the options passed in, so member types such as the sample list,
 * specifications and solids constants obtain their converters from those same options.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;

namespace VeldaNex.Data;

/// <remarks>JsonSerializerContext for SoldeVanDbJsonContext.</remarks>
internal partial class SoldeVanDbJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.OpenHoleRow> OpenHoleRow
    {
        // The context also implements IJsonTypeInfoResolver, and this accessor gives callers a
        // typed contract that can be passed straight to the JsonSerializer overloads taking a
        // JsonTypeInfo<T>.
        get
        {
            // On the first read _OpenHoleRow is null, so ??= asks Options for the contract of
            // typeof(OpenHoleRow), casts it to the typed form and stores it; every later read
            // returns that stored instance without another lookup. The cast holds because the
            // lookup is made for exactly the type named in the generic argument.
            return _OpenHoleRow ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.OpenHoleRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.OpenHoleRow));
        }
    }

    /// <summary>
    /// Builds the property contract for MudProperties. The array order is the order in which
    /// properties are written to the stored JSON. Reading matches properties by name, not position,
    /// so reordering entries changes only the written layout.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MudPropertiesPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        // The length 21 must equal the number of descriptors filled below, indices 0 through 20.
        // Adding a member means raising this number as well, otherwise the new assignment throws
        // IndexOutOfRangeException; raising it without filling the extra slot leaves a null entry
        // in the returned array.
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[21];

        // Every descriptor follows the same two steps: a JsonPropertyInfoValues<T> whose T is the
        // member's type, then CreatePropertyInfo storing the result at the index matching the
        // infoN suffix. T has to match the member type, since the getter's return and the setter's
        // value are typed by it.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            // IsProperty marks a property rather than a field, and IsPublic and IsVirtual record
            // that it is public and not virtual; these three flags are repeated unchanged for all
            // 21 members.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).MudSystemType,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).MudSystemType = value!,
            PropertyName = "MudSystemType",
        };

        // Because Converter is null, the converter for this member comes from options for the
        // member's type, here string, so a converter registered on options for that type applies
        // to it. No JSON name is set in the values, so the written key comes from PropertyName
        // after any naming policy on options.
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
        // A decimal? member accepts either a JSON number or null: 0.8 is read as 0.8m, and null
        // clears the value rather than failing, which is the difference from the non-nullable bool
        // and int members.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).BaseOilSg,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).BaseOilSg = value,
            PropertyName = "BaseOilSg",
        };

        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info1);
        // bool is not nullable, so only the literals true and false can be read here; a JSON null
        // for WeightedMud makes deserialization throw JsonException.
        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).WeightedMud,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).WeightedMud = value,
            PropertyName = "WeightedMud",
        };

        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info2);
        // An int member takes only whole JSON numbers within Int32 range: 2 is read as 2, while
        // 2.5 or 3000000000 throws JsonException, as does null. A quoted number such as "2" is
        // read only if the NumberHandling on options allows it.
        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).CalculationSampleIndex,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).CalculationSampleIndex = value,
            PropertyName = "CalculationSampleIndex",
        };

        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info3);
        // Same bool rules as WeightedMud. If the key is absent from the JSON, the setter is not
        // called and the member keeps whatever value the object had after construction.
        var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).UseAllRheologyReadings,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).UseAllRheologyReadings = value,
            PropertyName = "UseAllRheologyReadings",
        };

        properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info4);
        // The ! in the setter only quiets the nullable-reference warning and does no check at run
        // time, so a JSON null for RheologyModel is assigned as null. The same holds for
        // MudSystemType, Samples, Specifications, SolidsConstants and SampleFrom.
        var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).RheologyModel,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).RheologyModel = value!,
            PropertyName = "RheologyModel",
        };

        properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info5);
        // The list is written as a JSON array, each element going through the MudSampleData
        // contract that options supplies. On reading under the default replace handling, a new
        // list is built and handed to the setter, so it replaces the object's existing list
        // instead of adding to it.
        var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).Samples,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).Samples = value!,
            PropertyName = "Samples",
        };

        properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>>(options, info6);
        // Specifications and SolidsConstants are nested objects written as JSON objects through
        // their own contracts from options; a missing key leaves the current instance in place,
        // while an explicit null assigns null.
        var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.MudSpecificationData>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).Specifications,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).Specifications = value!,
            PropertyName = "Specifications",
        };

        properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.MudSpecificationData>(options, info7);
        var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.MudSolidsConstants>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).SolidsConstants,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).SolidsConstants = value!,
            PropertyName = "SolidsConstants",
        };

        properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.MudSolidsConstants>(options, info8);
        var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).SampleFrom,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).SampleFrom = value!,
            PropertyName = "SampleFrom",
        };

        properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info9);
        // TimeSampleTaken is typed string, so whatever text is stored is read back unchanged, with
        // no date or time parsing. Its setter has no !, yet at run time it behaves just like the
        // string setters that have one.
        var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).TimeSampleTaken,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).TimeSampleTaken = value,
            PropertyName = "TimeSampleTaken",
        };

        properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info10);
        var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).FlowlineTempF,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).FlowlineTempF = value,
            PropertyName = "FlowlineTempF",
        };

        properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info11);
        var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).DepthFt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).DepthFt = value,
            PropertyName = "DepthFt",
        };

        properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info12);
        // The decimal? members from FlowlineTempF through YieldPointLbPer100ft2 behave alike: the
        // JSON number is read directly as decimal, so 12.5 comes back as 12.5m without passing
        // through double, and a missing key leaves the member untouched.
        var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).MudWeightPpg,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).MudWeightPpg = value,
            PropertyName = "MudWeightPpg",
        };

        properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info13);
        var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).FunnelViscositySecQt,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).FunnelViscositySecQt = value,
            PropertyName = "FunnelViscositySecQt",
        };

        properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info14);
        var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).TempForPvF,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).TempForPvF = value,
            PropertyName = "TempForPvF",
        };

        properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info15);
        var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).PlasticViscosityCp,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).PlasticViscosityCp = value,
            PropertyName = "PlasticViscosityCp",
        };

        properties[16] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info16);
        var info17 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).YieldPointLbPer100ft2,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).YieldPointLbPer100ft2 = value,
            PropertyName = "YieldPointLbPer100ft2",
        };

        properties[17] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info17);
        // Rheology600_300_200 and Rheology100_6_3 are plain strings in this contract; the
        // serializer writes and reads their text as is and does not split or parse it.
        var info18 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).Rheology600_300_200,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).Rheology600_300_200 = value,
            PropertyName = "Rheology600_300_200",
        };

        properties[18] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info18);
        var info19 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).Rheology100_6_3,
            Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudProperties)obj).Rheology100_6_3 = value,
            PropertyName = "Rheology100_6_3",
        };

        properties[19] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info19);
        var info20 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.MudSampleData>
        {
            // With Setter null the contract has no way to assign CalculationSample, so under
            // default handling the value stored under this key is skipped on reading. It is still
            // written, because the getter is present.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::VeldaNex.Core.Entities.MudProperties),
            Converter = null,
            Getter = static obj => ((global::VeldaNex.Core.Entities.MudProperties)obj).CalculationSample,
            Setter = null,
            PropertyName = "CalculationSample",
        };

        // Index 20 is the last position the 21-length array holds, so once it is filled every slot
        // from 0 to 20 has a descriptor and the array can be returned.
        properties[20] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.MudSampleData>(options, info20);
        return properties;
    }
}
