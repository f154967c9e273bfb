#pragma warning disable CS8618, CS0219, CS8669

namespace VeldaNex.Data
{
    // These attributes tie this partial context to the listed entity types and fix its generated
    // options. Metadata mode means the serializer walks property infos like the ones below through
    // converters, rather than calling write methods built for each type. When the options in use
    // carry this CamelCase policy and JsonPropertyName is null, each PropertyName becomes its JSON
    // key, so "SampleFrom" becomes "sampleFrom". Implementing IJsonTypeInfoResolver lets an
    // options object use this context as its TypeInfoResolver.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "8.0.15.2219")]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.WellInventoryData))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.WellPlanData))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.MudProperties))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.VolumeReportData))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.InventoryReportData))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.PumpReportData))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.ConcentrationReportData))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.CalvorixReportMeta))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.WellReportData))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::VeldaNex.Core.Entities.FenmeRixReportData))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(
        GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata,
        PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]
    internal partial class SoldeVanDbJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {

        /// <summary>
        /// Returns the property list for MudSampleData, built against the caller's options so that
        /// each CreatePropertyInfo call can resolve a converter for its property type. The method
        /// keeps no state, and every call allocates a fresh array and fresh infos. Options with a
        /// different naming policy or different converters change the JSON keys and value handling
        /// without any edit to this code.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MudSampleDataPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length must equal the number of infos assigned below: 50, at indices 0 through
            // 49, from SampleFrom to Fann3. Adding a property means raising this size and filling
            // the new slot. Writing properties[50] into a 50-slot array throws
            // IndexOutOfRangeException, and a slot left unassigned stays null. The array order is
            // the order in which members are written to JSON.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[50];

            // SampleFrom is a string, so the default string converter applies. A JSON null reads
            // back as null, and a JSON number or boolean in this key fails to read as a string.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // IsProperty, IsPublic and IsVirtual tell the serializer this member is a public,
                // non-virtual property rather than a field. HasJsonInclude false fits that, since
                // public properties take part without the attribute.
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
                PropertyName = "SampleFrom",
                JsonPropertyName = null
            };

            // CreatePropertyInfo combines the values above with the options, so the converter,
            // ignore condition and number handling left null here are taken from the options. The
            // result fills slot 0, the first member written on serialization.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

            // TimeSampleTaken is held as a string, not a DateTime. Whatever text the JSON carries
            // is stored unparsed: a value written as "06:30" round-trips as exactly that text, and
            // reading applies no date or time format check.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // IsExtensionData is false here and on every other entry. None of the 50 collects
                // unmatched JSON members, so keys not in this list have nowhere to go and are
                // skipped unless the options set a stricter unmapped-member handling.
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
                PropertyName = "TimeSampleTaken",
                JsonPropertyName = null
            };

            // Slot 1; when the options carry the camel-case policy, the key is "timeSampleTaken".
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

            // From here on, most entries are Nullable<decimal>, and a JSON null behaves
            // differently from an absent key. In this setter-based path, null calls the setter
            // with null, while an absent key never calls the setter, so the instance keeps
            // whatever value it already held.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                // The Getter and Setter lambdas are static and capture nothing, so one delegate
                // instance serves every object. The cast inside them throws InvalidCastException
                // if any object other than a MudSampleData reaches them.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FlowlineTempF",
                JsonPropertyName = null
            };

            // Slot 2, key "flowlineTempF" under camel case. The decimal converter reads a JSON
            // number such as 98.6 into exactly 98.6m, without the binary rounding a double would
            // introduce.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info2);

            // DepthFt uses the same nullable decimal handling. A JSON number beyond decimal's
            // range, about 7.9e28, cannot be held in a decimal, so reading it fails instead of
            // clamping.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).DepthFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).DepthFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DepthFt",
                JsonPropertyName = null
            };

            // Slot 3, key "depthFt": only the leading capital is lowered, and "Ft" keeps its case.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info3);

            // NumberHandling is null, so the options decide whether numbers may arrive as strings.
            // With default options, a quoted "10.5" for MudWeightPpg is rejected, while options
            // allowing reading from strings accept it.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MudWeightPpg",
                JsonPropertyName = null
            };

            // Slot 4, key "mudWeightPpg".
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info4);

            // The JSON key is derived from the CLR property name, so renaming FunnelViscositySecQt
            // changes its key. JSON written under the old key then no longer fills this property
            // on reading.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FunnelViscositySecQt",
                JsonPropertyName = null
            };

            // Slot 5, key "funnelViscositySecQt".
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info5);

            // TempForPvF keeps its inner capitals P and F under camel case; only the leading T is
            // lowered, giving "tempForPvF".
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TempForPvF",
                JsonPropertyName = null
            };

            // Slot 6; entries stay in declaration order, so TempForPvF is always written right
            // after FunnelViscositySecQt.
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info6);

            // Converter is null, so the options' converter list is consulted first. A converter
            // registered there for decimal or decimal? would apply to PlasticViscosityCp and to
            // every other nullable decimal in this list.
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PlasticViscosityCp",
                JsonPropertyName = null
            };

            // Slot 7, key "plasticViscosityCp".
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info7);

            // YieldPointLbPer100ft2 passes its digits and its later lowercase letters through
            // unchanged, giving the key "yieldPointLbPer100ft2".
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "YieldPointLbPer100ft2",
                JsonPropertyName = null
            };

            // Slot 8.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info8);

            // Gel10Sec, Gel10Min and Gel30Min take slots 9 to 11 and are written in that order.
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Gel10Sec",
                JsonPropertyName = null
            };

            // Slot 9, key "gel10Sec".
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info9);

            // IgnoreCondition is null, so the options' DefaultIgnoreCondition applies. With
            // WhenWritingNull, a null Gel10Min is dropped from the output; otherwise it is written
            // as "gel10Min": null.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Gel10Min",
                JsonPropertyName = null
            };

            // Slot 10.
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info10);

            // Gel30Min follows the same nullable decimal rules, so a missing key leaves the
            // existing value in place rather than clearing it.
            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Gel30Min",
                JsonPropertyName = null
            };

            // Slot 11, key "gel30Min".
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info11);

            // ApiFiltrateMl has only its first character lowered, giving "apiFiltrateMl"; the rest
            // of "Api" stays as it is.
            var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ApiFiltrateMl",
                JsonPropertyName = null
            };

            // Slot 12.
            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info12);

            // ApiCake32nd becomes "apiCake32nd"; the digits and the trailing "nd" pass through
            // unchanged.
            var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ApiCake32nd",
                JsonPropertyName = null
            };

            // Slot 13.
            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info13);

            // TempHthpF becomes "tempHthpF" under camel case.
            var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TempHthpF",
                JsonPropertyName = null
            };

            // Slot 14.
            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info14);

            // HthpFiltrateMl becomes "hthpFiltrateMl", and the same rules as the other nullable
            // decimals apply.
            var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HthpFiltrateMl",
                JsonPropertyName = null
            };

            // Slot 15.
            properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info15);

            // HthpCake32nd becomes "hthpCake32nd".
            var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HthpCake32nd",
                JsonPropertyName = null
            };

            // Slot 16.
            properties[16] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info16);

            // The metadata carries no range check, so SolidsPercent accepts any decimal the JSON
            // holds, such as 150 or -5, exactly as given.
            var info17 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SolidsPercent",
                JsonPropertyName = null
            };

            // Slot 17, key "solidsPercent".
            properties[17] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info17);

            // OilPercent, WaterPercent and SandPercent are independent entries. Nothing here
            // checks how they relate, so values whose sum exceeds 100 are read and written as they
            // are.
            var info18 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OilPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OilPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OilPercent",
                JsonPropertyName = null
            };

            // Slot 18, key "oilPercent".
            properties[18] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info18);

            // WaterPercent becomes "waterPercent".
            var info19 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "WaterPercent",
                JsonPropertyName = null
            };

            // Slot 19.
            properties[19] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info19);

            // SandPercent becomes "sandPercent".
            var info20 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SandPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SandPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SandPercent",
                JsonPropertyName = null
            };

            // Slot 20.
            properties[20] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info20);

            // MbtLbPerBbl becomes "mbtLbPerBbl", with only the leading M lowered.
            var info21 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MbtLbPerBbl",
                JsonPropertyName = null
            };

            // Slot 21.
            properties[21] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info21);

            // For Ph, camel case lowers the P and stops at the already-lowercase h, giving the key
            // "ph".
            var info22 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Ph,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Ph = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Ph",
                JsonPropertyName = null
            };

            // Slot 22.
            properties[22] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info22);

            // MudAlkalinityPm becomes "mudAlkalinityPm".
            var info23 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudAlkalinityPm,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudAlkalinityPm = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MudAlkalinityPm",
                JsonPropertyName = null
            };

            // Slot 23.
            properties[23] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info23);

            // FiltrateAlkalinityPf becomes "filtrateAlkalinityPf".
            var info24 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FiltrateAlkalinityPf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).FiltrateAlkalinityPf = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FiltrateAlkalinityPf",
                JsonPropertyName = null
            };

            // Slot 24.
            properties[24] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info24);

            // CalciumMgPerL becomes "calciumMgPerL", and JSON null maps to a null value.
            var info25 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).CalciumMgPerL,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).CalciumMgPerL = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CalciumMgPerL",
                JsonPropertyName = null
            };

            // Slot 25.
            properties[25] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info25);

            // ChloridesMgPerL becomes "chloridesMgPerL".
            var info26 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ChloridesMgPerL,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ChloridesMgPerL = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ChloridesMgPerL",
                JsonPropertyName = null
            };

            // Slot 26.
            properties[26] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info26);

            // SalinityPercent becomes "salinityPercent".
            var info27 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SalinityPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SalinityPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SalinityPercent",
                JsonPropertyName = null
            };

            // Slot 27.
            properties[27] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info27);

            // ElectricalStabilityV becomes "electricalStabilityV", and its trailing capital V is
            // kept.
            var info28 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ElectricalStabilityV,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ElectricalStabilityV = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ElectricalStabilityV",
                JsonPropertyName = null
            };

            // Slot 28.
            properties[28] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info28);

            // BrineDensityPpg becomes "brineDensityPpg".
            var info29 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).BrineDensityPpg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).BrineDensityPpg = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BrineDensityPpg",
                JsonPropertyName = null
            };

            // Slot 29.
            properties[29] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info29);

            // HgsPercent becomes "hgsPercent".
            var info30 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HgsPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HgsPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HgsPercent",
                JsonPropertyName = null
            };

            // Slot 30.
            properties[30] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info30);

            // LgsPercent becomes "lgsPercent", a key distinct from "hgsPercent", so the two never
            // clash.
            var info31 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).LgsPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).LgsPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LgsPercent",
                JsonPropertyName = null
            };

            // Slot 31.
            properties[31] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info31);

            // SolidsFromRetort is a plain bool, the only non-nullable value type in the list. A
            // JSON null in this key fails to read, and only the literals true and false are
            // accepted: "true" as a string or 1 is rejected. An absent key leaves the instance's
            // current value.
            var info32 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsFromRetort,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsFromRetort = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SolidsFromRetort",
                JsonPropertyName = null
            };

            // Slot 32, key "solidsFromRetort". A bool has no null, so WhenWritingNull never drops
            // it, whereas WhenWritingDefault would omit it whenever it is false.
            properties[32] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info32);

            // OwrOilPercent becomes "owrOilPercent".
            var info33 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrOilPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrOilPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OwrOilPercent",
                JsonPropertyName = null
            };

            // Slot 33.
            properties[33] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info33);

            // OwrWaterPercent becomes "owrWaterPercent". Like OilPercent and WaterPercent, it is
            // not checked against any other entry.
            var info34 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrWaterPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).OwrWaterPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OwrWaterPercent",
                JsonPropertyName = null
            };

            // Slot 34.
            properties[34] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info34);

            // This entry reads and writes ApparentViscosityCp through its getter and setter like
            // the others. It has no link to the Fann readings in slots 44 to 49.
            var info35 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApparentViscosityCp,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApparentViscosityCp = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ApparentViscosityCp",
                JsonPropertyName = null
            };

            // Slot 35, key "apparentViscosityCp".
            properties[35] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info35);

            // EcdPpg becomes "ecdPpg".
            var info36 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EcdPpg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EcdPpg = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EcdPpg",
                JsonPropertyName = null
            };

            // Slot 36.
            properties[36] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info36);

            // EmulsionStabilityPercent becomes "emulsionStabilityPercent".
            var info37 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EmulsionStabilityPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).EmulsionStabilityPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EmulsionStabilityPercent",
                JsonPropertyName = null
            };

            // Slot 37.
            properties[37] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info37);

            // HardnessMgPerL becomes "hardnessMgPerL".
            var info38 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HardnessMgPerL,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).HardnessMgPerL = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HardnessMgPerL",
                JsonPropertyName = null
            };

            // Slot 38.
            properties[38] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info38);

            // PotassiumMgPerL becomes "potassiumMgPerL".
            var info39 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PotassiumMgPerL,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).PotassiumMgPerL = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PotassiumMgPerL",
                JsonPropertyName = null
            };

            // Slot 39.
            properties[39] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info39);

            // ThixIndex becomes "thixIndex".
            var info40 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ThixIndex,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).ThixIndex = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ThixIndex",
                JsonPropertyName = null
            };

            // Slot 40.
            properties[40] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info40);

            // NPowerLaw traces camel case: N is lowered, then P stays capital because the next
            // character, o, is lowercase, giving "nPowerLaw".
            var info41 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).NPowerLaw,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).NPowerLaw = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NPowerLaw",
                JsonPropertyName = null
            };

            // Slot 41.
            properties[41] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info41);

            // KPowerLaw becomes "kPowerLaw", distinct from "nPowerLaw". If two entries produced
            // the same key, building the type's metadata would throw InvalidOperationException.
            var info42 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).KPowerLaw,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).KPowerLaw = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "KPowerLaw",
                JsonPropertyName = null
            };

            // Slot 42.
            properties[42] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info42);

            // ContaminationNotes is the second string entry and holds free text. JSON null maps to
            // null, and nothing here limits its length.
            var info43 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                PropertyName = "ContaminationNotes",
                JsonPropertyName = null
            };

            // Slot 43, key "contaminationNotes".
            properties[43] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info43);

            // Fann600 down to Fann3 fill slots 44 to 49 and are written in the listed descending
            // order; Fann600 becomes "fann600".
            var info44 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann600,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann600 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Fann600",
                JsonPropertyName = null
            };

            // Slot 44.
            properties[44] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info44);

            // Fann300 becomes "fann300".
            var info45 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann300,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann300 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Fann300",
                JsonPropertyName = null
            };

            // Slot 45.
            properties[45] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info45);

            // Fann200 becomes "fann200".
            var info46 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann200,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann200 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Fann200",
                JsonPropertyName = null
            };

            // Slot 46.
            properties[46] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info46);

            // Fann100 becomes "fann100".
            var info47 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann100,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann100 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Fann100",
                JsonPropertyName = null
            };

            // Slot 47.
            properties[47] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info47);

            // Fann6 becomes "fann6".
            var info48 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann6,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann6 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Fann6",
                JsonPropertyName = null
            };

            // Slot 48.
            properties[48] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info48);

            // Fann3 is the last entry; with it, all 50 slots from 0 to 49 are filled.
            var info49 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann3,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.MudSampleData)obj).Fann3 = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Fann3",
                JsonPropertyName = null
            };

            // Slot 49, key "fann3"; it is the final member written for a MudSampleData object.
            properties[49] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Nullable<decimal>>(options, info49);

            // The returned array has exactly 50 entries in write order. This method registers none
            // of them anywhere; that is left to whatever code consumes the array.
            return properties;
        }
    }
}
