namespace App.Infrastructure.Data
{
    internal partial class FileReportDraftJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ExcelSourceSheetPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];
             var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Name,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Name = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Name",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Cells,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Cells = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Cells",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>(options, info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).MergedRanges,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).MergedRanges = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "MergedRanges",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<string>>(options, info2);
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelSourceSheet),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Hidden,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Import.ExcelSourceSheet)obj).Hidden = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Hidden",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info3);

            return properties;
        }

        private void ExcelSourceSheetSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Import.ExcelSourceSheet? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_Name, value.Name);
            writer.WritePropertyName(PropName_Cells);
            ListExcelSourceCellSerializeHandler(writer, value.Cells);
            writer.WritePropertyName(PropName_MergedRanges);
            ListStringSerializeHandler(writer, value.MergedRanges);
            writer.WriteBoolean(PropName_Hidden, value.Hidden);
            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform> ExcelValueTransform
        {
            get => _ExcelValueTransform ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Import.ExcelValueTransform));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform> Create_ExcelValueTransform(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Import.ExcelValueTransform>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Import.ExcelValueTransform> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::VeldaNex.Core.Import.ExcelValueTransform>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::VeldaNex.Core.Import.ExcelValueTransform>(options));
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<decimal?>> ListNullableDecimal
        {
            get => _ListNullableDecimal ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<decimal?>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<decimal?>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<decimal?>> Create_ListNullableDecimal(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<decimal?>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<decimal?>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<decimal?>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<decimal?>(),
                    SerializeHandler = ListNullableDecimalSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<decimal?>, decimal?>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListNullableDecimalSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<decimal?> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                global::System.Text.Json.JsonSerializer.Serialize(writer, value[i], NullableDecimal);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>> ListBenchmarkRow
        {
            get => _ListBenchmarkRow ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>> Create_ListBenchmarkRow(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>(),
                    SerializeHandler = ListBenchmarkRowSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow>, global::VeldaNex.Core.Entities.BenchmarkRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListBenchmarkRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                BenchmarkRowSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>> ListCasedHoleRow
        {
            get => _ListCasedHoleRow ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>> Create_ListCasedHoleRow(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>(),
                    SerializeHandler = ListCasedHoleRowSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow>, global::VeldaNex.Core.Entities.CasedHoleRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListCasedHoleRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CasedHoleRow> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                CasedHoleRowSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>> ListConcentrationProductRow
        {
            get => _ListConcentrationProductRow ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>> Create_ListConcentrationProductRow(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>(),
                    SerializeHandler = ListConcentrationProductRowSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow>, global::VeldaNex.Core.Entities.ConcentrationProductRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListConcentrationProductRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ConcentrationProductRow> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                ConcentrationProductRowSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>> ListCuttingsRetentionTest
        {
            get => _ListCuttingsRetentionTest ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>> Create_ListCuttingsRetentionTest(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>(),
                    SerializeHandler = ListCuttingsRetentionTestSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest>, global::VeldaNex.Core.Entities.CuttingsRetentionTest>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListCuttingsRetentionTestSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                CuttingsRetentionTestSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>> ListDailyReport
        {
            get => _ListDailyReport ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>> Create_ListDailyReport(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>(),
                    SerializeHandler = ListDailyReportSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport>, global::VeldaNex.Core.Entities.DailyReport>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListDailyReportSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DailyReport> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                DailyReportSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>> ListDisplacementReading
        {
            get => _ListDisplacementReading ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>> Create_ListDisplacementReading(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>(),
                    SerializeHandler = ListDisplacementReadingSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading>, global::VeldaNex.Core.Entities.DisplacementReading>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListDisplacementReadingSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                DisplacementReadingSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>> ListDrillStringRow
        {
            get => _ListDrillStringRow ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>> Create_ListDrillStringRow(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>> jsonTypeInfo))
            {
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>(),
                    SerializeHandler = ListDrillStringRowSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow>, global::VeldaNex.Core.Entities.DrillStringRow>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListDrillStringRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DrillStringRow> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                DrillStringRowSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
    }
}
