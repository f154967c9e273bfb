/*
 * Builds System.Text.Json metadata for several VeldaNex types: the four serialized properties of
 * ExcelSourceSheet, the ExcelValueTransform enum, and List types holding nullable decimals or
 * entity rows. Each public JsonTypeInfo property fetches its metadata once through
 * Options.GetTypeInfo, casts it to the typed form and caches it in a backing field with ??=, so
 * later reads return the same instance. Each Create_ method first lets a converter registered in
 * the options take over the type. Only when none is registered does it build enum or list metadata
 * itself, and in both cases it stamps this context as the originating resolver.
 */
#pragma warning disable CS0162, CS0219, CS1591, CS8073, CS8765, SYSLIB1037

namespace VeldaNex.Data
{
    using global::System;
    using global::System.Buffers;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Converters;
    using global::System.Text.Json.Serialization.Metadata;

    internal partial class SoldeVanDbJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Returns one JsonPropertyInfo per serialized ExcelSourceSheet member, in a fixed order:
        /// Name, Cells, MergedRanges, Hidden. Each entry reads and writes the member through a
        /// static lambda that casts the untyped object to ExcelSourceSheet, so passing any other
        /// type fails with an InvalidCastException. Adding a member to the class means growing the
        /// array and adding a matching entry here, or that member is neither written nor read.
        /// </summary>
        private static JsonPropertyInfo[] ExcelSourceSheetPropInit(JsonSerializerOptions options)
        {
            // The size must equal the number of entries filled below; an extra slot would stay
            // null, and a missing one makes the last assignment throw IndexOutOfRangeException.
            var properties = new JsonPropertyInfo[4];

            // Name is a plain string property. PropertyName holds the member name, and
            // JsonPropertyName is null, so the JSON key comes from the options' naming policy, or
            // stays "Name" when no policy is set.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Name!,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null,
            };

            // CreatePropertyInfo binds these values to the given options, so inherited settings
            // such as naming policy and ignore rules come from those options.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Cells is a List of ExcelSourceCell. Because Converter is null, the list and each
            // cell are handled by whatever metadata the options resolve for those types.
            var info1 = new JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>
            {
                // Because IgnoreCondition is null, whether a null Cells list is written falls back
                // to the options' default ignore condition.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Cells!,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Cells = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Cells",
                JsonPropertyName = null,
            };

            // Slot 1 keeps Cells directly after Name in the returned array.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            // MergedRanges is stored as a list of plain strings. Nothing here parses or checks the
            // range text, so any string round-trips unchanged.
            var info2 = new JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                // The setter replaces the whole list on read instead of adding to an existing one,
                // so a MergedRanges instance set by the constructor is discarded when JSON
                // supplies the property.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).MergedRanges!,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).MergedRanges = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MergedRanges",
                JsonPropertyName = null,
            };

            // Slot 2 holds MergedRanges.
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            // Hidden is a non-nullable bool, so a JSON null for this key cannot be stored and
            // fails when reading. The trailing ! in its getter and setter only silences
            // nullability warnings and does not change the value.
            var info3 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Hidden!,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Hidden = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Hidden",
                JsonPropertyName = null,
            };

            // Slot 3 is the last one and fills the four-element array.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            // The caller receives the array as built. Its order is the order these entries were
            // created in above.
            return properties;
        }
        /// <summary>
        /// The first read calls Options.GetTypeInfo and casts the result. The ??= stores it, so
        /// every later read returns the cached instance without consulting the options again.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform> ExcelValueTransform { get { return this._ExcelValueTransform ??= (JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform>)this.Options.GetTypeInfo(typeof(global::VeldaNex.Core.Import.ExcelValueTransform)); } }

        /// <summary>
        /// Builds the ExcelValueTransform metadata for the given options.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform> Create_ExcelValueTransform(JsonSerializerOptions options)
        {
            // A converter for ExcelValueTransform registered in options, for example one that
            // writes enum names as strings, takes precedence, and the fallback below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Import.ExcelValueTransform>(options, out var jsonTypeInfo))
            {
                // Fallback: the library's enum converter, which by default writes and reads the
                // enum's underlying numeric value rather than its name.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::VeldaNex.Core.Import.ExcelValueTransform>(options, JsonMetadataServices.GetEnumConverter<global::VeldaNex.Core.Import.ExcelValueTransform>(options));
            }

            // Setting OriginatingResolver records that this context produced the metadata, on both
            // the custom-converter path and the fallback path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// This is the cached accessor for List of nullable decimal. Elements may be numbers or
        /// JSON null, so reading [1.5, null] gives a two-item list with 1.5 and a null entry.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::System.Nullable<decimal>>> ListNullableDecimal { get { return this._ListNullableDecimal ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::System.Nullable<decimal>>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::System.Nullable<decimal>>)); } }

        /// <summary>
        /// Builds list metadata whose element type is decimal?, so element handling comes from the
        /// options' metadata for nullable decimal.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::System.Nullable<decimal>>> Create_ListNullableDecimal(JsonSerializerOptions options)
        {
            // A converter registered in the options for this exact list type replaces the default
            // list handling.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::System.Nullable<decimal>>>(options, out var jsonTypeInfo))
            {
                // ObjectCreator starts deserialization with an empty List and adds elements in
                // JSON order. With SerializeHandler null, writing goes through the converter-based
                // path, not a dedicated fast writer.
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::System.Nullable<decimal>>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::System.Nullable<decimal>>(),
                    SerializeHandler = null
                };

                // CreateListInfo takes the list type and its element type as separate type
                // arguments, and the two must agree.
                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::System.Nullable<decimal>>, global::System.Nullable<decimal>>(options, collectionInfo);
                // A null NumberHandling inherits the options' setting. Unless the options allow
                // it, a quoted number such as "1.5" inside the array is rejected when reading.
                jsonTypeInfo.NumberHandling = null;
            }

            // The context is stamped on whichever metadata was chosen above.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of BenchmarkRow. It follows the same first-read
        /// lookup through Options.GetTypeInfo, then cached reuse.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>> ListBenchmarkRow { get { return this._ListBenchmarkRow ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>)); } }

        /// <summary>
        /// Element handling for each BenchmarkRow comes from the metadata the options resolve for
        /// that row type, not from anything set here.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>> Create_ListBenchmarkRow(JsonSerializerOptions options)
        {
            // A custom converter for this list type in the options wins over the default list
            // metadata.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>>
                {
                    // Deserialization starts from a new empty list, so an empty JSON array yields
                    // an empty list, not null.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>, global::VeldaNex.Core.Entities.BenchmarkRow>(options, collectionInfo);
                // NumberHandling is left to the options, the same as for every list built in this
                // class.
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of CasedHoleRow. It uses the same lazy lookup and
        /// caching as the other list properties.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>> ListCasedHoleRow { get { return this._ListCasedHoleRow ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>)); } }

        /// <summary>
        /// Builds default list metadata for CasedHoleRow unless a registered converter takes over.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>> Create_ListCasedHoleRow(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>>
                {
                    // Each read of an array creates a fresh list, so results never share a list
                    // instance.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>, global::VeldaNex.Core.Entities.CasedHoleRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of ConcentrationProductRow.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>> ListConcentrationProductRow { get { return this._ListConcentrationProductRow ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>)); } }

        /// <summary>
        /// The list handling is the same as the other row lists, with only the element type
        /// changed.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>> Create_ListConcentrationProductRow(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>>
                {
                    // A fresh, empty list is created per deserialized array, and elements are
                    // appended in document order.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>, global::VeldaNex.Core.Entities.ConcentrationProductRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of CuttingsRetentionTest.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>> ListCuttingsRetentionTest { get { return this._ListCuttingsRetentionTest ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>)); } }

        /// <summary>
        /// Builds list metadata for CuttingsRetentionTest elements, falling back to default list
        /// handling only when no converter is registered.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>> Create_ListCuttingsRetentionTest(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>>
                {
                    // Elements keep their JSON array order in the resulting list.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>, global::VeldaNex.Core.Entities.CuttingsRetentionTest>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of DisplacementReading.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>> ListDisplacementReading { get { return this._ListDisplacementReading ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>)); } }

        /// <summary>
        /// Follows the same pattern: a registered converter wins, otherwise default list metadata
        /// is built, and the result is stamped with this context.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>> Create_ListDisplacementReading(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>>
                {
                    // The list is built empty and filled element by element during reading.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>, global::VeldaNex.Core.Entities.DisplacementReading>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of DrillStringRow.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>> ListDrillStringRow { get { return this._ListDrillStringRow ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>)); } }

        /// <summary>
        /// Builds list metadata for DrillStringRow. Each row's shape is defined by that row type's
        /// own metadata.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>> Create_ListDrillStringRow(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>>
                {
                    // An empty JSON array produces an empty DrillStringRow list.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>, global::VeldaNex.Core.Entities.DrillStringRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of ExtraTestRow.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>> ListExtraTestRow { get { return this._ListExtraTestRow ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>)); } }

        /// <summary>
        /// Builds list metadata for ExtraTestRow under the same converter-first rule.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>> Create_ListExtraTestRow(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>>
                {
                    // The list is created fresh for every deserialized array.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>, global::VeldaNex.Core.Entities.ExtraTestRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of FiltrationRow.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>> ListFiltrationRow { get { return this._ListFiltrationRow ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>)); } }

        /// <summary>
        /// Builds list metadata for FiltrationRow. Number handling is inherited from the options,
        /// as for the other lists.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>> Create_ListFiltrationRow(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>>(options, out var jsonTypeInfo))
            {
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>>
                {
                    // Rows are appended in JSON order to a newly created list.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>(),
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>, global::VeldaNex.Core.Entities.FiltrationRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// This is the cached accessor for List of LossClassification. Like the others, it resolves
        /// through Options.GetTypeInfo on first read and reuses the cached instance afterward.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>> ListLossClassification { get { return this._ListLossClassification ??= (JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>>)this.Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>)); } }
    }
}
