namespace App.Infrastructure.Data {
    using VeldaNex.Core.Entities;
    using VeldaNex.Core.Import;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    internal partial class FileReportDraftJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> Create_ListWellCatalogService(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> jsonTypeInfo)) {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>> {
                    ObjectCreator = static () => {
                        return new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>();
                    },
                    SerializeHandler = ListWellCatalogServiceSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>, global::VeldaNex.Core.Entities.WellCatalogService>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private void ListWellCatalogServiceSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellCatalogService>? value) {
            if (value == null) {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            int i;
            int count = value.Count;
            for (i = 0; i < count; i++) {
                WellCatalogServiceSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> ListWellPlanRow => _ListWellPlanRow ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> Create_ListWellPlanRow(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> jsonTypeInfo)) {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> {
                    ObjectCreator = static () => {
                        return new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>();
                    },
                    SerializeHandler = ListWellPlanRowSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>, global::VeldaNex.Core.Entities.WellPlanRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private void ListWellPlanRowSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>? value) {
            if (value == null) {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            int i;
            int count = value.Count;
            for (i = 0; i < count; i++) {
                WellPlanRowSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> ListFormationInterval => _ListFormationInterval ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> Create_ListFormationInterval(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> jsonTypeInfo)) {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> {
                    ObjectCreator = static () => {
                        return new global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>();
                    },
                    SerializeHandler = ListFormationIntervalSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>, global::VeldaNex.Core.Geology.FormationInterval>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private void ListFormationIntervalSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>? value) {
            if (value == null) {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            int i;
            int count = value.Count;
            for (i = 0; i < count; i++) {
                FormationIntervalSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> ListExcelFieldMapping => _ListExcelFieldMapping ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> Create_ListExcelFieldMapping(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> jsonTypeInfo)) {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> {
                    ObjectCreator = static () => {
                        return new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>();
                    },
                    SerializeHandler = ListExcelFieldMappingSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>, global::VeldaNex.Core.Import.ExcelFieldMapping>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private void ListExcelFieldMappingSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>? value) {
            if (value == null) {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            int i;
            int count = value.Count;
            for (i = 0; i < count; i++) {
                ExcelFieldMappingSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> ListExcelSourceCell => _ListExcelSourceCell ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> Create_ListExcelSourceCell(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> jsonTypeInfo)) {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> {
                    ObjectCreator = static () => {
                        return new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>();
                    },
                    SerializeHandler = ListExcelSourceCellSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>, global::VeldaNex.Core.Import.ExcelSourceCell>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private void ListExcelSourceCellSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>? value) {
            if (value == null) {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            int i;
            int count = value.Count;
            for (i = 0; i < count; i++) {
                ExcelSourceCellSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> ListExcelSourceSheet => _ListExcelSourceSheet ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> Create_ListExcelSourceSheet(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> jsonTypeInfo)) {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> {
                    ObjectCreator = static () => {
                        return new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>();
                    },
                    SerializeHandler = ListExcelSourceSheetSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>, global::VeldaNex.Core.Import.ExcelSourceSheet>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private void ListExcelSourceSheetSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>? value) {
            if (value == null) {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            int i;
            int count = value.Count;
            for (i = 0; i < count; i++) {
                ExcelSourceSheetSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> ListString => _ListString ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<string>));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> Create_ListString(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<string>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> jsonTypeInfo)) {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<string>> {
                    ObjectCreator = static () => {
                        return new global::System.Collections.Generic.List<string>();
                    },
                    SerializeHandler = ListStringSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<string>, string>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private void ListStringSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<string>? value) {
            if (value == null) {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            int count = value.Count;
            for (int i = 0; i < count; i++) {
                writer.WriteStringValue(value[i]);
            }

            writer.WriteEndArray();
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> DateOnly => _DateOnly ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly>)Options.GetTypeInfo(typeof(global::System.DateOnly));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> Create_DateOnly(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.DateOnly>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> jsonTypeInfo)) {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateOnly>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateOnlyConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?> NullableDateOnly => _NullableDateOnly ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?>)Options.GetTypeInfo(typeof(global::System.DateOnly?));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?> Create_NullableDateOnly(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.DateOnly?>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?> jsonTypeInfo)) {
                global::System.Text.Json.Serialization.JsonConverter<global::System.DateOnly?> converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateOnly>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateOnly?>(options, converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> DateTime => _DateTime ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime>)Options.GetTypeInfo(typeof(global::System.DateTime));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> Create_DateTime(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.DateTime>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> jsonTypeInfo)) {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateTime>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateTimeConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?> NullableDateTime => _NullableDateTime ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?>)Options.GetTypeInfo(typeof(global::System.DateTime?));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?> Create_NullableDateTime(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.DateTime?>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?> jsonTypeInfo)) {
                global::System.Text.Json.Serialization.JsonConverter<global::System.DateTime?> converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateTime>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateTime?>(options, converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> Guid => _Guid ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid>)Options.GetTypeInfo(typeof(global::System.Guid));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> Create_Guid(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Guid>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> jsonTypeInfo)) {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Guid>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GuidConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Int32 => _Int32 ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int>)Options.GetTypeInfo(typeof(int));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Create_Int32(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<int>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> jsonTypeInfo)) {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<int>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.Int32Converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> NullableInt32 => _NullableInt32 ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?>)Options.GetTypeInfo(typeof(int?));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> Create_NullableInt32(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<int?>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> jsonTypeInfo)) {
                global::System.Text.Json.Serialization.JsonConverter<int?> converter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<int>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<int?>(options, converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.String> String => _String ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.String>)Options.GetTypeInfo(typeof(global::System.String));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.String> Create_String(global::System.Text.Json.JsonSerializerOptions options) {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.String>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.String> jsonTypeInfo)) {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.String>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.StringConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        protected override global::System.Text.Json.JsonSerializerOptions GeneratedSerializerOptions { get; } = s_defaultOptions;

        /// <summary>
        /// Initializes a new instance of the source generation context with the provided options.
        /// </summary>
        public FileReportDraftJsonContext() : this(null) {
        }

        /// <summary>
        /// Initializes a new instance of the source generation context with the provided options.
        /// </summary>
        public FileReportDraftJsonContext(global::System.Text.Json.JsonSerializerOptions? options) : base(options) {
        }

        private static bool TryGetTypeInfoForRuntimeCustomConverter<TJsonMetadataType>(global::System.Text.Json.JsonSerializerOptions options, out JsonTypeInfo<TJsonMetadataType> jsonTypeInfo) {
            global::System.Text.Json.Serialization.JsonConverter? converter = GetRuntimeConverterForType(typeof(TJsonMetadataType), options);
            if (converter != null) {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, converter);
                return true;
            }

            jsonTypeInfo = null;
            return false;
        }

        private static global::System.Text.Json.Serialization.JsonConverter? GetRuntimeConverterForType(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options) {
            for (int i = 0; i < options.Converters.Count; i++) {
                global::System.Text.Json.Serialization.JsonConverter? converter = options.Converters[i];
                if (converter?.CanConvert(type) == true) {
                    return ExpandConverter(type, converter, options, validateCanConvert: false);
                }
            }

            return null;
        }

        private static global::System.Text.Json.Serialization.JsonConverter ExpandConverter(global::System.Type type, global::System.Text.Json.Serialization.JsonConverter converter, global::System.Text.Json.JsonSerializerOptions options, bool validateCanConvert = true) {
            if (validateCanConvert && !converter.CanConvert(type)) {
                throw new global::System.InvalidOperationException(global::System.String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "The converter '{0}' is not compatible with the type '{1}'.", converter.GetType(), type));
            }

            if (converter is global::System.Text.Json.Serialization.JsonConverterFactory factory) {
                converter = factory.CreateConverter(type, options)!;
                if (converter is null or global::System.Text.Json.Serialization.JsonConverterFactory) {
                    throw new global::System.InvalidOperationException(global::System.String.Format(global::System.Globalization.CultureInfo.InvariantCulture, "The converter '{0}' cannot return null or a JsonConverterFactory instance.", factory.GetType()));
                }
            }

            return converter;
        }

        /// <inheritdoc/>
        public override global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? GetTypeInfo(global::System.Type type) {
            Options.TryGetTypeInfo(type, out JsonTypeInfo? typeInfo);
            return typeInfo;
        }
    }
}
