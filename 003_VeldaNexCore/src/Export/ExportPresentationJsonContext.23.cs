/*
 * Supplies System.Text.Json metadata for the Excel import provenance record and for its source
 * cell and source sheet types, so they are read and written through typed getter and setter
 * delegates rather than reflection. Each Create_ method first asks the options for a runtime
 * custom converter and otherwise builds object metadata whose property list comes lazily from the
 * matching PropInit method. The public type-info properties cache the result in a field on first
 * read, resolving through Options so that the options' resolver decides which metadata comes back.
 * Each property array is filled in a fixed order, and that order is the order in which properties
 * are written when no explicit order is set.
 */
#nullable disable
using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace VeldaNex.Core.Export
{
    internal partial class ExportPresentationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Builds the nine property descriptors for ExcelImportProvenance. It runs only when the
        /// object metadata first needs its properties, through the PropertyMetadataInitializer of
        /// that type's object info, and it uses whatever options were captured there.
        /// </summary>
        private static JsonPropertyInfo[] ExcelImportProvenancePropInit(JsonSerializerOptions options)
        {
            // The length must match the number of slots filled below; an unfilled slot would stay
            // null and break metadata setup, while an extra slot would throw
            // IndexOutOfRangeException.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[9];
            // Every descriptor leaves Converter, IgnoreCondition and NumberHandling null, so the
            // converter, ignore rule and number rules come from the options. A null
            // JsonPropertyName means PropertyName is written, after any naming policy in the
            // options. For example, a camel-case policy turns "InventoryOpeningCost" into
            // "inventoryOpeningCost".
            JsonPropertyInfoValues<Nullable<decimal>> values = new JsonPropertyInfoValues<Nullable<decimal>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).InventoryOpeningCost,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).InventoryOpeningCost = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "InventoryOpeningCost",
                JsonPropertyName = null
            };
            // Being nullable, this value is written as JSON null when empty unless the options
            // ignore nulls; reading 1234.50 gives 1234.50m, and reading null clears the value.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, values);
            JsonPropertyInfoValues<string> values2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).FileName,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).FileName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FileName",
                JsonPropertyName = null
            };
            // Reference-typed string properties like this one pass null straight through as JSON
            // null in both directions, under the default ignore settings.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, values2);
            JsonPropertyInfoValues<string> values3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).Sheet,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).Sheet = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Sheet",
                JsonPropertyName = null
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, values3);
            JsonPropertyInfoValues<string> values4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).Profile,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).Profile = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Profile",
                JsonPropertyName = null
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo<string>(options, values4);
            // Elements of this list are read and written with the ExcelSourceCell metadata that
            // this context supplies through the options, so cell layout changes there affect this
            // property too.
            JsonPropertyInfoValues<List<ExcelSourceCell>> values5 = new JsonPropertyInfoValues<List<ExcelSourceCell>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).SourceCells,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).SourceCells = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SourceCells",
                JsonPropertyName = null
            };
            // On read, the setter assigns a list built from the JSON array. A JSON null stores
            // null here, not an empty list.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<List<ExcelSourceCell>>(options, values5);
            JsonPropertyInfoValues<List<string>> values6 = new JsonPropertyInfoValues<List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).MergedRanges,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).MergedRanges = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MergedRanges",
                JsonPropertyName = null
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo<List<string>>(options, values6);
            // As with the other lists, the element type's metadata is looked up through the
            // options when this property is first used, not while this array is being filled.
            JsonPropertyInfoValues<List<ExcelFieldMapping>> values7 = new JsonPropertyInfoValues<List<ExcelFieldMapping>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).Mappings,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).Mappings = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Mappings",
                JsonPropertyName = null
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo<List<ExcelFieldMapping>>(options, values7);
            JsonPropertyInfoValues<List<string>> values8 = new JsonPropertyInfoValues<List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).Warnings,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).Warnings = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Warnings",
                JsonPropertyName = null
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo<List<string>>(options, values8);
            // The last slot, index 8, fills the array; adding a property here means raising the
            // array length above and appending at the next index.
            JsonPropertyInfoValues<List<ExcelSourceSheet>> values9 = new JsonPropertyInfoValues<List<ExcelSourceSheet>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelImportProvenance),
                Converter = null,
                Getter = (obj) => ((ExcelImportProvenance)obj).SupplementalSheets,
                Setter = (obj, value) => ((ExcelImportProvenance)obj).SupplementalSheets = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SupplementalSheets",
                JsonPropertyName = null
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo<List<ExcelSourceSheet>>(options, values9);
            // The array is handed back to the serializer, which treats it as the complete member
            // list of ExcelImportProvenance; a property that is missing here is neither written
            // nor read.
            return properties;
        }
        /// <summary>
        /// Lazily resolves and caches the metadata for ExcelSourceCell. Going through
        /// Options.GetTypeInfo, instead of calling Create_ExcelSourceCell directly, lets any
        /// resolver configured on the options take part.
        /// </summary>
        public JsonTypeInfo<ExcelSourceCell> ExcelSourceCell
        {
            get
            {
                // There is no lock, so two threads reading this property first at the same time
                // can each call GetTypeInfo; the field then keeps whichever result is stored last.
                if (_ExcelSourceCell == null)
                    _ExcelSourceCell = (JsonTypeInfo<ExcelSourceCell>)Options.GetTypeInfo(typeof(ExcelSourceCell));
                return _ExcelSourceCell;
            }
        }

        /// <summary>
        /// Produces the metadata for ExcelSourceCell from the given options. The result is either a
        /// wrapper around a custom converter registered at runtime, or object metadata built from
        /// the parameterless constructor and the property initializer below.
        /// </summary>
        private JsonTypeInfo<ExcelSourceCell> Create_ExcelSourceCell(JsonSerializerOptions options)
        {
            // When the options already hold a converter for ExcelSourceCell, that converter wins,
            // and the object metadata below is skipped entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<ExcelSourceCell>(options, out JsonTypeInfo<ExcelSourceCell> jsonTypeInfo))
            {
                // Deserialization creates an empty cell with the parameterless constructor and
                // then sets each property found in the JSON. A null SerializeHandler means writing
                // also walks the property metadata instead of taking a fast path.
                JsonObjectInfoValues<ExcelSourceCell> objectInfo = new JsonObjectInfoValues<ExcelSourceCell>
                {
                    ObjectCreator = () => new ExcelSourceCell(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExcelSourceCellPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                // The property initializer is not called here; it runs later, when the serializer
                // first needs the member list.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ExcelSourceCell>(options, objectInfo);
                // With no number handling set at the type level, the handling from the options
                // applies. Under the defaults, a quoted number such as "7" for Row is rejected on
                // read.
                jsonTypeInfo.NumberHandling = null;
            }
            // This runs in both branches, so the returned metadata always records this context as
            // its source, including the converter-backed case.
            jsonTypeInfo.OriginatingResolver = (IJsonTypeInfoResolver)this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds the eight property descriptors for ExcelSourceCell, in the order in which they
        /// are written.
        /// </summary>
        private static JsonPropertyInfo[] ExcelSourceCellPropInit(JsonSerializerOptions options)
        {
            // Eight slots match indexes 0 to 7 filled below; a change to either must be matched by
            // the other.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[8];
            JsonPropertyInfoValues<string> values = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).Address,
                Setter = (obj, value) => ((ExcelSourceCell)obj).Address = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Address",
                JsonPropertyName = null
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, values);
            // Row is a non-nullable int, so a JSON null or a number outside the Int32 range makes
            // deserialization throw. When Row is absent from the JSON, the value left by the
            // constructor is kept.
            JsonPropertyInfoValues<int> values2 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).Row,
                Setter = (obj, value) => ((ExcelSourceCell)obj).Row = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Row",
                JsonPropertyName = null
            };
            // Column follows the same rules as Row: a whole number within Int32, with no quoted
            // form accepted under default options.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<int>(options, values2);
            JsonPropertyInfoValues<int> values3 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).Column,
                Setter = (obj, value) => ((ExcelSourceCell)obj).Column = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Column",
                JsonPropertyName = null
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo<int>(options, values3);
            // Value, Formula, NumberFormat and OriginalValue are all plain strings; the serializer
            // does not read or check what is in them.
            JsonPropertyInfoValues<string> values4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).Value,
                Setter = (obj, value) => ((ExcelSourceCell)obj).Value = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Value",
                JsonPropertyName = null
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo<string>(options, values4);
            JsonPropertyInfoValues<string> values5 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).Formula,
                Setter = (obj, value) => ((ExcelSourceCell)obj).Formula = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Formula",
                JsonPropertyName = null
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo<string>(options, values5);
            JsonPropertyInfoValues<string> values6 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).NumberFormat,
                Setter = (obj, value) => ((ExcelSourceCell)obj).NumberFormat = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NumberFormat",
                JsonPropertyName = null
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo<string>(options, values6);
            JsonPropertyInfoValues<string> values7 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).OriginalValue,
                Setter = (obj, value) => ((ExcelSourceCell)obj).OriginalValue = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OriginalValue",
                JsonPropertyName = null
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo<string>(options, values7);
            // IsError accepts only JSON true or false; a string such as "true" or a null causes a
            // read error.
            JsonPropertyInfoValues<bool> values8 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ExcelSourceCell),
                Converter = null,
                Getter = (obj) => ((ExcelSourceCell)obj).IsError,
                Setter = (obj, value) => ((ExcelSourceCell)obj).IsError = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsError",
                JsonPropertyName = null
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo<bool>(options, values8);
            // The array becomes the full member list of ExcelSourceCell; the JSON object is
            // written in this order, starting with Address and ending with IsError.
            return properties;
        }
        /// <summary>
        /// Same lazy caching as ExcelSourceCell, here for the sheet type that fills the
        /// SupplementalSheets list of the provenance record.
        /// </summary>
        public JsonTypeInfo<ExcelSourceSheet> ExcelSourceSheet
        {
            get
            {
                // This read-and-assign is unsynchronized, so a racing first access may resolve the
                // metadata more than once before one result stays in the field.
                if (_ExcelSourceSheet == null)
                    _ExcelSourceSheet = (JsonTypeInfo<ExcelSourceSheet>)Options.GetTypeInfo(typeof(ExcelSourceSheet));
                return _ExcelSourceSheet;
            }
        }

        /// <summary>
        /// Mirrors Create_ExcelSourceCell for ExcelSourceSheet, deferring the property list to
        /// ExcelSourceSheetPropInit.
        /// </summary>
        private JsonTypeInfo<ExcelSourceSheet> Create_ExcelSourceSheet(JsonSerializerOptions options)
        {
            // A converter registered on the options for ExcelSourceSheet takes priority over the
            // generated object metadata.
            if (!TryGetTypeInfoForRuntimeCustomConverter<ExcelSourceSheet>(options, out JsonTypeInfo<ExcelSourceSheet> jsonTypeInfo))
            {
                JsonObjectInfoValues<ExcelSourceSheet> objectInfo = new JsonObjectInfoValues<ExcelSourceSheet>
                {
                    ObjectCreator = () => new ExcelSourceSheet(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExcelSourceSheetPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                // Until the serializer asks for properties, only the constructor delegate and the
                // deferred initializer are stored.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ExcelSourceSheet>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            // Marking this context as the origin is done after either branch, so both kinds of
            // metadata report the same resolver.
            jsonTypeInfo.OriginatingResolver = (IJsonTypeInfoResolver)this;
            return jsonTypeInfo;
        }
    }
}
