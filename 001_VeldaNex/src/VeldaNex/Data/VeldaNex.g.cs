#pragma warning disable CS0162,CS8618,SYSLIB1222

namespace VeldaNex.Data
{
    partial class SoldeVanDbJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] WellGeneralDataPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[22];
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).UserReportNumber,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).UserReportNumber = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UserReportNumber",
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ReportTime,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ReportTime = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ReportTime",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Activity,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Activity = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Activity",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Engineer,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Engineer = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Engineer",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).CellPhone,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).CellPhone = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CellPhone",
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).OfficePhone,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).OfficePhone = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OfficePhone",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Email,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Email = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Email",
                JsonPropertyName = null
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Contractor,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Contractor = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Contractor",
                JsonPropertyName = null
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ContractorReportFor,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).ContractorReportFor = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ContractorReportFor",
                JsonPropertyName = null
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).MdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).MdFt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "MdFt",
                JsonPropertyName = null
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).TvdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).TvdFt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TvdFt",
                JsonPropertyName = null
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).IncDeg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).IncDeg = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IncDeg",
                JsonPropertyName = null
            };
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);
            var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).AziDeg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).AziDeg = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "AziDeg",
                JsonPropertyName = null
            };
            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);
            var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).WobLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).WobLbf = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "WobLbf",
                JsonPropertyName = null
            };
            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info13);
            var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RotatingWeightLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RotatingWeightLbf = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "RotatingWeightLbf",
                JsonPropertyName = null
            };
            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info14);
            var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).SlackOffWeightLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).SlackOffWeightLbf = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SlackOffWeightLbf",
                JsonPropertyName = null
            };
            properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info15);
            var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).PickUpWeightLbf,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).PickUpWeightLbf = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PickUpWeightLbf",
                JsonPropertyName = null
            };
            properties[16] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info16);
            var info17 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Rpm,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Rpm = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Rpm",
                JsonPropertyName = null
            };
            properties[17] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info17);
            var info18 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RopFtPerHr,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).RopFtPerHr = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "RopFtPerHr",
                JsonPropertyName = null
            };
            properties[18] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info18);
            var info19 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DrillingInterval,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DrillingInterval = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DrillingInterval",
                JsonPropertyName = null
            };
            properties[19] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info19);
            var info20 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Formation,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).Formation = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Formation",
                JsonPropertyName = null
            };
            properties[20] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info20);
            var info21 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellGeneralData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DepthDrilledFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellGeneralData)obj).DepthDrilledFt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DepthDrilledFt",
                JsonPropertyName = null
            };
            properties[21] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info21);
            return properties;
        }

        /// <summary>
        /// Defines the source-generated JSON serialization contract for the given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellInventoryData> WellInventoryData
        {
            get => _WellInventoryData ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellInventoryData>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.WellInventoryData));
        }
    }
}
