namespace VeldaNex.Core.Export
{
    using global::VeldaNex.Core.Entities;
    using System;
    using System.Buffers;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;
    internal partial class ExportPresentationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] InventoryTotalsPropInit(System.Text.Json.JsonSerializerOptions options)
        {
            System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[10];
            var info0 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ProductCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ProductCost = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ProductCost",
                JsonPropertyName = null
            };
            properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PackageCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PackageCost = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PackageCost",
                JsonPropertyName = null
            };
            properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ServiceCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ServiceCost = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ServiceCost",
                JsonPropertyName = null
            };
            properties[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).EngineeringCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).EngineeringCost = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "EngineeringCost",
                JsonPropertyName = null
            };
            properties[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            var info4 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Subtotal,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Subtotal = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Subtotal",
                JsonPropertyName = null
            };
            properties[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            var info5 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).TaxRatePercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).TaxRatePercent = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TaxRatePercent",
                JsonPropertyName = null
            };
            properties[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            var info6 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Tax,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Tax = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Tax",
                JsonPropertyName = null
            };
            properties[6] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            var info7 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).DailyTotal,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).DailyTotal = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DailyTotal",
                JsonPropertyName = null
            };
            properties[7] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            var info8 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PreviousTotal,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PreviousTotal = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PreviousTotal",
                JsonPropertyName = null
            };
            properties[8] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            var info9 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.InventoryTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).CumulativeTotal,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.InventoryTotals)obj).CumulativeTotal = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CumulativeTotal",
                JsonPropertyName = null
            };
            properties[9] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
            return properties;
        }

        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LeaseVolume> LeaseVolume
        {
            get => _LeaseVolume ?? (_LeaseVolume = (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LeaseVolume>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.LeaseVolume)));
        }

        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LeaseVolume> Create_LeaseVolume(System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.LeaseVolume>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LeaseVolume> jsonTypeInfo))
            {
                var objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.LeaseVolume>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.LeaseVolume(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LeaseVolumePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.LeaseVolume>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] LeaseVolumePropInit(System.Text.Json.JsonSerializerOptions options)
        {
            System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];
            var info0 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.LeaseVolume),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReceivedBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReceivedBbl = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LeasedReceivedBbl",
                JsonPropertyName = null
            };
            properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.LeaseVolume),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReturnedBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReturnedBbl = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LeasedReturnedBbl",
                JsonPropertyName = null
            };
            properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            var info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.LeaseVolume),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReceivedBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReceivedBbl = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "NonLeasedReceivedBbl",
                JsonPropertyName = null
            };
            properties[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            var info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.LeaseVolume),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReturnedBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReturnedBbl = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "NonLeasedReturnedBbl",
                JsonPropertyName = null
            };
            properties[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            return properties;
        }

        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LossClassification> LossClassification
        {
            get => _LossClassification ?? (_LossClassification = (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LossClassification>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.LossClassification)));
        }

        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LossClassification> Create_LossClassification(System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.LossClassification>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LossClassification> jsonTypeInfo))
            {
                var objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.LossClassification>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.LossClassification(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LossClassificationPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.LossClassification>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] LossClassificationPropInit(System.Text.Json.JsonSerializerOptions options)
        {
            System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];
            var info0 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.LossClassification),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.LossClassification)obj).Label,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.LossClassification)obj).Label = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Label",
                JsonPropertyName = null
            };
            properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.LossClassification),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.LossClassification)obj).Type,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.LossClassification)obj).Type = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Type",
                JsonPropertyName = null
            };
            properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            return properties;
        }

        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MptTankRow> MptTankRow
        {
            get => _MptTankRow ?? (_MptTankRow = (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MptTankRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.MptTankRow)));
        }

        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MptTankRow> Create_MptTankRow(System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.MptTankRow>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MptTankRow> jsonTypeInfo))
            {
                var objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.MptTankRow>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.MptTankRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => MptTankRowPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.MptTankRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
