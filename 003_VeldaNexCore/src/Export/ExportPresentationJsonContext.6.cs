/*
 * Supplies System.Text.Json metadata for two export types: the report container FenmeRixReportData
 * and its FiltrationRow entries, so that they serialize through explicit getters, setters and
 * constructors rather than reflection. FenmeRixReportDataPropInit describes the container's
 * members, and FiltrationRow is one of the element types listed there. The FiltrationRow property
 * fetches and caches that type's metadata from Options. Create_FiltrationRow builds the metadata,
 * with FiltrationRowPropInit supplying the row's own properties. Both parts read the same
 * JsonSerializerOptions, so a converter or naming setting there applies across the whole report.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;
using Resources;

namespace VeldaNex.Core.Export;

internal partial class ExportPresentationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Builds the property metadata for FenmeRixReportData, one entry per serialized member. The
    /// array order sets the order in which the properties are written to JSON, so reordering
    /// entries changes the exported layout but not what can be read back. Every JSON name comes
    /// from JsonPropertyNames rather than a literal, and JsonPropertyName stays null, so renaming a
    /// member in the output means changing those methods, not this list. Converter null means each
    /// property's converter is resolved from the options by its declared type. IgnoreCondition
    /// default means a null list or a null Cumulative is still written unless the options say
    /// otherwise. Cumulative is the only single object here; the other members are lists.
    /// </summary>
    private static JsonPropertyInfo[] FenmeRixReportDataPropInit(JsonSerializerOptions options) =>
        [
            JsonMetadataServices.CreatePropertyInfo<List<SolidsControlUnit>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).SolidsUnits,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).SolidsUnits = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.SolidsUnits(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<ShakerScreenRow>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).ShakerScreens,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).ShakerScreens = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.ShakerScreens(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<ScreenInventoryRow>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).ScreenInventory,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).ScreenInventory = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.ScreenInventory(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<LossClassification>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).LossClasses,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).LossClasses = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.LossClasses(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<BenchmarkRow>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).Benchmarks,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).Benchmarks = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.Benchmarks(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<CuttingsRetentionTest>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).RetentionTests,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).RetentionTests = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.RetentionTests(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<WasteTransaction>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).Waste,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).Waste = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.Waste(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<DisplacementReading>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).Displacement,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).Displacement = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.Displacement(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<SpacerRow>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).Spacers,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).Spacers = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.Spacers(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<FiltrationRow>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).Filtration,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).Filtration = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.Filtration(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<MptTankRow>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).MptTanks,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).MptTanks = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.MptTanks(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<List<ExtraTestRow>>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).ExtraTests,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).ExtraTests = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.ExtraTests(),
                JsonPropertyName = null,
            }),
            JsonMetadataServices.CreatePropertyInfo<FenmeRixCumulative>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(FenmeRixReportData),
                Converter = null,
                Getter = static obj => ((FenmeRixReportData)obj).Cumulative,
                Setter = static (obj, value) => ((FenmeRixReportData)obj).Cumulative = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = JsonPropertyNames.Cumulative(),
                JsonPropertyName = null,
            }),
        ];

    /// <summary>
    /// Typed accessor for FiltrationRow metadata, for callers that want to pass a
    /// JsonTypeInfo&lt;FiltrationRow&gt; straight to JsonSerializer instead of a type. The backing
    /// field _FiltrationRow is filled on first use and then returned as is, so later changes to the
    /// resolver chain do not reach this accessor.
    /// </summary>
    public JsonTypeInfo<FiltrationRow> FiltrationRow
    {
        // The ??= style assignment means only the first get calls Options.GetTypeInfo, and later
        // gets reuse the field. The cast is valid because GetTypeInfo for a concrete type returns
        // the generic JsonTypeInfo of that type. If no resolver in the options can handle
        // FiltrationRow, GetTypeInfo throws, so a context wired to the wrong options fails here
        // rather than returning null.
        get => _FiltrationRow ?? (_FiltrationRow = 
            (JsonTypeInfo<FiltrationRow>)Options.GetTypeInfo(typeof(FiltrationRow)));
    }

    /// <summary>
    /// Builds the metadata for FiltrationRow against the given options. It takes one of two paths:
    /// it reuses a type info tied to a converter supplied at run time, or it describes the row as a
    /// plain object whose members come from FiltrationRowPropInit. Either way the result is stamped
    /// with this context as its source before it is returned.
    /// </summary>
    private JsonTypeInfo<FiltrationRow> Create_FiltrationRow(JsonSerializerOptions options)
    {
        // When this reports true, the type info it hands back is kept as is, and none of the
        // object metadata below is built. A converter registered through the options therefore
        // takes precedence over the property list, and FiltrationRowPropInit is never called for
        // that options instance.
        if (!TryGetTypeInfoForRuntimeCustomConverter<FiltrationRow>(options, out JsonTypeInfo<FiltrationRow> jsonTypeInfo))
        {
            // ObjectCreator uses the parameterless constructor, so reading JSON creates an empty
            // row and then fills it through the property setters. Both constructor-parameter
            // entries are null, so no JSON value is ever bound to a constructor argument.
            // PropertyMetadataInitializer ignores its argument and captures the outer options,
            // which keeps the property metadata tied to the same options as this type info.
            // SerializeHandler null means writing also goes through that property metadata, so
            // property order and names follow FiltrationRowPropInit.
            JsonObjectInfoValues<FiltrationRow> objectInfo = new ()
            {
                ObjectCreator = static () => new FiltrationRow(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => FiltrationRowPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = null
            };
            // Turns the description above into a JsonTypeInfo<FiltrationRow> bound to these
            // options. The property initializer is held as a delegate here, so a problem inside
            // FiltrationRowPropInit shows up when the properties are first needed rather than at
            // this call.
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // NumberHandling is nullable, so default clears any type-level setting. Numbers in a
            // FiltrationRow then follow the NumberHandling configured on the options, unless a
            // single property sets its own.
            jsonTypeInfo.NumberHandling = default;
        }
        // Runs on both branches, so a type info obtained through the converter path also records
        // this context as the resolver that produced it. That tag links the returned metadata back
        // to this context when options combine several resolvers.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
