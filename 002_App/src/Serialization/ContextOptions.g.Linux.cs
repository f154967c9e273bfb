/*
 * Describes how lists of entity row types become JSON with System.Text.Json inside the
 * EntityJsonContext resolver. For each element type there are up to three cooperating members. A
 * public property lazily fetches the list's JsonTypeInfo through Options.GetTypeInfo and caches it
 * in a field. A Create…ListInfo method builds that metadata from
 * JsonMetadataServices.CreateListInfo, using a new-list factory and a serialize handler. The
 * handler writes the list as a JSON array by passing each element to a per-type Write method. The
 * cached fields are state of the context instance, filled on first read and reused afterwards.
 */
namespace Serialization
{
    internal partial class EntityJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the metadata for List&lt;ExtraTestRow&gt; against the options passed in. The
        /// result comes either from TryCreateValueInfo, when that call supplies one, or from the
        /// collection description assembled below. In both cases it is stamped with this context as
        /// its resolver before it is returned.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>> CreateExtraTestRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Metadata is built here only when TryCreateValueInfo returns false. When it returns
            // true, its out value is used as it is apart from the resolver stamp below, so the
            // ObjectCreator and SerializeHandler set in this block play no part on that path.
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>> jsonTypeInfo))
            {
                // ObjectCreator gives the library an empty list to fill when it reads a JSON array
                // of this type. SerializeHandler points at the handler below, so writing can go
                // straight through it rather than through per-element metadata whenever the
                // library takes that route.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>(),
                    SerializeHandler = ListExtraTestRowSerializeHandler
                };

                // CreateListInfo receives both the list type and the element type, so the library
                // knows which element type to resolve through the same options. The list itself is
                // described as a JSON array, not as an object with properties.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>, global::VeldaNex.Core.Entities.ExtraTestRow>(options, objectInfo);
                // A null NumberHandling places no number-handling rule on the list type itself,
                // which leaves the choice to whatever the options specify.
                jsonTypeInfo.NumberHandling = null;
            }

            // This is set after the if, so metadata from either branch records this context as the
            // resolver that produced it. The library reads OriginatingResolver to relate a type
            // info back to its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a List&lt;ExtraTestRow&gt; as a JSON array in list order. Utf8JsonWriter inserts
        /// separators itself, so the loop only emits values. For two rows r0 and r1 the output is
        /// [, the text written for r0, a comma, the text written for r1, then ].
        /// </summary>
        private void ListExtraTestRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow>? value)
        {
            // A null list becomes the JSON literal null rather than an empty array, so a missing
            // list and a list with zero rows produce different output.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            // An empty list skips the loop and yields []. Each element is handed on as it is, null
            // entries included, so what a null row looks like in the output is decided by
            // WriteExtraTestRow.
            for (int i = 0; i < value.Count; i++)
            {
                WriteExtraTestRow(writer, value[i]);
            }

            // Closes the array opened above. If any element write throws, this line is never
            // reached and the writer is left inside an open array.
            writer.WriteEndArray();
        }
        /// <summary>
        /// Public entry point for List&lt;FiltrationRow&gt; metadata. The first read asks
        /// Options.GetTypeInfo for the type, casts the result to the typed JsonTypeInfo and stores
        /// it in filtrationRowListInfo. Later reads return the stored instance without going back
        /// to the options.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>> ListFiltrationRow
        {
            // The ?? check and the assignment are not one atomic step. Two threads reading at the
            // same moment may therefore each call GetTypeInfo. The field keeps whichever result is
            // written last, and each caller gets the value its own call returned.
            get => filtrationRowListInfo ?? (filtrationRowListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>)));
        }

        /// <summary>
        /// Applies the ExtraTestRow construction to List&lt;FiltrationRow&gt;. A value from
        /// TryCreateValueInfo takes priority; otherwise a description with a new-list factory and
        /// ListFiltrationRowSerializeHandler is built.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>> CreateFiltrationRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>(),
                    SerializeHandler = ListFiltrationRowSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>, global::VeldaNex.Core.Entities.FiltrationRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Without this stamp, metadata that TryCreateValueInfo returned for
            // List<FiltrationRow> would not name this context as its origin.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Emits one JSON array per List&lt;FiltrationRow&gt; and hands each element to
        /// WriteFiltrationRow. For example, a three-row list gives [a,b,c], where a, b and c are
        /// what WriteFiltrationRow writes for indexes 0, 1 and 2, in that order.
        /// </summary>
        private void ListFiltrationRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WriteFiltrationRow(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached in lossClassificationListInfo. The explicit cast expects Options.GetTypeInfo to
        /// return the typed JsonTypeInfo for List&lt;LossClassification&gt;; any other runtime type
        /// would raise InvalidCastException here on the first read.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>> ListLossClassification
        {
            get => lossClassificationListInfo ?? (lossClassificationListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>)));
        }

        /// <summary>
        /// Builds List&lt;LossClassification&gt; metadata. The ObjectCreator lambda is static and
        /// captures nothing, so every array read into this type starts from a new, empty list.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>> CreateLossClassificationListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>(),
                    SerializeHandler = ListLossClassificationSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>, global::VeldaNex.Core.Entities.LossClassification>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes LossClassification entries by ascending index through WriteLossClassification.
        /// Output order therefore matches list order: a list holding x then y is written as x then
        /// y, never the reverse.
        /// </summary>
        private void ListLossClassificationSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WriteLossClassification(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Reading this property is what fills mptTankRowListInfo. The lookup runs whenever the
        /// field is null, so if the field is ever reset to null, the next read calls GetTypeInfo
        /// again.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>> ListMptTankRow
        {
            get => mptTankRowListInfo ?? (mptTankRowListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>)));
        }

        /// <summary>
        /// Builds List&lt;MptTankRow&gt; metadata from the options parameter rather than from the
        /// context's Options property. The result therefore reflects whichever options instance the
        /// caller supplies.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>> CreateMptTankRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>(),
                    SerializeHandler = ListMptTankRowSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>, global::VeldaNex.Core.Entities.MptTankRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// This handler does not use the cached metadata. It writes straight to the writer and
        /// calls WriteMptTankRow once per element, so a four-row list means four calls between the
        /// array's start and end.
        /// </summary>
        private void ListMptTankRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WriteMptTankRow(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Lazily resolves and caches the List&lt;MudSampleData&gt; metadata in
        /// mudSampleDataListInfo. Once set, the instance is shared by every later reader of this
        /// context.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>> ListMudSampleData
        {
            get => mudSampleDataListInfo ?? (mudSampleDataListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>)));
        }

        /// <summary>
        /// Builds List&lt;MudSampleData&gt; metadata. Because SerializeHandler names
        /// ListMudSampleDataSerializeHandler, that handler's element writer decides how each sample
        /// appears when the library writes through it.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>> CreateMudSampleDataListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>(),
                    SerializeHandler = ListMudSampleDataSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>, global::VeldaNex.Core.Entities.MudSampleData>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ListMudSampleDataSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MudSampleData>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                // Elements of List<MudSampleData> go through WriteSampleData, whose name does not
                // repeat the element type as the other handlers' writers do. Any change to how a
                // MudSampleData element is written belongs in that method.
                WriteSampleData(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// First read of List&lt;OpenHoleRow&gt; metadata goes through Options.GetTypeInfo and
        /// lands in openHoleRowListInfo; every read after that returns the field directly.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>> ListOpenHoleRow
        {
            get => openHoleRowListInfo ?? (openHoleRowListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>)));
        }

        /// <summary>
        /// Builds List&lt;OpenHoleRow&gt; metadata. The type info is set up for writing through
        /// ListOpenHoleRowSerializeHandler and for reading into a list created by the static
        /// factory.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>> CreateOpenHoleRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>(),
                    SerializeHandler = ListOpenHoleRowSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>, global::VeldaNex.Core.Entities.OpenHoleRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes each OpenHoleRow through WriteOpenHoleRow inside one array. A list with Count 0
        /// gives an empty array, and a null reference gives null instead of an array.
        /// </summary>
        private void ListOpenHoleRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.OpenHoleRow>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WriteOpenHoleRow(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached metadata accessor for List&lt;PitEntry&gt;. The typed result lets callers pass it
        /// straight to the generic JsonSerializer overloads that take a JsonTypeInfo&lt;T&gt;.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>> ListPitEntry
        {
            get => pitEntryListInfo ?? (pitEntryListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>)));
        }

        /// <summary>
        /// Builds List&lt;PitEntry&gt; metadata. The elements are typed as PitEntry, and
        /// CreateListInfo is told this through its second type argument.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>> CreatePitEntryListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>(),
                    SerializeHandler = ListPitEntrySerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>, global::VeldaNex.Core.Entities.PitEntry>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Array writer for List&lt;PitEntry&gt;. Elements are visited from index 0 to Count minus
        /// 1, so for a list of five entries WritePitEntry runs five times, on indexes 0 through 4.
        /// </summary>
        private void ListPitEntrySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WritePitEntry(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Lazily fills productInventoryRowListInfo from the options' resolver. Reads before the
        /// first assignment all take the GetTypeInfo path.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>> ListProductInventoryRow
        {
            get => productInventoryRowListInfo ?? (productInventoryRowListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>)));
        }

        /// <summary>
        /// Builds List&lt;ProductInventoryRow&gt; metadata with a new-list factory and
        /// ListProductInventoryRowSerializeHandler, unless TryCreateValueInfo already supplies the
        /// type info.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>> CreateProductInventoryRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>(),
                    SerializeHandler = ListProductInventoryRowSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>, global::VeldaNex.Core.Entities.ProductInventoryRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes the inventory rows as one JSON array. Each element's own shape comes entirely
        /// from WriteProductInventoryRow; this method only contributes the brackets or the null
        /// literal.
        /// </summary>
        private void ListProductInventoryRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WriteProductInventoryRow(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached accessor for List&lt;PumpColumn&gt; metadata, backed by pumpColumnListInfo and
        /// filled on first read.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>> ListPumpColumn
        {
            get => pumpColumnListInfo ?? (pumpColumnListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>)));
        }

        /// <summary>
        /// Builds List&lt;PumpColumn&gt; metadata. Reading a JSON array of pump columns starts from
        /// the empty list returned by ObjectCreator.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>> CreatePumpColumnListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>(),
                    SerializeHandler = ListPumpColumnSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>, global::VeldaNex.Core.Entities.PumpColumn>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a List&lt;PumpColumn&gt; by calling WritePumpColumn once per element between the
        /// array's start and end tokens. A null list produces null and nothing else.
        /// </summary>
        private void ListPumpColumnSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PumpColumn>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WritePumpColumn(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached accessor for List&lt;ScreenInventoryRow&gt; metadata, backed by
        /// screenInventoryRowListInfo.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>> ListScreenInventoryRow
        {
            get => screenInventoryRowListInfo ?? (screenInventoryRowListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>)));
        }

        /// <summary>
        /// Builds List&lt;ScreenInventoryRow&gt; metadata, again taking a value from
        /// TryCreateValueInfo in preference to the description assembled here.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>> CreateScreenInventoryRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>(),
                    SerializeHandler = ListScreenInventoryRowSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>, global::VeldaNex.Core.Entities.ScreenInventoryRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Array writer for screen inventory rows. For a two-element list, WriteScreenInventoryRow
        /// runs for index 0 and then index 1, and the closing bracket follows the second call.
        /// </summary>
        private void ListScreenInventoryRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WriteScreenInventoryRow(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached accessor for List&lt;ServiceRow&gt; metadata, stored in serviceRowListInfo after
        /// the first GetTypeInfo lookup.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>> ListServiceRow
        {
            get => serviceRowListInfo ?? (serviceRowListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>)));
        }

        /// <summary>
        /// Builds List&lt;ServiceRow&gt; metadata from the supplied options and stamps it with this
        /// context before returning it.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>> CreateServiceRowListInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>(),
                    SerializeHandler = ListServiceRowSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>, global::VeldaNex.Core.Entities.ServiceRow>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a List&lt;ServiceRow&gt; as an array through WriteServiceRow. It holds no state
        /// of its own between calls, so the same handler serves every list of this type.
        /// </summary>
        private void ListServiceRowSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                WriteServiceRow(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached accessor for List&lt;ShakerScreenRow&gt; metadata. It follows the same lazy
        /// pattern as the properties above, storing the typed result in shakerScreenRowListInfo.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow>> ListShakerScreenRow
        {
            get => shakerScreenRowListInfo ?? (shakerScreenRowListInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow>)));
        }
    }
}
