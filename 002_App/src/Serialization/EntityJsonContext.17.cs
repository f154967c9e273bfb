/*
 * Supplies System.Text.Json metadata for lists of WellPlanRow, FormationInterval,
 * ExcelFieldMapping, ExcelSourceCell, ExcelSourceSheet and string, and for DateOnly, DateTime,
 * Guid, int and string along with their nullable forms. Every Create method first calls
 * TryCreateValueInfo. That call uses FindConverter and ResolveConverter to look for a converter
 * registered in the options, and only when none matches does the method build its own metadata.
 * For lists, that metadata includes a writer that emits a JSON array by calling a per-element
 * writer. The public properties fetch their metadata once through Options.GetTypeInfo and keep it
 * in a backing field for later reads. The GetTypeInfo override gives null, instead of a result,
 * for a type the options cannot resolve.
 */
namespace Serialization
{
    internal partial class EntityJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returned by GeneratedSerializerOptions. The field initializer runs before either
        /// constructor body, so both constructors start from whatever defaultOptions holds when the
        /// instance is created.
        /// </summary>
        private readonly global::System.Text.Json.JsonSerializerOptions generatedOptions = defaultOptions;

        /// <summary>
        /// Builds the List&lt;WellPlanRow&gt; contract against the given options. Any converter in
        /// options whose CanConvert accepts this list type takes precedence and is wrapped as value
        /// metadata, and in that case WriteWellPlanRows is never attached. Otherwise list metadata
        /// is built from collectionInfo, with a creator for reading and a writer for output.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> CreateWellPlanRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> jsonTypeInfo;
            // TryCreateValueInfo returns true with jsonTypeInfo already filled only when options
            // holds a matching converter. On false, jsonTypeInfo is null, so the block below must
            // assign it before the shared lines after the if use it.
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>>(options, out jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>>
                {
                    // The static lambda captures nothing and creates a fresh empty list each time
                    // a JSON array is read. SerializeHandler binds the instance method
                    // WriteWellPlanRows, so output for this list goes through this context's
                    // writer.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>(),
                    SerializeHandler = WriteWellPlanRows
                };
                // The second type argument names WellPlanRow as the element type, which the
                // serializer uses for each item when reading the array into the list from
                // ObjectCreator.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow>, global::VeldaNex.Core.Entities.WellPlanRow>(options, collectionInfo);
                // Only metadata built in this block gets NumberHandling set to default. The
                // converter-based path from TryCreateValueInfo skips this line.
                jsonTypeInfo.NumberHandling = default;
            }

            // Placed after the if so both the converter-wrapped and the list-built metadata record
            // this context as their originating resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes a List&lt;WellPlanRow&gt; for the list metadata above. A null list gives the JSON
        /// literal null, an empty list gives [], and otherwise the output is one array whose items
        /// follow list index order.
        /// </summary>
        private void WriteWellPlanRows(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WellPlanRow> value)
        {
            // Returning right after the null literal keeps a null list from also producing array
            // brackets, which would put a second value where one is expected.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // WriteStartArray and WriteEndArray must pair. If WriteWellPlanRow throws between
            // them, the array is left open in the writer.
            writer.WriteStartArray();
            // Example: a list of three rows calls WriteWellPlanRow for value[0], value[1] and
            // value[2] in that order. Utf8JsonWriter inserts the commas itself, giving [r0,r1,r2].
            for (int i = 0; i < value.Count; i++)
            {
                // Each element, including a null one, is passed as is to WriteWellPlanRow, so that
                // helper decides how an element is written.
                this.WriteWellPlanRow(writer, value[i]);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Same two-path build as the WellPlanRow list, here for List&lt;FormationInterval&gt;. A
        /// converter in options that accepts this list type replaces WriteFormationIntervals
        /// entirely.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> CreateFormationIntervalListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>>(options, out jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>>
                {
                    // Gives deserialization a new empty list to append FormationInterval items to,
                    // one list per JSON array read.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>(),
                    SerializeHandler = WriteFormationIntervals
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>, global::VeldaNex.Core.Geology.FormationInterval>(options, collectionInfo);
                // Skipped when a converter was found, because that metadata was returned
                // ready-made by TryCreateValueInfo.
                jsonTypeInfo.NumberHandling = default;
            }

            // Runs for whichever branch produced jsonTypeInfo, tying the metadata to this context
            // before it is returned.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Array writer for FormationInterval lists. A null list yields null and an empty list
        /// yields []. Items keep their list order because the loop walks indices from zero upward.
        /// </summary>
        private void WriteFormationIntervals(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                // WriteFormationInterval is called with the writer positioned inside the array, so
                // each call has to write exactly one complete JSON value.
                this.WriteFormationInterval(writer, value[i]);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>> ListFormationInterval
            => formationIntervalListInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Geology.FormationInterval>));
        /// <summary>
        /// List&lt;ExcelFieldMapping&gt; contract. It first takes a converter from options if one
        /// accepts the list, and otherwise builds list metadata whose writer is
        /// WriteExcelFieldMappings.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> CreateExcelFieldMappingListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>>(options, out jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>>
                {
                    // Static creator for reading. It returns an empty List<ExcelFieldMapping> that
                    // the serializer fills item by item.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>(),
                    SerializeHandler = WriteExcelFieldMappings
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>, global::VeldaNex.Core.Import.ExcelFieldMapping>(options, collectionInfo);
                // NumberHandling is reset only on the metadata built here, not on
                // converter-wrapped metadata.
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes ExcelFieldMapping lists as a JSON array in index order, or writes null for a null
        /// list. Two mappings produce [m0,m1], with the writer supplying the separator.
        /// </summary>
        private void WriteExcelFieldMappings(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                // Delegates each element to WriteExcelFieldMapping. This method only frames the
                // array around those calls.
                this.WriteExcelFieldMapping(writer, value[i]);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>> ListExcelFieldMapping
            => excelFieldMappingListInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelFieldMapping>));
        /// <summary>
        /// List&lt;ExcelSourceCell&gt; contract, following the same converter-first order as the
        /// other list builders, with WriteExcelSourceCells as the writer when no converter matches.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> CreateExcelSourceCellListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>(options, out jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>
                {
                    // Supplies the empty List<ExcelSourceCell> that reading populates. Being
                    // static, the lambda holds no reference to this context.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>(),
                    SerializeHandler = WriteExcelSourceCells
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>, global::VeldaNex.Core.Import.ExcelSourceCell>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            // Set on both paths so even a converter-wrapped result names this context as its
            // origin.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Array writer for ExcelSourceCell lists. A null list becomes null, and an empty list
        /// becomes [] because the loop body never runs when Count is zero.
        /// </summary>
        private void WriteExcelSourceCells(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                // Each cell is written through WriteSourceCell, one JSON value per list entry.
                this.WriteSourceCell(writer, value[i]);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>> ListExcelSourceCell
            => excelSourceCellListInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceCell>));
        /// <summary>
        /// List&lt;ExcelSourceSheet&gt; contract. A matching converter in options wins. Otherwise
        /// list metadata uses WriteExcelSourceSheets for output and a new list for input.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> CreateExcelSourceSheetListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>(options, out jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>(),
                    SerializeHandler = WriteExcelSourceSheets
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>, global::VeldaNex.Core.Import.ExcelSourceSheet>(options, collectionInfo);
                // Applies only when the list metadata was built here rather than taken from a
                // converter.
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes ExcelSourceSheet lists. The null check comes first so value.Count is never read
        /// on a null list.
        /// </summary>
        private void WriteExcelSourceSheets(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                // WriteExcelSourceSheet writes one sheet per index, so the sheets appear in the
                // JSON in the same order as in the list.
                this.WriteExcelSourceSheet(writer, value[i]);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>> ListExcelSourceSheet
            => excelSourceSheetListInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Import.ExcelSourceSheet>));
        /// <summary>
        /// List&lt;string&gt; contract. Unlike the entity lists, its writer needs no per-element
        /// helper because each string is written directly to the Utf8JsonWriter.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> CreateStringListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<string>>(options, out jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<string>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<string>>
                {
                    // Creates the empty List<string> that reading fills, one new list per JSON
                    // array.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<string>(),
                    SerializeHandler = WriteStrings
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<string>, string>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes a List&lt;string&gt; as a JSON array of strings, or writes null when the list
        /// itself is null. An empty list gives [].
        /// </summary>
        private void WriteStrings(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<string> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                // WriteStringValue escapes text according to the writer's encoder, and it writes a
                // null entry as the JSON literal null. So a list holding "a" then null comes out
                // as ["a",null].
                writer.WriteStringValue(value[i]);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>> ListString
            => stringListInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<string>));
        /// <summary>
        /// DateOnly metadata. A converter for DateOnly in options takes precedence, and otherwise
        /// the library's built-in DateOnly converter is used. Scalar types get no collection setup
        /// and no fast-path writer.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> CreateDateOnlyInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.DateOnly>(options, out jsonTypeInfo))
            {
                // The built-in converter is used as is. Unlike the list builders, NumberHandling
                // is left untouched here.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateOnly>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateOnlyConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly> DateOnly
            => dateOnlyInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly>)Options.GetTypeInfo(typeof(global::System.DateOnly));
        /// <summary>
        /// DateOnly? metadata. When options has no converter that accepts the nullable type,
        /// GetNullableConverter builds a wrapper that maps JSON null to a null value and otherwise
        /// defers to the DateOnly converter resolved from options. A custom DateOnly converter
        /// therefore also governs DateOnly?.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?> CreateNullableDateOnlyInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.DateOnly?>(options, out jsonTypeInfo))
            {
                // The underlying DateOnly converter is resolved through options here, so this step
                // depends on options being able to supply one.
                global::System.Text.Json.Serialization.JsonConverter<global::System.DateOnly?> numberConverter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateOnly>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateOnly?>(options, numberConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?> NullableDateOnly
            => nullableDateOnlyInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateOnly?>)Options.GetTypeInfo(typeof(global::System.DateOnly?));
        /// <summary>
        /// DateTime metadata. A converter for DateTime in options is preferred over the built-in
        /// DateTime converter supplied by JsonMetadataServices.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> CreateDateTimeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.DateTime>(options, out jsonTypeInfo))
            {
                // Fallback only. Reached when no converter in options accepted DateTime.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateTime>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.DateTimeConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime> DateTime
            => dateTimeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime>)Options.GetTypeInfo(typeof(global::System.DateTime));
        /// <summary>
        /// DateTime? metadata, built as a nullable wrapper around the DateTime converter that
        /// options resolves, unless options already holds a converter for the nullable type.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?> CreateNullableDateTimeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.DateTime?>(options, out jsonTypeInfo))
            {
                // Because the wrapper defers to the DateTime converter taken from options, both
                // the DateTime and DateTime? contracts write non-null values with that converter.
                global::System.Text.Json.Serialization.JsonConverter<global::System.DateTime?> numberConverter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::System.DateTime>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.DateTime?>(options, numberConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?> NullableDateTime
            => nullableDateTimeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.DateTime?>)Options.GetTypeInfo(typeof(global::System.DateTime?));
        /// <summary>
        /// Guid metadata. A matching converter in options first, then the built-in Guid converter.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> CreateGuidInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> jsonTypeInfo;
            if (!TryCreateValueInfo<global::System.Guid>(options, out jsonTypeInfo))
            {
                // The built-in Guid converter is used when TryCreateValueInfo found nothing in
                // options.Converters that accepts Guid.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Guid>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GuidConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> Guid
            => guidInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid>)Options.GetTypeInfo(typeof(global::System.Guid));
        /// <summary>
        /// int metadata. A converter in options accepting int overrides the built-in Int32
        /// converter.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> CreateInt32Info(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> jsonTypeInfo;
            if (!TryCreateValueInfo<int>(options, out jsonTypeInfo))
            {
                // Fallback to the library's Int32 converter. NumberHandling is not set on this
                // scalar metadata.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<int>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.Int32Converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> Int32
            => int32Info ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int>)Options.GetTypeInfo(typeof(int));
        /// <summary>
        /// int? metadata. A JSON null maps to a null int?, and any other value goes to the int
        /// converter resolved from options, so a custom int converter also applies to int?.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> CreateNullableInt32Info(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> jsonTypeInfo;
            if (!TryCreateValueInfo<int?>(options, out jsonTypeInfo))
            {
                // Builds the nullable wrapper only after TryCreateValueInfo found no converter for
                // int? itself.
                global::System.Text.Json.Serialization.JsonConverter<int?> numberConverter = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<int>(options);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<int?>(options, numberConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> NullableInt32
            => nullableInt32Info ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?>)Options.GetTypeInfo(typeof(int?));
        /// <summary>
        /// string metadata. A converter in options accepting string wins over the built-in string
        /// converter.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> CreateStringInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> jsonTypeInfo;
            if (!TryCreateValueInfo<string>(options, out jsonTypeInfo))
            {
                // Fallback built-in string converter, used only when no registered converter
                // accepts string.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<string>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.StringConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> String
            => stringInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string>)Options.GetTypeInfo(typeof(string));

        /// <summary>
        /// The default <see cref="global::System.Text.Json.Serialization.JsonSerializerContext" /> associated with the current source generator instance.
        /// </summary>
        public static EntityJsonContext Default => defaultContext;

        /// <summary>
        /// The serializer options defining the source generated context.
        /// </summary>
        protected override global::System.Text.Json.JsonSerializerOptions GeneratedSerializerOptions => generatedOptions;

        /// <summary>
        /// Creates a new instance of <see cref="global::System.Text.Json.Serialization.JsonSerializerContext" /> using default <see cref="global::System.Text.Json.JsonSerializerOptions" />.
        /// </summary>
        public EntityJsonContext() : base(null)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="global::System.Text.Json.Serialization.JsonSerializerContext" /> using the given <see cref="global::System.Text.Json.JsonSerializerOptions" />.
        /// </summary>
        public EntityJsonContext(global::System.Text.Json.JsonSerializerOptions options) : base(options)
        {
        }

        /// <summary>
        /// Shared first step of every Create method. It returns true with value metadata wrapping
        /// the first options converter that accepts TJsonMetadataType, or false with a null out
        /// value. Value metadata hands the whole type to that converter, which is why a found
        /// converter bypasses the list writers in this context.
        /// </summary>
        private static bool TryCreateValueInfo<TJsonMetadataType>(global::System.Text.Json.JsonSerializerOptions options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<TJsonMetadataType> jsonTypeInfo)
        {
            // FindConverter returns a concrete converter, because any factory has already been
            // expanded by ResolveConverter, or null when nothing in options accepts the type.
            global::System.Text.Json.Serialization.JsonConverter converter = FindConverter(typeof(TJsonMetadataType), options);
            if (converter != null)
            {
                // Wraps the converter from options as value metadata for the requested type.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, converter);
                return true;
            }

            // The out parameter must be assigned on every path. Null here signals the caller to
            // build its own metadata.
            jsonTypeInfo = null;
            return false;
        }

        /// <summary>
        /// Scans options.Converters in list order and resolves the first entry whose CanConvert
        /// accepts the type. With two matching converters registered, the earlier one wins. It
        /// returns null when none match, including when the list is empty.
        /// </summary>
        private static global::System.Text.Json.Serialization.JsonConverter FindConverter(global::System.Type typeToConvert, global::System.Text.Json.JsonSerializerOptions options)
        {
            for (int i = 0; i < options.Converters.Count; i++)
            {
                global::System.Text.Json.Serialization.JsonConverter converter = options.Converters[i];
                // Null entries in the converter list are skipped rather than dereferenced. The
                // scan continues with the next entry.
                if (converter != null && converter.CanConvert(typeToConvert))
                {
                    // validate is passed as false because CanConvert was already checked in the
                    // condition above.
                    return ResolveConverter(typeToConvert, converter, options, false);
                }
            }
            return null;
        }

        // Create a type specific converter from the converterFactory.
        private static global::System.Text.Json.Serialization.JsonConverter ResolveConverter(global::System.Type typeToConvert, global::System.Text.Json.Serialization.JsonConverter converter, global::System.Text.Json.JsonSerializerOptions options, bool validate = true)
        {
            // The CanConvert check runs only when validate is true. FindConverter, the caller
            // here, passes false.
            if (validate && !converter.CanConvert(typeToConvert))
            {
                // The message text comes from a pool entry, and the format arguments are the
                // converter's runtime type and the requested type.
                throw new global::System.InvalidOperationException(string.Format(global::Naming.StringPool.TextEntry579(), converter.GetType(), typeToConvert));
            }

            // A factory is not itself a converter for the type, so it is asked to build one for
            // typeToConvert with the same options.
            if (converter is global::System.Text.Json.Serialization.JsonConverterFactory factory)
            {
                // Example: a factory in options that accepts List<string> would be asked here for
                // a converter of List<string>, and that product replaces the factory in converter.
                converter = factory.CreateConverter(typeToConvert, options);

                // A factory that returns null or another factory is rejected, so callers receive
                // either a concrete converter or an InvalidOperationException.
                if (converter == null || converter is global::System.Text.Json.Serialization.JsonConverterFactory)
                {
                    // The format argument is the factory's runtime type, not the type being
                    // converted.
                    throw new global::System.InvalidOperationException(string.Format(global::Naming.StringPool.TextEntry580(), factory.GetType()));
                }
            }
            // A converter that is not a factory is returned unchanged.
            return converter;
        }

        /// <inheritdoc/>
        public override global::System.Text.Json.Serialization.Metadata.JsonTypeInfo GetTypeInfo(global::System.Type type)
        {
            // The boolean result of TryGetTypeInfo is discarded, so a type the options cannot
            // resolve makes this method return null. The typed properties call Options.GetTypeInfo
            // instead.
            Options.TryGetTypeInfo(type, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? jsonTypeInfo);
            // May be null. Callers of this override must check before using the result.
            return jsonTypeInfo;
        }
    }
}
