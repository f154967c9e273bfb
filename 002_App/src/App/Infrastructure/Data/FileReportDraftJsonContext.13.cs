/*
 * Describes three row types to System.Text.Json by hand, so that objects holding report lines can
 * be turned into JSON and back without reflection: ScreenInventoryRow, ServiceRow and
 * ShakerScreenRow. For each type, a cached public accessor asks Options for its JsonTypeInfo, and
 * the options come back to this context, which calls the matching Create_ method. That method
 * either takes a type info built for a custom converter registered at runtime, or builds object
 * metadata from a parameterless constructor, a property initializer and, where one exists, a
 * direct write handler. The property initializers give getters and setters for reading and writing
 * through JsonPropertyInfo. The write handlers emit a fixed object layout straight to a
 * Utf8JsonWriter, using the PropName_ encoded names and the NullableDecimal type info.
 */
#nullable disable
#pragma warning disable CS0618 // Type or member is obsolete

namespace App.Infrastructure.Data
{
    using App.Core.Abstractions;
    using VeldaNex.Core.Entities;
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    internal partial class FileReportDraftJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the four property descriptors for ScreenInventoryRow: one string (Screen) and
        /// three nullable decimals (Start, Received, Returned). Each getter and setter casts the
        /// boxed object back to ScreenInventoryRow, so these descriptors must only be used with
        /// instances of that type.
        /// </summary>
        private static JsonPropertyInfo[] ScreenInventoryRowPropInit(JsonSerializerOptions options)
        {
            // The order of entries here sets the order in which the metadata-driven path visits
            // the properties. Because JsonPropertyName is null on every entry, the JSON name comes
            // from PropertyName after any naming policy set on the options.
            var properties = new JsonPropertyInfo[]
            {
                JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ScreenInventoryRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Screen,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Screen = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Screen",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ScreenInventoryRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Start,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Start = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Start",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ScreenInventoryRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Received,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Received = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Received",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ScreenInventoryRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Returned,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ScreenInventoryRow)obj).Returned = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Returned",
                    JsonPropertyName = null,
                })
            };
            // The array is returned to the library, which owns it from here and attaches it to the
            // type info that asked for it.
            return properties;
        }

        /// <summary>
        /// Writes a ScreenInventoryRow as a JSON object directly, bypassing the per-property
        /// descriptors. The keys are the precomputed PropName_ values, so a renamed property must
        /// be changed both here and in ScreenInventoryRowPropInit to keep reading and writing in
        /// step.
        /// </summary>
        private void ScreenInventoryRowSerializeHandler(Utf8JsonWriter writer, global::VeldaNex.Core.Entities.ScreenInventoryRow value)
        {
            // A null row becomes the JSON literal null rather than an empty object, so a null
            // element in a list of rows stays null after a round trip.
            if (value is null)
            {
                writer.WriteNullValue();
                // Returning here keeps the writer balanced, since no start-object token has been
                // written for a null row.
                return;
            }

            // The start and end object calls must stay paired. An unmatched pair leaves the
            // Utf8JsonWriter in an invalid state, and later writes then throw.
            writer.WriteStartObject();
            // Utf8JsonWriter writes a null string as JSON null, so a row with no Screen still
            // emits the key, with a null value.
            writer.WriteString(PropName_Screen, value.Screen);
            writer.WritePropertyName(PropName_Start);
            // Each nullable decimal goes through the NullableDecimal type info, so a missing value
            // is written as null and a present value as a JSON number. For example, Start = 3,
            // Received = null gives 3 and null under their keys.
            JsonSerializer.Serialize(writer, value.Start, NullableDecimal);
            writer.WritePropertyName(PropName_Received);
            JsonSerializer.Serialize(writer, value.Received, NullableDecimal);
            writer.WritePropertyName(PropName_Returned);
            JsonSerializer.Serialize(writer, value.Returned, NullableDecimal);
            // The key order in the output is Screen, Start, Received, Returned, matching the order
            // of the descriptor array above.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Typed entry point that callers pass to JsonSerializer for ServiceRow. The first read
        /// resolves the type info through Options and stores it in _ServiceRow, and later reads
        /// return that stored instance.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Entities.ServiceRow> ServiceRow
        {
            // The cast is needed because GetTypeInfo returns the non-generic JsonTypeInfo. It
            // holds as long as Create_ServiceRow is what answers this type for these options.
            get => _ServiceRow ?? (_ServiceRow = (JsonTypeInfo<global::VeldaNex.Core.Entities.ServiceRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.ServiceRow)));
        }

        /// <summary>
        /// Produces the metadata for ServiceRow when the options ask this context for that type.
        /// The result is the same shape whichever branch runs, and both branches are stamped with
        /// this context as their resolver.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.ServiceRow> Create_ServiceRow(JsonSerializerOptions options)
        {
            // If the options carry a converter for ServiceRow, that converter's type info wins,
            // and none of the property metadata or the write handler below is used.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.ServiceRow>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.ServiceRow> jsonTypeInfo))
            {
                // Without such a converter, the object is built with the parameterless
                // constructor. Each JSON property found on read is then applied through the
                // matching setter from ServiceRowPropInit.
                var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.ServiceRow>
                {
                    // A static lambda captures nothing, so a single delegate serves every
                    // deserialization. A JSON object that omits some properties leaves those
                    // members with whatever the constructor assigned.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.ServiceRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ServiceRowPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ServiceRowSerializeHandler
                };
                // CreateObjectInfo joins the creator, the lazy property initializer and the write
                // handler into one type info tied to these options. The initializer only runs when
                // the library first needs the property list.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.ServiceRow>(options, objectInfo);
                // No number handling is set on the type, so it inherits whatever the options
                // specify. With default options, decimals must appear as JSON numbers, not quoted
                // strings.
                jsonTypeInfo.NumberHandling = default;
            }

            // Recording this context as the originating resolver ties the type info, including one
            // taken from a runtime converter, back to the context that supplied it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds eight descriptors for ServiceRow: two strings (Name, Unit), five nullable
        /// decimals (Price, Adjusted, Usage, Cumulative, Cost) and one non-nullable bool (Taxable).
        /// On read, a JSON null for Taxable cannot be stored in a bool, while a null for any
        /// decimal member sets it to null.
        /// </summary>
        private static JsonPropertyInfo[] ServiceRowPropInit(JsonSerializerOptions options)
        {
            // Entry order is Name, Unit, Price, Adjusted, Usage, Cumulative, Cost, Taxable.
            // ServiceRowSerializeHandler writes the same order, so both paths produce the same key
            // sequence.
            var properties = new JsonPropertyInfo[]
            {
                JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Name,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Name = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Name",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Unit,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Unit = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Unit",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Price,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Price = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Price",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Adjusted,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Adjusted = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Adjusted",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Usage,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Usage = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Usage",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Cumulative,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Cumulative = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Cumulative",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Cost,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Cost = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Cost",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<bool>(options, new JsonPropertyInfoValues<bool>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ServiceRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Taxable,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ServiceRow)obj).Taxable = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Taxable",
                    JsonPropertyName = null,
                })
            };
            // The finished array is handed to the library, which attaches it to the ServiceRow
            // type info on first use.
            return properties;
        }

        /// <summary>
        /// Fast writer for ServiceRow that goes straight to the Utf8JsonWriter. For instance, Name
        /// "Pump", Unit null, Price 12.5, other decimals null and Taxable true produce an object
        /// whose keys carry "Pump", null, 12.5, four nulls and true, in that order.
        /// </summary>
        private void ServiceRowSerializeHandler(Utf8JsonWriter writer, global::VeldaNex.Core.Entities.ServiceRow value)
        {
            // A null ServiceRow is written as JSON null so that a null slot in a collection
            // survives a round trip.
            if (value is null)
            {
                writer.WriteNullValue();
                // Leaving early keeps start and end object tokens paired, since nothing was opened
                // for the null case.
                return;
            }

            writer.WriteStartObject();
            // Both string members are written even when null, and a null string appears as a JSON
            // null value. Every ServiceRow object therefore always has the same set of keys.
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteString(PropName_Unit, value.Unit);
            writer.WritePropertyName(PropName_Price);
            // Routing the nullable decimals through NullableDecimal keeps their formatting
            // consistent with other nullable decimal values in this context.
            JsonSerializer.Serialize(writer, value.Price, NullableDecimal);
            writer.WritePropertyName(PropName_Adjusted);
            JsonSerializer.Serialize(writer, value.Adjusted, NullableDecimal);
            writer.WritePropertyName(PropName_Usage);
            // Usage and Cumulative are written separately, one after the other. Neither value is
            // computed from the other here; both are stored values copied as they stand.
            JsonSerializer.Serialize(writer, value.Usage, NullableDecimal);
            writer.WritePropertyName(PropName_Cumulative);
            JsonSerializer.Serialize(writer, value.Cumulative, NullableDecimal);
            writer.WritePropertyName(PropName_Cost);
            JsonSerializer.Serialize(writer, value.Cost, NullableDecimal);
            // Taxable is a plain bool, so it is always written as true or false and never as null.
            writer.WriteBoolean(PropName_Taxable, value.Taxable);
            // Closing the object here is required before the writer can accept the next value in
            // an enclosing array or object.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Typed accessor for ShakerScreenRow metadata. It follows the same lazy pattern as
        /// ServiceRow, resolving once through Options and keeping the result in _ShakerScreenRow.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Entities.ShakerScreenRow> ShakerScreenRow
        {
            // The downcast relies on Create_ShakerScreenRow supplying the type info for
            // ShakerScreenRow under these options.
            get => _ShakerScreenRow ?? (_ShakerScreenRow = (JsonTypeInfo<global::VeldaNex.Core.Entities.ShakerScreenRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.ShakerScreenRow)));
        }

        /// <summary>
        /// Supplies ShakerScreenRow metadata, preferring a runtime custom converter and otherwise
        /// building object metadata from the constructor, the property initializer and
        /// ShakerScreenRowSerializeHandler.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Entities.ShakerScreenRow> Create_ShakerScreenRow(JsonSerializerOptions options)
        {
            // When a runtime converter is found, the out variable already holds its type info, and
            // the object metadata branch is skipped entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Entities.ShakerScreenRow>(options, out JsonTypeInfo<global::VeldaNex.Core.Entities.ShakerScreenRow> jsonTypeInfo))
            {
                // Deserialization creates the row first and then assigns properties one by one
                // through setters, since no parameterized constructor is involved.
                var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Entities.ShakerScreenRow>
                {
                    // The row is created empty, and any property missing from the JSON keeps its
                    // constructed value.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.ShakerScreenRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ShakerScreenRowPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ShakerScreenRowSerializeHandler
                };
                // The property list is attached lazily through the initializer delegate, so
                // ShakerScreenRowPropInit runs only when the library first needs it.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.ShakerScreenRow>(options, objectInfo);
                // No type-level number handling override is set, so the options' setting governs
                // how the decimal members may appear in JSON.
                jsonTypeInfo.NumberHandling = default;
            }

            // Marks this context as the source of the ShakerScreenRow metadata, on both the
            // converter branch and the object branch.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds six descriptors for ShakerScreenRow: two strings (Shaker, Screen) and four
        /// nullable decimals (Panels, Installed, Removed, Hours). Panels is typed as a nullable
        /// decimal, so fractional values such as 2.5 are accepted on read.
        /// </summary>
        private static JsonPropertyInfo[] ShakerScreenRowPropInit(JsonSerializerOptions options)
        {
            // Entry order is Shaker, Screen, Panels, Installed, Removed, Hours. As with the other
            // rows, the JSON names follow PropertyName after any naming policy, since no explicit
            // JSON name is set.
            var properties = new JsonPropertyInfo[]
            {
                JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ShakerScreenRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Shaker,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Shaker = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Shaker",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ShakerScreenRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Screen,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Screen = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Screen",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ShakerScreenRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Panels,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Panels = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Panels",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ShakerScreenRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Installed,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Installed = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Installed",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ShakerScreenRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Removed,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Removed = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Removed",
                    JsonPropertyName = null,
                }),
                JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new JsonPropertyInfoValues<decimal?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ShakerScreenRow),
                    Converter = null,
                    Getter = static obj => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Hours,
                    Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.ShakerScreenRow)obj).Hours = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Hours",
                    JsonPropertyName = null,
                })
            };
            // The array goes to the library, and each getter or setter in it casts to
            // ShakerScreenRow, so it only works with instances of that type.
            return properties;
        }
    }
}
