/*
 * Supplies System.Text.Json contract metadata for the ReportViewState draft envelope, the Well and
 * DailyReport entities, and the entity, import, list and primitive types it keeps cache fields
 * for, acting as both a JsonSerializerContext and an IJsonTypeInfoResolver. Each public metadata
 * property reads a private cache field and, while that field is null, asks Options.GetTypeInfo for
 * the type and stores the cast result. The Create...Info methods build the metadata. Bool, decimal
 * and decimal? get converter-backed value info, while ReportViewState gets object info with a
 * parameterless creator, a deferred property table and a direct serializer. Every info they build
 * is stamped with this context as its OriginatingResolver. SerializeReportDraft writes the
 * envelope field by field, handing nested Well and DailyReport objects to this context's writer
 * helpers and the nullable timestamp to the NullableDateTime metadata.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
#pragma warning disable CS0618
namespace Serialization {
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(ReportViewState))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.Well))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.DailyReport))]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "8.0.14.22922")]
    internal partial class EntityJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Each field caches the contract metadata for the type in its type argument and starts out
        /// null. For the public properties shown here, the field is filled on the first read of the
        /// matching property and returned as-is afterwards. The type argument, not the field name,
        /// tells which type a field covers.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> booleanInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal> decimalInfo;
        /// <summary>
        /// Nullable decimal has its own cache because System.Text.Json treats decimal and decimal?
        /// as distinct types with distinct metadata and converters.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal?> nullableDecimalInfo;
        /// <summary>
        /// Holds ReportViewState metadata. The ReportDraftEnvelope property and the
        /// CreateReportDraftInfo, CreateReportDraftProperties and SerializeReportDraft methods all
        /// use the ReportDraft name for this same type.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<ReportViewState> reportDraftInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.BenchmarkRow> benchmarkRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.BitRecord> bitRecordInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CasedHoleRow> casedHoleRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CalvorixReportMeta> calvorixReportMetaInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ConcentrationProductRow> concentrationProductRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ConcentrationReportData> concentrationReportDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.CuttingsRetentionTest> cuttingsRetentionTestInfo;
        /// <summary>
        /// DailyReport and Well (below) are the two entity types listed directly on the context.
        /// Their metadata is also what the Well and Report properties of ReportViewState are
        /// serialized with.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.DailyReport> dailyReportInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.DisplacementReading> displacementReadingInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.DrillingInfo> drillingInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.DrillStringRow> drillStringRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ExtraTestRow> extraTestRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.FenmeRixCumulative> fenmeRixCumulativeInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.FenmeRixReportData> fenmeRixReportDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.FiltrationRow> filtrationRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryReportData> inventoryReportDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryTotals> inventoryTotalsInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LeaseVolume> leaseVolumeInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.LossClassification> lossClassificationInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MptTankRow> mptTankRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MudSampleData> mudSampleDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MudSolidsConstants> mudSolidsConstantsInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MudSpecificationData> mudSpecificationDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.MudProperties> mudPropertiesInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.OpenHoleRow> openHoleRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PitEntry> pitEntryInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PremixSummaryRow> premixSummaryRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PremixVolumes> premixVolumesInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ProductInventoryRow> productInventoryRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> pumpColumnInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpReportData> pumpReportDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ScreenInventoryRow> screenInventoryRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ServiceRow> serviceRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ShakerScreenRow> shakerScreenRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SolidsControlUnit> solidsControlUnitInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SolidsEquipmentRow> solidsEquipmentRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SpacerRow> spacerRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation> surveyStationInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow> timeDistributionRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings> volumeCalcSettingsInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals> volumeFooterTotalsInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeLine> volumeLineInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeReportData> volumeReportDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeSummaryRow> volumeSummaryRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WasteTransaction> wasteTransactionInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.Well> wellInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogPackage> wellCatalogPackageInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogProduct> wellCatalogProductInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogService> wellCatalogServiceInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellGeneralData> wellGeneralDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellInventoryData> wellInventoryDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellPlanData> wellPlanDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellPlanRow> wellPlanRowInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellReportData> wellReportDataInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Geology.FormationInterval> formationIntervalInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping> excelFieldMappingInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance> excelImportProvenanceInfo;
        /// <summary>
        /// Holds ExcelSourceCell metadata even though its name does not follow the ...Info pattern
        /// of the neighbouring fields. The matching list cache is excelSourceCellListInfo.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelSourceCell> cellTypeInfoCache;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelSourceSheet> excelSourceSheetInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform> excelValueTransformInfo;
        /// <summary>
        /// From here the caches cover List&lt;T&gt; shapes. System.Text.Json needs metadata for
        /// each List&lt;T&gt; itself in addition to its element type, which is why most row types
        /// have both an element cache above and a list cache here.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<decimal?>> nullableDecimalListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>> benchmarkRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>> casedHoleRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>> concentrationProductRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>> cuttingsRetentionTestListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>> dailyReportListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>> displacementReadingListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>> drillStringRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>> extraTestRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>> filtrationRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>> lossClassificationListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>> mptTankRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>> mudSampleDataListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>> openHoleRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>> pitEntryListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>> productInventoryRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>> pumpColumnListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>> screenInventoryRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>> serviceRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow>> shakerScreenRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsControlUnit>> solidsControlUnitListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsEquipmentRow>> solidsEquipmentRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SpacerRow>> spacerRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SurveyStation>> surveyStationListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>> timeDistributionRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>> volumeLineListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>> wasteTransactionListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>> wellCatalogPackageListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>> wellCatalogProductListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> wellCatalogServiceListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> wellPlanRowListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> formationIntervalListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> excelFieldMappingListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> excelSourceCellListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> excelSourceSheetListInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> stringListInfo;
        /// <summary>
        /// Framework value types used by entity properties. DateOnly, DateTime and int each have a
        /// separate nullable cache for the same reason as decimal and decimal?.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> dateOnlyInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?> nullableDateOnlyInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> dateTimeInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?> nullableDateTimeInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> guidInfo;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> int32Info;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> nullableInt32Info;
        /// <summary>
        /// String metadata backs every string property, such as SelectedTab on ReportViewState.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> stringInfo;

        /// <summary>Defines the source generated JSON serialization contract metadata for a given type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> Boolean
        {
            // The ?? makes the Options lookup run only while the field is null. The cast is needed
            // because Options.GetTypeInfo returns the non-generic JsonTypeInfo. For example,
            // reading Boolean twice performs one lookup and then returns the cached field.
            get => booleanInfo ?? (booleanInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool>)Options.GetTypeInfo(typeof(bool)));
        }

        /// <summary>
        /// Builds bool metadata for the given options. TryCreateValueInfo is consulted first, and
        /// its result wins whenever it returns true.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> CreateBooleanInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<bool>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> jsonTypeInfo))
            {
                // Fallback when TryCreateValueInfo supplies nothing: a value info backed by the
                // library's built-in BooleanConverter, which reads and writes the JSON literals
                // true and false.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<bool>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.BooleanConverter);
            }

            // Runs on both paths, so whichever info is returned records this context as the
            // resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>Defines the source generated JSON serialization contract metadata for a given type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal> Decimal
        {
            // Same lazy caching as Boolean, applied to decimal.
            get => decimalInfo ?? (decimalInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal>)Options.GetTypeInfo(typeof(decimal)));
        }

        /// <summary>
        /// Same order as CreateBooleanInfo: TryCreateValueInfo first, then a fallback value info.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal> CreateDecimalInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<decimal>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal> jsonTypeInfo))
            {
                // DecimalConverter reads and writes decimal values as JSON numbers.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<decimal>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DecimalConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>Defines the source generated JSON serialization contract metadata for a given type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal?> NullableDecimal
        {
            // Same lazy caching, keyed on typeof(decimal?) rather than typeof(decimal), so it
            // resolves the nullable metadata and not the plain decimal entry.
            get => nullableDecimalInfo ?? (nullableDecimalInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal?>)Options.GetTypeInfo(typeof(decimal?)));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal?> CreateNullableDecimalInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Nullable decimal has no ready-made converter property, so the fallback below builds
            // one.
            if (!TryCreateValueInfo<decimal?>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<decimal?> jsonTypeInfo))
            {
                // GetNullableConverter<decimal> builds a decimal? converter from the decimal
                // converter in effect for these options. JSON null maps to a null value, and
                // numbers go through the decimal converter. The cast is there because
                // CreateValueInfo takes the non-generic JsonConverter.
                global::System.Text.Json.Serialization.JsonConverter converter = (global::System.Text.Json.Serialization.JsonConverter)global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<decimal>(options);
                        jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<decimal?>(options, converter);
            }

            // Stamped on both paths, exactly as in the bool and decimal builders.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>Defines the source generated JSON serialization contract metadata for a given type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<ReportViewState> ReportDraftEnvelope
        {
            // Exposes ReportViewState metadata under the ReportDraftEnvelope name, using the same
            // lazy caching as the value-type properties. Callers can pass it to JsonSerializer to
            // read or write a draft.
            get => reportDraftInfo ?? (reportDraftInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<ReportViewState>)Options.GetTypeInfo(typeof(ReportViewState)));
        }

        /// <summary>
        /// Builds object metadata for ReportViewState. TryCreateValueInfo is consulted first, and
        /// the object description below is used only when it returns false.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<ReportViewState> CreateReportDraftInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<ReportViewState>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<ReportViewState> jsonTypeInfo))
            {
                // Without a parameterized-constructor creator or constructor-parameter metadata,
                // deserialization creates the instance through ObjectCreator and then fills it
                // through the property setters from CreateReportDraftProperties.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<ReportViewState>(options, new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<ReportViewState>
                {
                    // Static lambda calling the public parameterless constructor. Any defaults
                    // that constructor sets survive for properties absent from the JSON being
                    // read.
                    ObjectCreator = static () => new ReportViewState(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CreateReportDraftProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = SerializeReportDraft
                });
                // Null leaves number handling to the options instead of setting a per-type
                // override.
                jsonTypeInfo.NumberHandling = null;
            }

            // Stamped on both paths, so an info from TryCreateValueInfo also records this context
            // as its resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds the ReportViewState property table in a fixed order from index 0 to 6. Each entry
        /// pairs static getter and setter lambdas with the CLR property name. Converter null means
        /// the default converter for the property type. IgnoreCondition null leaves the options'
        /// ignore rule in force. JsonPropertyName null means the JSON name comes from PropertyName,
        /// subject to any naming policy on the options.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateReportDraftProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length 7 matches the seven assignments below. Adding a property to
            // ReportViewState means growing this array, adding an infoN block and adding a write
            // in SerializeReportDraft. Otherwise the property is skipped in one direction, or an
            // index runs past the array's end.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[7];

                // SavedAtUtc, a DateTime, at index 0. Its getter and setter cast the object
                // argument to ReportViewState, so this table applies only to instances of that
                // type.
                var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(ReportViewState),
                    Converter = null,
                    Getter = static obj => ((ReportViewState)obj).SavedAtUtc,
                    Setter = static (obj, value) => ((ReportViewState)obj).SavedAtUtc = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "SavedAtUtc",
                    JsonPropertyName = null
                };

                // CreatePropertyInfo turns the value bag into a JsonPropertyInfo bound to options,
                // and the array slot fixes its position in the table.
                properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            // WellId, a Guid, at index 1. Guids are read and written as JSON strings, not numbers.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Guid>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(ReportViewState),
                    Converter = null,
                    Getter = static obj => ((ReportViewState)obj).WellId,
                    Setter = static (obj, value) => ((ReportViewState)obj).WellId = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "WellId",
                    JsonPropertyName = null
                };

                properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            // ReportId, also a Guid, at index 2. It is the same shape as WellId and differs only
            // in its accessors and name.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Guid>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(ReportViewState),
                    Converter = null,
                    Getter = static obj => ((ReportViewState)obj).ReportId,
                    Setter = static (obj, value) => ((ReportViewState)obj).ReportId = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ReportId",
                    JsonPropertyName = null
                };

                properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            // SelectedTab at index 3 is the only string property of the envelope. A JSON null read
            // here is stored as a null string.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(ReportViewState),
                    Converter = null,
                    Getter = static obj => ((ReportViewState)obj).SelectedTab,
                    Setter = static (obj, value) => ((ReportViewState)obj).SelectedTab = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "SelectedTab",
                    JsonPropertyName = null
                };

                properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            // LastDbUpdatedAtUtc at index 4 is DateTime?, so it accepts JSON null. If it is
            // missing from the input, it keeps whatever the parameterless constructor left.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(ReportViewState),
                    Converter = null,
                    Getter = static obj => ((ReportViewState)obj).LastDbUpdatedAtUtc,
                    Setter = static (obj, value) => ((ReportViewState)obj).LastDbUpdatedAtUtc = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "LastDbUpdatedAtUtc",
                    JsonPropertyName = null
                };

                properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            // Well at index 5 nests a whole entity graph. Its converter is resolved through
            // options, so Well metadata must be obtainable from the same options, which the
            // wellInfo cache and the list caches support.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.Well>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(ReportViewState),
                    Converter = null,
                    Getter = static obj => ((ReportViewState)obj).Well,
                    Setter = static (obj, value) => ((ReportViewState)obj).Well = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Well",
                    JsonPropertyName = null
                };

                properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            // Report at index 6 nests the DailyReport graph in the same way as Well.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.DailyReport>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(ReportViewState),
                    Converter = null,
                    Getter = static obj => ((ReportViewState)obj).Report,
                    Setter = static (obj, value) => ((ReportViewState)obj).Report = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Report",
                    JsonPropertyName = null
                };

                properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            // The returned array's order is the order the library sees the properties in.
            // SerializeReportDraft writes them in the same sequence.
            return properties;
        }

        /// <summary>
        /// Direct writer registered as the SerializeHandler. It emits the seven properties in table
        /// order. The property names come from this context's name fields rather than from strings
        /// built on each call.
        /// </summary>
        private void SerializeReportDraft(global::System.Text.Json.Utf8JsonWriter writer, ReportViewState value)
        {
            // A null envelope produces the JSON literal null and no object at all.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Every WriteStartObject needs the matching WriteEndObject below, or the writer's
            // output is left unbalanced.
            writer.WriteStartObject();

            // WriteString with a DateTime writes it as an ISO 8601 string, the form the DateTime
            // converter reads back.
            writer.WriteString(savedAtUtcName, value.SavedAtUtc);
            // Writes the Guid as a string in its default hyphenated 36-character form.
            writer.WriteString(wellIdName, value.WellId);
            writer.WriteString(reportIdName, value.ReportId);
            // If SelectedTab is null, the writer emits JSON null for this property instead of a
            // string.
            writer.WriteString(selectedTabName, value.SelectedTab);
            // Utf8JsonWriter has no WriteString overload for DateTime?, so the name is written
            // first and the value goes through the NullableDateTime metadata. A null becomes JSON
            // null, and a set value becomes the same ISO 8601 text as SavedAtUtc.
            writer.WritePropertyName(lastDbUpdatedAtUtcName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.LastDbUpdatedAtUtc, NullableDateTime);
            // Well and Report are written by this context's WriteWell and WriteDailyReport helpers
            // after their names. Each helper must write exactly one JSON value, or the surrounding
            // object becomes malformed.
            writer.WritePropertyName(wellName);
            this.WriteWell(writer, value.Well);
            writer.WritePropertyName(reportName);
            this.WriteDailyReport(writer, value.Report);

            // Closes the object opened above, leaving the writer positioned after the envelope.
            writer.WriteEndObject();
        }

        /// <summary>Defines the source generated JSON serialization contract metadata for a given type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.BenchmarkRow> BenchmarkRow
        {
            // Same lazy caching for BenchmarkRow, which is also the element type behind the
            // benchmarkRowListInfo cache.
            get => benchmarkRowInfo ?? (benchmarkRowInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.BenchmarkRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.BenchmarkRow)));
        }
    }
}
#pragma warning restore CS0618
