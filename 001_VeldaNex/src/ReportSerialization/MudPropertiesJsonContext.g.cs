namespace ReportSerialization
{
    internal partial class ReportJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateFormationIntervalProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).TopMdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).TopMdFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.TopMdFt(),
                JsonPropertyName = null,
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).BottomMdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).BottomMdFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.BottomMdFt(),
                JsonPropertyName = null,
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).LithologyCode,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).LithologyCode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.LithologyCode(),
                JsonPropertyName = null,
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).Description,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).Description = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Description(),
                JsonPropertyName = null,
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).DisplayName,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.DisplayName(),
                JsonPropertyName = null,
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            return properties;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping> ExcelFieldMapping => excelFieldMappingInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Import.ExcelFieldMapping));

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping> CreateExcelFieldMappingTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::VeldaNex.Core.Import.ExcelFieldMapping>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Import.ExcelFieldMapping>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Import.ExcelFieldMapping(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => global::ReportSerialization.ReportJsonContext.CreateExcelFieldMappingProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null,
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Import.ExcelFieldMapping>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateExcelFieldMappingProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[11];
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Cell,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Cell = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Cell(),
                JsonPropertyName = null,
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Destination,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Destination = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Destination(),
                JsonPropertyName = null,
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).SourceUnit,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).SourceUnit = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.SourceUnit(),
                JsonPropertyName = null,
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Value,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Value = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Value(),
                JsonPropertyName = null,
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OriginalValue,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OriginalValue = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.OriginalValue(),
                JsonPropertyName = null,
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Note,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Note = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Note(),
                JsonPropertyName = null,
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Part,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Part = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Part(),
                JsonPropertyName = null,
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Include,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Include = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Include(),
                JsonPropertyName = null,
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Import.ExcelValueTransform>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Transform,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Transform = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.Transform(),
                JsonPropertyName = null,
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OperandCells,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OperandCells = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.OperandCells(),
                JsonPropertyName = null,
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = ReportNaming.PropertyNames.IgnoredProperty(),
                JsonPropertyName = null,
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
            return properties;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance> ExcelImportProvenance => excelImportProvenanceInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Import.ExcelImportProvenance));

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance> CreateExcelImportProvenanceTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::VeldaNex.Core.Import.ExcelImportProvenance>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Import.ExcelImportProvenance>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Import.ExcelImportProvenance(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => global::ReportSerialization.ReportJsonContext.CreateExcelImportProvenanceProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null,
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Import.ExcelImportProvenance>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
