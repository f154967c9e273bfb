#pragma warning disable
namespace ReportSerialization
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using global::VeldaNex.Core.Entities;

    internal partial class ReportJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private static JsonPropertyInfo[] CreateSampleDataPropertyInfos(JsonSerializerOptions options)
        {
            JsonPropertyInfo[] properties = new JsonPropertyInfo[50];
            var __info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).SampleFrom,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).SampleFrom = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SampleFrom",
                JsonPropertyName = null,
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, __info0);
            var __info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).TimeSampleTaken,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).TimeSampleTaken = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TimeSampleTaken",
                JsonPropertyName = null,
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, __info1);
            var __info2 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FlowlineTempF",
                JsonPropertyName = null,
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info2);
            var __info3 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).DepthFt,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).DepthFt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DepthFt",
                JsonPropertyName = null,
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info3);
            var __info4 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "MudWeightPpg",
                JsonPropertyName = null,
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info4);
            var __info5 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FunnelViscositySecQt",
                JsonPropertyName = null,
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info5);
            var __info6 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TempForPvF",
                JsonPropertyName = null,
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info6);
            var __info7 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PlasticViscosityCp",
                JsonPropertyName = null,
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info7);
            var __info8 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2 = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "YieldPointLbPer100ft2",
                JsonPropertyName = null,
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info8);
            var __info9 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Gel10Sec",
                JsonPropertyName = null,
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info9);
            var __info10 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Gel10Min",
                JsonPropertyName = null,
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info10);
            var __info11 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Gel30Min",
                JsonPropertyName = null,
            };
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info11);
            var __info12 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ApiFiltrateMl",
                JsonPropertyName = null,
            };
            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info12);
            var __info13 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ApiCake32nd",
                JsonPropertyName = null,
            };
            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info13);
            var __info14 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TempHthpF",
                JsonPropertyName = null,
            };
            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info14);
            var __info15 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HthpFiltrateMl",
                JsonPropertyName = null,
            };
            properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info15);
            var __info16 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HthpCake32nd",
                JsonPropertyName = null,
            };
            properties[16] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info16);
            var __info17 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SolidsPercent",
                JsonPropertyName = null,
            };
            properties[17] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info17);
            var __info18 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).OilPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).OilPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OilPercent",
                JsonPropertyName = null,
            };
            properties[18] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info18);
            var __info19 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "WaterPercent",
                JsonPropertyName = null,
            };
            properties[19] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info19);
            var __info20 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).SandPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).SandPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SandPercent",
                JsonPropertyName = null,
            };
            properties[20] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info20);
            var __info21 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "MbtLbPerBbl",
                JsonPropertyName = null,
            };
            properties[21] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info21);
            var __info22 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Ph,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Ph = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Ph",
                JsonPropertyName = null,
            };
            properties[22] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info22);
            var __info23 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).MudAlkalinityPm,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).MudAlkalinityPm = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "MudAlkalinityPm",
                JsonPropertyName = null,
            };
            properties[23] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info23);
            var __info24 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).FiltrateAlkalinityPf,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).FiltrateAlkalinityPf = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FiltrateAlkalinityPf",
                JsonPropertyName = null,
            };
            properties[24] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info24);
            var __info25 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).CalciumMgPerL,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).CalciumMgPerL = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CalciumMgPerL",
                JsonPropertyName = null,
            };
            properties[25] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info25);
            var __info26 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).ChloridesMgPerL,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).ChloridesMgPerL = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ChloridesMgPerL",
                JsonPropertyName = null,
            };
            properties[26] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info26);
            var __info27 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).SalinityPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).SalinityPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SalinityPercent",
                JsonPropertyName = null,
            };
            properties[27] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info27);
            var __info28 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).ElectricalStabilityV,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).ElectricalStabilityV = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ElectricalStabilityV",
                JsonPropertyName = null,
            };
            properties[28] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info28);
            var __info29 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).BrineDensityPpg,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).BrineDensityPpg = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BrineDensityPpg",
                JsonPropertyName = null,
            };
            properties[29] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info29);
            var __info30 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).HgsPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).HgsPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HgsPercent",
                JsonPropertyName = null,
            };
            properties[30] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info30);
            var __info31 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).LgsPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).LgsPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LgsPercent",
                JsonPropertyName = null,
            };
            properties[31] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info31);
            var __info32 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).SolidsFromRetort,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).SolidsFromRetort = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SolidsFromRetort",
                JsonPropertyName = null,
            };
            properties[32] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, __info32);
            var __info33 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).OwrOilPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).OwrOilPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OwrOilPercent",
                JsonPropertyName = null,
            };
            properties[33] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info33);
            var __info34 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).OwrWaterPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).OwrWaterPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OwrWaterPercent",
                JsonPropertyName = null,
            };
            properties[34] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info34);
            var __info35 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).ApparentViscosityCp,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).ApparentViscosityCp = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ApparentViscosityCp",
                JsonPropertyName = null,
            };
            properties[35] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info35);
            var __info36 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).EcdPpg,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).EcdPpg = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "EcdPpg",
                JsonPropertyName = null,
            };
            properties[36] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info36);
            var __info37 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).EmulsionStabilityPercent,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).EmulsionStabilityPercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "EmulsionStabilityPercent",
                JsonPropertyName = null,
            };
            properties[37] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info37);
            var __info38 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).HardnessMgPerL,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).HardnessMgPerL = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HardnessMgPerL",
                JsonPropertyName = null,
            };
            properties[38] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info38);
            var __info39 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).PotassiumMgPerL,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).PotassiumMgPerL = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PotassiumMgPerL",
                JsonPropertyName = null,
            };
            properties[39] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info39);
            var __info40 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).ThixIndex,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).ThixIndex = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ThixIndex",
                JsonPropertyName = null,
            };
            properties[40] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info40);
            var __info41 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).NPowerLaw,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).NPowerLaw = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "NPowerLaw",
                JsonPropertyName = null,
            };
            properties[41] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info41);
            var __info42 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).KPowerLaw,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).KPowerLaw = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "KPowerLaw",
                JsonPropertyName = null,
            };
            properties[42] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info42);
            var __info43 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).ContaminationNotes,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).ContaminationNotes = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ContaminationNotes",
                JsonPropertyName = null,
            };
            properties[43] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, __info43);
            var __info44 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann600,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann600 = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Fann600",
                JsonPropertyName = null,
            };
            properties[44] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info44);
            var __info45 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann300,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann300 = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Fann300",
                JsonPropertyName = null,
            };
            properties[45] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info45);
            var __info46 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann200,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann200 = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Fann200",
                JsonPropertyName = null,
            };
            properties[46] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info46);
            var __info47 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann100,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann100 = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Fann100",
                JsonPropertyName = null,
            };
            properties[47] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info47);
            var __info48 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann6,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann6 = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Fann6",
                JsonPropertyName = null,
            };
            properties[48] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info48);
            var __info49 = new JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.MudSampleData),
                Converter = null,
                Getter = static obj => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann3,
                Setter = static (obj, value) => ((VeldaNex.Core.Entities.MudSampleData)obj).Fann3 = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Fann3",
                JsonPropertyName = null,
            };
            properties[49] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, __info49);
            return properties;
        }
    }
}
#pragma warning restore
