/*
 * Supplies System.Text.Json serialization metadata for the export and import model types, so
 * serializing them needs no runtime discovery of their shape. Each public property caches a
 * JsonTypeInfo that it gets from the context's Options. Options gets that metadata by calling back
 * into the explicit IJsonTypeInfoResolver.GetTypeInfo, which matches the requested type exactly
 * and hands off to the matching Create_ method. Every Create_ method first asks
 * TryGetTypeInfoForRuntimeCustomConverter whether a converter registered in options.Converters
 * claims the type, and builds the built-in list or value metadata only when none does. Warning
 * 8618 is switched off here and restored after the class.
 */
#pragma warning disable 8618 // Non-nullable field is uninitialized.

namespace VeldaNex.Core.Export
{
    internal partial class ExportPresentationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds metadata for List&lt;ExcelSourceSheet&gt;. If a registered converter claims the
        /// list type, that converter handles the whole list as one value. Otherwise the list is
        /// described as a collection, and its elements are resolved separately through the
        /// ExcelSourceSheet entry in the dispatch below.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> Create_ListExcelSourceSheet(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Uses the options passed in rather than the context's own Options, so converters on
            // whichever options instance is resolving are honoured.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> jsonTypeInfo))
            {
                // Reached only when no registered converter claimed the list type; jsonTypeInfo is
                // still null at this point and is assigned below.
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>
                {
                    // Deserialization starts from this empty list and adds each array element in
                    // order.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>(),
                    SerializeHandler = null,
                };

                // CreateListInfo pairs the list type with its element type. The element metadata
                // comes from options, which is why ExcelSourceSheet needs its own entry in the
                // resolver chain.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>, global::VeldaNex.Core.Import.ExcelSourceSheet>(options, collectionInfo);
                // Null means no per-type override, so the options-level NumberHandling setting
                // applies to this list.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, so the metadata names this context as its resolver whether a
            // custom converter or the built-in path produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Lazily caches the List&lt;string&gt; metadata. The first read goes through
        /// Options.GetTypeInfo and stores the cast result, and later reads return the stored field.
        /// Two threads reading at once may both compute it, and the field keeps whichever write
        /// lands last. The cast relies on the resolver answering typeof(List&lt;string&gt;) with a
        /// JsonTypeInfo&lt;List&lt;string&gt;&gt;, which Create_ListString does.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> ListString { get => _ListString ?? (_ListString = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<string>))); }

        /// <summary>
        /// Same shape as Create_ListExcelSourceSheet, with string elements. A converter claiming
        /// List&lt;string&gt; bypasses the collection metadata entirely.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> Create_ListString(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<string>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<string>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<string>(),
                    SerializeHandler = null,
                };

                // Elements are resolved through the String entry, so a converter registered for
                // string also changes how each list element is read and written.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<string>, string>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Same lazy caching as ListString, for DateOnly.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> DateOnly { get => _DateOnly ?? (_DateOnly = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly>)Options.GetTypeInfo(typeof(global::System.DateOnly))); }

        /// <summary>
        /// Without a custom converter, DateOnly uses the library's DateOnlyConverter, which reads
        /// and writes the ISO 8601 calendar-date form with no time part.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> Create_DateOnly(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.DateOnly>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> jsonTypeInfo))
            {
                // Value metadata: the converter handles the whole value, and there are no
                // properties or elements to describe.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateOnly>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateOnlyConverter);
            }
            // Also runs when a custom converter supplied the metadata in
            // TryGetTypeInfoForRuntimeCustomConverter.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Cached separately from DateOnly because Nullable&lt;DateOnly&gt; is a distinct type with
        /// its own metadata.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> NullableDateOnly { get => _NullableDateOnly ?? (_NullableDateOnly = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>>)Options.GetTypeInfo(typeof(global::System.Nullable<global::System.DateOnly>))); }

        /// <summary>
        /// A property of type DateOnly? asks for this type, never for plain DateOnly, so both
        /// entries are needed.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> Create_NullableDateOnly(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<global::System.DateOnly>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateOnly>> jsonTypeInfo))
            {
                // GetNullableConverter wraps the converter that options give for DateOnly. A
                // registered DateOnly converter therefore also governs the non-null case, while
                // JSON null maps to a value with no date.
                global::System.Text.Json.Serialization.JsonConverter<global::System.Nullable<global::System.DateOnly>> defaultConverter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateOnly>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::System.DateOnly>>(options, defaultConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Same lazy caching pattern, for DateTime.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> DateTime { get => _DateTime ?? (_DateTime = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime>)Options.GetTypeInfo(typeof(global::System.DateTime))); }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> Create_DateTime(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.DateTime>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> jsonTypeInfo))
            {
                // The library's DateTimeConverter reads and writes ISO 8601 text.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateTime>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateTimeConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Nullable&lt;DateTime&gt; is looked up independently of DateTime and cached in its own
        /// field.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateTime>> NullableDateTime { get => _NullableDateTime ?? (_NullableDateTime = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateTime>>)Options.GetTypeInfo(typeof(global::System.Nullable<global::System.DateTime>))); }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateTime>> Create_NullableDateTime(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<global::System.DateTime>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::System.DateTime>> jsonTypeInfo))
            {
                // As with DateOnly?, the wrapper reuses whatever converter options resolve for
                // DateTime and adds handling for JSON null.
                global::System.Text.Json.Serialization.JsonConverter<global::System.Nullable<global::System.DateTime>> defaultConverter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateTime>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::System.DateTime>>(options, defaultConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Same lazy caching pattern, for Guid.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> Guid { get => _Guid ?? (_Guid = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid>)Options.GetTypeInfo(typeof(global::System.Guid))); }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> Create_Guid(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Guid>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> jsonTypeInfo))
            {
                // The library's GuidConverter reads and writes Guid values as JSON strings.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Guid>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GuidConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Same lazy caching pattern, for int.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Int32 { get => _Int32 ?? (_Int32 = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int>)Options.GetTypeInfo(typeof(int))); }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Create_Int32(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<int>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> jsonTypeInfo))
            {
                // No NumberHandling is set on this metadata, so the options-level setting decides
                // whether quoted numbers are accepted.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<int>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.Int32Converter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Same lazy caching pattern, for int?.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>> NullableInt32 { get => _NullableInt32 ?? (_NullableInt32 = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>>)Options.GetTypeInfo(typeof(global::System.Nullable<int>))); }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>> Create_NullableInt32(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Nullable<int>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<int>> jsonTypeInfo))
            {
                // Wraps the int converter from options, so JSON null deserializes to an int? with
                // no value instead of failing.
                global::System.Text.Json.Serialization.JsonConverter<global::System.Nullable<int>> defaultConverter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<int>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<int>>(options, defaultConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Same lazy caching pattern, for string.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> String { get => _String ?? (_String = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string>)Options.GetTypeInfo(typeof(string))); }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> Create_String(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<string>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> jsonTypeInfo))
            {
                // The library's StringConverter maps a null string to JSON null and back.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<string>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.StringConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Reports s_defaultOptions through the GeneratedSerializerOptions override. The static
        /// field is already assigned here even though it is declared on the next line, because
        /// static initializers finish before any instance is constructed.
        /// </summary>
        protected override global::System.Text.Json.JsonSerializerOptions? GeneratedSerializerOptions { get; } = s_defaultOptions;
        /// <summary>
        /// A plain default options object shared as a template; Default binds a copy of it rather
        /// than this instance.
        /// </summary>
        private static readonly global::System.Text.Json.JsonSerializerOptions s_defaultOptions = new();
        /// <summary>
        /// Static initializers run in textual order, so s_defaultOptions is assigned before this
        /// line copies it. Moving Default above s_defaultOptions would hand null to the copy
        /// constructor, which throws ArgumentNullException while the type initializes.
        /// </summary>
        public static global::VeldaNex.Core.Export.ExportPresentationJsonContext Default { get; } = new global::VeldaNex.Core.Export.ExportPresentationJsonContext(new global::System.Text.Json.JsonSerializerOptions(s_defaultOptions));

        /// <summary>
        /// Passes no options, leaving the base class to supply Options.
        /// </summary>
        public ExportPresentationJsonContext() : base(null)
        {
        }

        /// <summary>
        /// Binds the caller's options, so Options.GetTypeInfo calls made by the cached properties
        /// come back to this context's resolver.
        /// </summary>
        public ExportPresentationJsonContext(global::System.Text.Json.JsonSerializerOptions options) : base(options)
        {
        }

        /// <summary>
        /// Returns true with value metadata wrapping the first registered converter that claims
        /// TJsonMetadataType. Because value metadata lets the converter handle the whole value,
        /// element metadata is never consulted for a claimed List&lt;T&gt;. On false, the out value
        /// is null, and every Create_ method then assigns it in its if branch before using it.
        /// </summary>
        private static bool TryGetTypeInfoForRuntimeCustomConverter<TJsonMetadataType>(global::System.Text.Json.JsonSerializerOptions options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<TJsonMetadataType> jsonTypeInfo)
        {
            // Takes the non-generic Type because the converter scan works on Type and not on the
            // type parameter.
            global::System.Text.Json.Serialization.JsonConverter? runtimeConverter = GetRuntimeConverterForType(typeof(TJsonMetadataType), options);
            if (runtimeConverter != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, runtimeConverter);
                return true;
            }

            // The out contract requires an assignment; callers decide by the returned bool, not by
            // this null.
            jsonTypeInfo = null;
            return false;
        }

        /// <summary>
        /// Scans options.Converters by index in registration order and returns the first match. For
        /// example, if two converters both claim DateTime, the one added earlier wins. Returns null
        /// when the list is empty or no converter claims the type.
        /// </summary>
        private static global::System.Text.Json.Serialization.JsonConverter? GetRuntimeConverterForType(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
        {
            for (int i = 0; i < options.Converters.Count; i++)
            {
                global::System.Text.Json.Serialization.JsonConverter? converter = options.Converters[i];
                // A null entry yields null from ?., which is not equal to true, so null entries
                // are skipped instead of throwing.
                if (converter?.CanConvert(type) == true)
                {
                    // CanConvert has already returned true, so the check inside ExpandConverter is
                    // turned off to avoid asking twice.
                    return ExpandConverter(type, converter, options, validateCanConvert: false);
                }
            }

            return null;
        }

        /// <summary>
        /// Produces a converter bound to one concrete type. A plain converter comes back unchanged,
        /// and a factory is asked to create the converter for the given type.
        /// </summary>
        private static global::System.Text.Json.Serialization.JsonConverter ExpandConverter(global::System.Type type, global::System.Text.Json.Serialization.JsonConverter converter, global::System.Text.Json.JsonSerializerOptions options, bool validateCanConvert = true)
        {
            // Only callers that leave validateCanConvert at its default of true get this check;
            // the converter scan passes false.
            if (validateCanConvert && !converter.CanConvert(type))
            {
                // The exception message is formatted with the converter's runtime type and the
                // requested type.
                throw new global::System.InvalidOperationException(global::System.String.Format(global::Resources.JsonPropertyNames.zb(), converter.GetType(), type));
            }

            if (converter is global::System.Text.Json.Serialization.JsonConverterFactory factory)
            {
                // A factory can claim many types, so it is asked here for the single converter
                // that serves the requested type.
                converter = factory.CreateConverter(type, options);
                // A factory that returns null or another factory cannot serve as the final
                // converter. This throws while the metadata is being built, not at the first read
                // or write.
                if (converter is null || converter is global::System.Text.Json.Serialization.JsonConverterFactory)
                {
                    throw new global::System.InvalidOperationException(global::System.String.Format(global::Resources.JsonPropertyNames.zC(), factory.GetType()));
                }
            }

            return converter;
        }
        /// <summary>
        /// Public lookup through the bound Options. TryGetTypeInfo reports failure with false and a
        /// null result, so an unsupported type gives null here instead of an exception.
        /// </summary>
        public override global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? GetTypeInfo(global::System.Type type)
        {
            // The bool result is ignored because typeInfo is already null when the lookup fails.
            Options.TryGetTypeInfo(type, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? typeInfo);
            return typeInfo;
        }

        /// <summary>
        /// Resolver entry point called by JsonSerializerOptions. Types are compared by exact
        /// equality, so a subclass of a listed entity, an interface, or a List&lt;T&gt; of an
        /// unlisted T all return null. No two tests match the same type, so their order does not
        /// change the result, though a lookup may run every comparison before matching. Each call
        /// builds fresh metadata from the passed options; caching is left to the options and to the
        /// properties above.
        /// </summary>
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver.GetTypeInfo(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
        {
            // A plain if chain: the first equal type returns its Create_ result, and nothing falls
            // through after a match.
            if (type == typeof(bool))
            {
                return Create_Boolean(options);
            }

            if (type == typeof(decimal))
            {
                return Create_Decimal(options);
            }

            if (type == typeof(global::System.Nullable<decimal>))
            {
                return Create_NullableDecimal(options);
            }

            // Each entity type that appears in collections has its own entry, and a separate
            // List<> entry follows it, because element and list metadata are requested under
            // different types.
            if (type == typeof(global::VeldaNex.Core.Entities.BenchmarkRow))
            {
                return Create_BenchmarkRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::System.Nullable<decimal>>))
            {
                return Create_ListNullableDecimal(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>))
            {
                return Create_ListBenchmarkRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.BitRecord))
            {
                return Create_BitRecord(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.CasedHoleRow))
            {
                return Create_CasedHoleRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>))
            {
                return Create_ListCasedHoleRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.CalvorixReportMeta))
            {
                return Create_CalvorixReportMeta(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.ConcentrationProductRow))
            {
                return Create_ConcentrationProductRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>))
            {
                return Create_ListConcentrationProductRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.ConcentrationReportData))
            {
                return Create_ConcentrationReportData(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.CuttingsRetentionTest))
            {
                return Create_CuttingsRetentionTest(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>))
            {
                return Create_ListCuttingsRetentionTest(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.DailyReport))
            {
                return Create_DailyReport(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>))
            {
                return Create_ListDailyReport(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.DisplacementReading))
            {
                return Create_DisplacementReading(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>))
            {
                return Create_ListDisplacementReading(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.DrillingInfo))
            {
                return Create_DrillingInfo(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.DrillStringRow))
            {
                return Create_DrillStringRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>))
            {
                return Create_ListDrillStringRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.ExtraTestRow))
            {
                return Create_ExtraTestRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>))
            {
                return Create_ListExtraTestRow(options);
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

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>))
            {
                return Create_ListFiltrationRow(options);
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

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>))
            {
                return Create_ListLossClassification(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.MptTankRow))
            {
                return Create_MptTankRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>))
            {
                return Create_ListMptTankRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.MudSampleData))
            {
                return Create_MudSampleData(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>))
            {
                return Create_ListMudSampleData(options);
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

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>))
            {
                return Create_ListOpenHoleRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.PitEntry))
            {
                return Create_PitEntry(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>))
            {
                return Create_ListPitEntry(options);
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

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>))
            {
                return Create_ListProductInventoryRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.PumpColumn))
            {
                return Create_PumpColumn(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>))
            {
                return Create_ListPumpColumn(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.PumpReportData))
            {
                return Create_PumpReportData(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.ScreenInventoryRow))
            {
                return Create_ScreenInventoryRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>))
            {
                return Create_ListScreenInventoryRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.ServiceRow))
            {
                return Create_ServiceRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>))
            {
                return Create_ListServiceRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.ShakerScreenRow))
            {
                return Create_ShakerScreenRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow>))
            {
                return Create_ListShakerScreenRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.SolidsControlUnit))
            {
                return Create_SolidsControlUnit(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsControlUnit>))
            {
                return Create_ListSolidsControlUnit(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.SolidsEquipmentRow))
            {
                return Create_SolidsEquipmentRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsEquipmentRow>))
            {
                return Create_ListSolidsEquipmentRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.SpacerRow))
            {
                return Create_SpacerRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SpacerRow>))
            {
                return Create_ListSpacerRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.SurveyStation))
            {
                return Create_SurveyStation(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SurveyStation>))
            {
                return Create_ListSurveyStation(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.TimeDistributionRow))
            {
                return Create_TimeDistributionRow(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.TimeDistributionRow>))
            {
                return Create_ListTimeDistributionRow(options);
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

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>))
            {
                return Create_ListVolumeLine(options);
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

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction>))
            {
                return Create_ListWasteTransaction(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.Well))
            {
                return Create_Well(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.WellCatalogPackage))
            {
                return Create_WellCatalogPackage(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogPackage>))
            {
                return Create_ListWellCatalogPackage(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.WellCatalogProduct))
            {
                return Create_WellCatalogProduct(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogProduct>))
            {
                return Create_ListWellCatalogProduct(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.WellCatalogService))
            {
                return Create_WellCatalogService(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>))
            {
                return Create_ListWellCatalogService(options);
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

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>))
            {
                return Create_ListWellPlanRow(options);
            }

            if (type == typeof(global::VeldaNex.Core.Entities.WellReportData))
            {
                return Create_WellReportData(options);
            }

            // Geology and Import types are matched the same way as the Entities types, by exact
            // type.
            if (type == typeof(global::VeldaNex.Core.Geology.FormationInterval))
            {
                return Create_FormationInterval(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>))
            {
                return Create_ListFormationInterval(options);
            }

            if (type == typeof(global::VeldaNex.Core.Import.ExcelFieldMapping))
            {
                return Create_ExcelFieldMapping(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>))
            {
                return Create_ListExcelFieldMapping(options);
            }

            if (type == typeof(global::VeldaNex.Core.Import.ExcelImportProvenance))
            {
                return Create_ExcelImportProvenance(options);
            }

            if (type == typeof(global::VeldaNex.Core.Import.ExcelSourceCell))
            {
                return Create_ExcelSourceCell(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>))
            {
                return Create_ListExcelSourceCell(options);
            }

            if (type == typeof(global::VeldaNex.Core.Import.ExcelSourceSheet))
            {
                return Create_ExcelSourceSheet(options);
            }

            if (type == typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>))
            {
                return Create_ListExcelSourceSheet(options);
            }

            if (type == typeof(global::VeldaNex.Core.Import.ExcelValueTransform))
            {
                return Create_ExcelValueTransform(options);
            }

            // From here to the end, the entries map to the Create_ methods defined in this class,
            // each reached for exactly its own type.
            if (type == typeof(global::System.Collections.Generic.List<string>))
            {
                return Create_ListString(options);
            }

            // DateOnly and DateOnly? are separate entries because typeof(Nullable<DateOnly>) never
            // equals typeof(DateOnly).
            if (type == typeof(global::System.DateOnly))
            {
                return Create_DateOnly(options);
            }

            if (type == typeof(global::System.Nullable<global::System.DateOnly>))
            {
                return Create_NullableDateOnly(options);
            }

            if (type == typeof(global::System.DateTime))
            {
                return Create_DateTime(options);
            }

            if (type == typeof(global::System.Nullable<global::System.DateTime>))
            {
                return Create_NullableDateTime(options);
            }

            if (type == typeof(global::System.Guid))
            {
                return Create_Guid(options);
            }

            // int and int? are likewise distinct; a request for int? never matches this test.
            if (type == typeof(int))
            {
                return Create_Int32(options);
            }

            if (type == typeof(global::System.Nullable<int>))
            {
                return Create_NullableInt32(options);
            }

            if (type == typeof(string))
            {
                return Create_String(options);
            }

            // Null tells the options that this resolver does not know the type. The options then
            // report it as unsupported, or consult another resolver if one is combined with this
            // context.
            return null;
        }
    }
}
#pragma warning restore 8618
