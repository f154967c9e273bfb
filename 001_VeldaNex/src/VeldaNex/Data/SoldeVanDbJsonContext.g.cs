#nullable disable annotations
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable assigned but never used
#pragma warning disable CS8073 // Condition is always 'true' or always 'false'

namespace VeldaNex.Data
{
    /// <summary>
    /// Default JSON serialization context for the VeldaNex.Data assembly.
    /// Used for serializing report model types (WellInventoryData, WellPlanData, MudProperties,
    /// and the CALVORIX report models). Metadata mode only.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "8.0.15.2219")]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.WellInventoryData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.WellPlanData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.MudProperties))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.VolumeReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.InventoryReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.PumpReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.ConcentrationReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.CalvorixReportMeta))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.WellReportData))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.FenmeRixReportData))]
    internal partial class SoldeVanDbJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> _PumpColumn;

        /// <summary>
        /// Metadata for type <see cref="global::VeldaNex.Core.Entities.ProductInventoryRow"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ProductInventoryRow> ProductInventoryRow { get; }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ProductInventoryRowPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[15];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Id,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Id = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Id",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).ReferenceId,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).ReferenceId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ReferenceId",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Product,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Product = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Product",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Unit,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Unit = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Unit",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Price,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Price = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Price",
                JsonPropertyName = null
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Initial,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Initial = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Initial",
                JsonPropertyName = null
            };

            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Received,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Received = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Received",
                JsonPropertyName = null
            };

            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Returned,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Returned = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Returned",
                JsonPropertyName = null
            };

            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Adjusted,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Adjusted = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Adjusted",
                JsonPropertyName = null
            };

            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Used,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Used = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Used",
                JsonPropertyName = null
            };

            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);

            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Final,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Final = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Final",
                JsonPropertyName = null
            };

            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);

            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Cumulative,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Cumulative = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Cumulative",
                JsonPropertyName = null
            };

            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);

            var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Cost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Cost = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Cost",
                JsonPropertyName = null
            };

            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);

            var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).SpecificGravity,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).SpecificGravity = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SpecificGravity",
                JsonPropertyName = null
            };

            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info13);

            var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Taxable,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ProductInventoryRow)obj).Taxable = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Taxable",
                JsonPropertyName = null
            };

            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info14);

            return properties;
        }

        /// <summary>
        /// Metadata for type <see cref="global::VeldaNex.Core.Entities.PumpColumn"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> PumpColumn
        {
            get => _PumpColumn ?? (_PumpColumn = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.PumpColumn)));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> Create_PumpColumn(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.PumpColumn>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.PumpColumn>
                {
                    ObjectCreator = () => new global::VeldaNex.Core.Entities.PumpColumn(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PumpColumnPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.PumpColumn>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

    }
}
#pragma warning restore CS0162
#pragma warning restore CS0219
#pragma warning restore CS8073
#nullable restore
