namespace VeldaNex.Data;

[global::System.Text.Json.Serialization.JsonSourceGenerationOptions(
    global::System.Text.Json.JsonSerializerDefaults.General,
    GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata,
    PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]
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
[global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "8.0.15.2219")]
internal partial class SoldeVanDbJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    private static readonly global::System.Text.Json.JsonSerializerOptions s_defaultOptions = new()
    {
        PropertyNamingPolicy = global::System.Text.Json.JsonNamingPolicy.CamelCase,
    };

    /// <summary>
    /// The default <see cref="global::System.Text.Json.JsonSerializerOptions"/> and rules that this context was generated with.
    /// </summary>
    public static global::VeldaNex.Data.SoldeVanDbJsonContext Default { get; } = new global::VeldaNex.Data.SoldeVanDbJsonContext(new global::System.Text.Json.JsonSerializerOptions(s_defaultOptions));

    /// <summary>
    /// The source-generated options associated with this context.
    /// </summary>
    protected override global::System.Text.Json.JsonSerializerOptions? GeneratedSerializerOptions { get; } = s_defaultOptions;

    public SoldeVanDbJsonContext() : base(null)
    {
    }

    public SoldeVanDbJsonContext(global::System.Text.Json.JsonSerializerOptions options) : base(options)
    {
    }

    private static bool TryGetTypeInfoForRuntimeCustomConverter<TJsonMetadataType>(global::System.Text.Json.JsonSerializerOptions options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<TJsonMetadataType> jsonTypeInfo)
    {
        global::System.Text.Json.Serialization.JsonConverter? converter = GetRuntimeConverterForType(typeof(TJsonMetadataType), options);
        if (converter != null)
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, converter);
            return true;
        }
        jsonTypeInfo = null;
        return false;
    }

    private static global::System.Text.Json.Serialization.JsonConverter? GetRuntimeConverterForType(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
    {
        for (int i = 0; i < options.Converters.Count; i++)
        {
            global::System.Text.Json.Serialization.JsonConverter? converter = options.Converters[i];
            if (converter?.CanConvert(type) == true)
            {
                return ExpandConverter(type, converter, options, validateCanConvert: false);
            }
        }

        return null;
    }

    private static global::System.Text.Json.Serialization.JsonConverter? ExpandConverter(global::System.Type type, global::System.Text.Json.Serialization.JsonConverter converter, global::System.Text.Json.JsonSerializerOptions options, bool validateCanConvert = true)
    {
        if (validateCanConvert && !converter.CanConvert(type))
        {
            throw new global::System.InvalidOperationException(string.Format("The converter '{0}' is not compatible with the type '{1}'.", converter.GetType(), type));
        }

        if (converter is global::System.Text.Json.Serialization.JsonConverterFactory factory)
        {
            converter = factory.CreateConverter(type, options)!;
            if (converter is null or global::System.Text.Json.Serialization.JsonConverterFactory)
            {
                throw new global::System.InvalidOperationException(string.Format("The converter '{0}' cannot return null or a JsonConverterFactory instance.", factory.GetType()));
            }
        }

        return converter;
    }

    /// <summary>
    /// Gets metadata for the specified type.
    /// </summary>
    /// <param name="type">The type to get metadata for.</param>
    /// <returns>The JSON metadata for the specified type, or <see langword="null" /> if the type is not supported.</returns>
    public override global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? GetTypeInfo(global::System.Type type)
    {
        Options.TryGetTypeInfo(type, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? typeInfo);
        return typeInfo;
    }

    global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver.GetTypeInfo(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
    {
        if (type == typeof(bool))
        {
            return Create_Boolean(options);
        }

        if (type == typeof(decimal))
        {
            return Create_Decimal(options);
        }

        if (type == typeof(decimal?))
        {
            return Create_NullableDecimal(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.BenchmarkRow))
        {
            return Create_BenchmarkRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.BitRecord))
        {
            return Create_BitRecord(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.CasedHoleRow))
        {
            return Create_CasedHoleRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.CalvorixReportMeta))
        {
            return Create_CalvorixReportMeta(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.ConcentrationProductRow))
        {
            return Create_ConcentrationProductRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.ConcentrationReportData))
        {
            return Create_ConcentrationReportData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.CuttingsRetentionTest))
        {
            return Create_CuttingsRetentionTest(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.DisplacementReading))
        {
            return Create_DisplacementReading(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.DrillStringRow))
        {
            return Create_DrillStringRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.ExtraTestRow))
        {
            return Create_ExtraTestRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.FenmeRixCumulative))
        {
            return Create_FenmeRixCumulative(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.FenmeRixReportData))
        {
            return Create_FenmeRixReportData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.FiltrationRow))
        {
            return Create_FiltrationRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.InventoryReportData))
        {
            return Create_InventoryReportData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.InventoryTotals))
        {
            return Create_InventoryTotals(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.LeaseVolume))
        {
            return Create_LeaseVolume(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.LossClassification))
        {
            return Create_LossClassification(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.MptTankRow))
        {
            return Create_MptTankRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.MudSampleData))
        {
            return Create_MudSampleData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.MudSolidsConstants))
        {
            return Create_MudSolidsConstants(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.MudSpecificationData))
        {
            return Create_MudSpecificationData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.MudProperties))
        {
            return Create_MudProperties(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.OpenHoleRow))
        {
            return Create_OpenHoleRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.PitEntry))
        {
            return Create_PitEntry(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.PremixSummaryRow))
        {
            return Create_PremixSummaryRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.PremixVolumes))
        {
            return Create_PremixVolumes(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.ProductInventoryRow))
        {
            return Create_ProductInventoryRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.PumpColumn))
        {
            return Create_PumpColumn(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.PumpReportData))
        {
            return Create_PumpReportData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.ScreenInventoryRow))
        {
            return Create_ScreenInventoryRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.ServiceRow))
        {
            return Create_ServiceRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.ShakerScreenRow))
        {
            return Create_ShakerScreenRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.SolidsControlUnit))
        {
            return Create_SolidsControlUnit(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.SolidsEquipmentRow))
        {
            return Create_SolidsEquipmentRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.SpacerRow))
        {
            return Create_SpacerRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.SurveyStation))
        {
            return Create_SurveyStation(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.TimeDistributionRow))
        {
            return Create_TimeDistributionRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings))
        {
            return Create_VolumeCalcSettings(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals))
        {
            return Create_VolumeFooterTotals(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.VolumeLine))
        {
            return Create_VolumeLine(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.VolumeReportData))
        {
            return Create_VolumeReportData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.VolumeSummaryRow))
        {
            return Create_VolumeSummaryRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WasteTransaction))
        {
            return Create_WasteTransaction(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellCatalogPackage))
        {
            return Create_WellCatalogPackage(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellCatalogProduct))
        {
            return Create_WellCatalogProduct(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellCatalogService))
        {
            return Create_WellCatalogService(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellGeneralData))
        {
            return Create_WellGeneralData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellInventoryData))
        {
            return Create_WellInventoryData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellPlanData))
        {
            return Create_WellPlanData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellPlanRow))
        {
            return Create_WellPlanRow(options);
        }

        if (type == typeof(global::VeldaNex.Core.Entities.WellReportData))
        {
            return Create_WellReportData(options);
        }

        if (type == typeof(global::VeldaNex.Core.Geology.FormationInterval))
        {
            return Create_FormationInterval(options);
        }

        if (type == typeof(global::VeldaNex.Core.Import.ExcelFieldMapping))
        {
            return Create_ExcelFieldMapping(options);
        }

        if (type == typeof(global::VeldaNex.Core.Import.ExcelImportProvenance))
        {
            return Create_ExcelImportProvenance(options);
        }

        if (type == typeof(global::VeldaNex.Core.Import.ExcelSourceCell))
        {
            return Create_ExcelSourceCell(options);
        }

        if (type == typeof(global::VeldaNex.Core.Import.ExcelSourceSheet))
        {
            return Create_ExcelSourceSheet(options);
        }

        if (type == typeof(global::VeldaNex.Core.Import.ExcelValueTransform))
        {
            return Create_ExcelValueTransform(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<decimal?>))
        {
            return Create_ListNullableDecimal(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>))
        {
            return Create_ListBenchmarkRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>))
        {
            return Create_ListCasedHoleRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>))
        {
            return Create_ListConcentrationProductRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>))
        {
            return Create_ListCuttingsRetentionTest(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>))
        {
            return Create_ListDisplacementReading(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>))
        {
            return Create_ListDrillStringRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>))
        {
            return Create_ListExtraTestRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>))
        {
            return Create_ListFiltrationRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>))
        {
            return Create_ListLossClassification(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>))
        {
            return Create_ListMptTankRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>))
        {
            return Create_ListMudSampleData(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>))
        {
            return Create_ListOpenHoleRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>))
        {
            return Create_ListPitEntry(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>))
        {
            return Create_ListProductInventoryRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>))
        {
            return Create_ListPumpColumn(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>))
        {
            return Create_ListScreenInventoryRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>))
        {
            return Create_ListServiceRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow>))
        {
            return Create_ListShakerScreenRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsControlUnit>))
        {
            return Create_ListSolidsControlUnit(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsEquipmentRow>))
        {
            return Create_ListSolidsEquipmentRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SpacerRow>))
        {
            return Create_ListSpacerRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SurveyStation>))
        {
            return Create_ListSurveyStation(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>))
        {
            return Create_ListTimeDistributionRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>))
        {
            return Create_ListVolumeLine(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>))
        {
            return Create_ListWasteTransaction(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>))
        {
            return Create_ListWellCatalogPackage(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>))
        {
            return Create_ListWellCatalogProduct(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>))
        {
            return Create_ListWellCatalogService(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>))
        {
            return Create_ListWellPlanRow(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>))
        {
            return Create_ListFormationInterval(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>))
        {
            return Create_ListExcelFieldMapping(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>))
        {
            return Create_ListExcelSourceCell(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>))
        {
            return Create_ListExcelSourceSheet(options);
        }

        if (type == typeof(global::System.Collections.Generic.List<string>))
        {
            return Create_ListString(options);
        }

        if (type == typeof(global::System.DateOnly))
        {
            return Create_DateOnly(options);
        }

        if (type == typeof(global::System.DateOnly?))
        {
            return Create_NullableDateOnly(options);
        }

        if (type == typeof(int))
        {
            return Create_Int32(options);
        }

        if (type == typeof(int?))
        {
            return Create_NullableInt32(options);
        }

        if (type == typeof(string))
        {
            return Create_String(options);
        }

        return null;
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> Create_ListExcelSourceSheet(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> collectionInfo = new()
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>(),
                SerializeHandler = null     };
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>, global::VeldaNex.Core.Import.ExcelSourceSheet>(options, collectionInfo);

            jsonTypeInfo.NumberHandling = default;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> ListString
    {
        get => _ListString ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<string>));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> Create_ListString(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<string>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<string>> collectionInfo = new()
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<string>(),
                SerializeHandler = null     };
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<string>, string>(options, collectionInfo);

            jsonTypeInfo.NumberHandling = default;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> DateOnly
    {
        get => _DateOnly ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly>)Options.GetTypeInfo(typeof(global::System.DateOnly));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> Create_DateOnly(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.DateOnly>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> jsonTypeInfo))
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateOnly>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateOnlyConverter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> NullableDateOnly
    {
        get => _NullableDateOnly ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>>)Options.GetTypeInfo(typeof(global::System.Nullable<global::System.DateOnly>));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> Create_NullableDateOnly(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<global::System.DateOnly>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.JsonConverter? converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateOnly>(options);
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::System.DateOnly>>(options, converter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Int32
    {
        get => _Int32 ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int>)Options.GetTypeInfo(typeof(int));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Create_Int32(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<int>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> jsonTypeInfo))
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<int>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.Int32Converter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>> NullableInt32
    {
        get => _NullableInt32 ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>>)Options.GetTypeInfo(typeof(global::System.Nullable<int>));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>> Create_NullableInt32(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<int>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.JsonConverter? converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<int>(options);
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<int>>(options, converter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> String
    {
        get => _String ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string>)Options.GetTypeInfo(typeof(string));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> Create_String(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<string>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> jsonTypeInfo))
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<string>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.StringConverter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
