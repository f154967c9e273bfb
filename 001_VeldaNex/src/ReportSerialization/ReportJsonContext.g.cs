#nullable disable
namespace ReportSerialization
{
    #pragma warning restore CS8618
    internal partial class ReportJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>> ListTimeDistributionRow
        {
            get => timeDistributionRowListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>> CreateTimeDistributionRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>, global::VeldaNex.Core.Entities.TimeDistributionRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>> ListVolumeLine
        {
            get => volumeLineListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>> CreateVolumeLineListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>, global::VeldaNex.Core.Entities.VolumeLine>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>> ListWasteTransaction
        {
            get => wasteTransactionListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>> CreateWasteTransactionListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>, global::VeldaNex.Core.Entities.WasteTransaction>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>> ListWellCatalogPackage
        {
            get => wellCatalogPackageListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>> CreateWellCatalogPackageListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>, global::VeldaNex.Core.Entities.WellCatalogPackage>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>> ListWellCatalogProduct
        {
            get => wellCatalogProductListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>> CreateWellCatalogProductListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>, global::VeldaNex.Core.Entities.WellCatalogProduct>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> ListWellCatalogService
        {
            get => wellCatalogServiceListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> CreateWellCatalogServiceListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>, global::VeldaNex.Core.Entities.WellCatalogService>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> ListWellPlanRow
        {
            get => wellPlanRowListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> CreateWellPlanRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>, global::VeldaNex.Core.Entities.WellPlanRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> ListFormationInterval
        {
            get => formationIntervalListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> CreateFormationIntervalListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>, global::VeldaNex.Core.Geology.FormationInterval>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> ListExcelFieldMapping
        {
            get => excelFieldMappingListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> CreateExcelFieldMappingListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>, global::VeldaNex.Core.Import.ExcelFieldMapping>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> ListExcelSourceCell
        {
            get => excelSourceCellListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> CreateExcelSourceCellListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>, global::VeldaNex.Core.Import.ExcelSourceCell>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> ListExcelSourceSheet
        {
            get => excelSourceSheetListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> CreateExcelSourceSheetListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>, global::VeldaNex.Core.Import.ExcelSourceSheet>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> ListString
        {
            get => stringListTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<string>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> CreateStringListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<string>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<string>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<string>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<string>, string>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> DateOnly
        {
            get => dateOnlyTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly>)Options.GetTypeInfo(typeof(global::System.DateOnly));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> CreateDateOnlyInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.DateOnly>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateOnly>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateOnlyConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> NullableDateOnly
        {
            get => nullableDateOnlyTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>>)Options.GetTypeInfo(typeof(global::System.Nullable<global::System.DateOnly>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> CreateNullableDateOnlyInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Nullable<global::System.DateOnly>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.JsonConverter converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateOnly>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::System.DateOnly>>(options, converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Int32
        {
            get => intTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int>)Options.GetTypeInfo(typeof(int));
        }
    }
}
