namespace ReportSerialization
{
    internal partial class ReportJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateInventoryReportDataProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[6];
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool> info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).CountByUsed,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).CountByUsed = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CountByUsed",
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info0);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>> info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Products,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Products = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Products",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>>(options, info1);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>> info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Packages,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Packages = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Packages",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>>(options, info2);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>> info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Services,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Services = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Services",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>>(options, info3);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>> info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Engineering,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Engineering = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Engineering",
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>>(options, info4);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.InventoryTotals> info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.InventoryTotals>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Totals,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Totals = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Totals",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.InventoryTotals>(options, info5);
            return properties;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryReportData> InventoryReportData { get => inventoryReportDataTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryReportData>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.InventoryReportData)); }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryReportData> CreateInventoryReportTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.InventoryReportData>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryReportData> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.InventoryReportData> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.InventoryReportData>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.InventoryReportData(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CreateInventoryReportDataProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.InventoryReportData>(options, objectInfo
                );
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateFiltrationRowProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[8];
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Unit,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Unit = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Unit",
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Media,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Media = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Media",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).MicronRating,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).MicronRating = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MicronRating",
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info2);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).CartridgesUsed,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).CartridgesUsed = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CartridgesUsed",
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info3);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Hours,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Hours = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Hours",
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info4);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).VolumeFilteredBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).VolumeFilteredBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VolumeFilteredBbl",
                JsonPropertyName = null
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info5);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuIn,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuIn = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NtuIn",
                JsonPropertyName = null
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info6);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuOut,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuOut = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NtuOut",
                JsonPropertyName = null
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info7);
            return properties;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryTotals> InventoryTotals { get => inventoryTotalsInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryTotals>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.InventoryTotals)); }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryTotals> CreateInventoryTotalsTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            InventoryTotalsState state = new InventoryTotalsState();
            state.Options = options;
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.InventoryTotals>(state.Options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryTotals> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.InventoryTotals> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.InventoryTotals>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.InventoryTotals(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = state.CreatePropertyInfos,
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.InventoryTotals>(state.Options, objectInfo
                );
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
