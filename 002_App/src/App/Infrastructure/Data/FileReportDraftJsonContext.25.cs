/*
 * Supplies System.Text.Json metadata and writers for FormationInterval, ExcelFieldMapping and
 * ExcelImportProvenance, so instances can be read and written without reflection. Each PropInit
 * method builds an array of property descriptors with typed getters and setters. Each
 * SerializeHandler writes a value straight to a Utf8JsonWriter in a fixed property order. Public
 * type-info properties cache what Options.GetTypeInfo returns, and each Create_ method either
 * takes a runtime custom converter's info or builds object info from the PropInit method and
 * handler, then stamps this context as the originating resolver. All of it is state shared with
 * the rest of the partial class: the cached fields, the PropName_ values and the other type infos.
 */
#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0162 // unreachable code
#pragma warning disable CS0219 // variable assigned but never used
#pragma warning disable CS8601 // possible null reference assignment

namespace App.Infrastructure.Data
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;
    using global::VeldaNex.Core.Entities;
    using global::VeldaNex.Core.Import;

    internal partial class FileReportDraftJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Called lazily from the property metadata initializer for FormationInterval; the array
        /// order fixes the order the library sees the properties in, so it should stay in step with
        /// the write order in FormationIntervalSerializeHandler.
        /// </summary>
        private static JsonPropertyInfo[] FormationIntervalPropInit(JsonSerializerOptions options)
        {
            // Five slots, one per descriptor below; the size has to change together with the
            // number of infoN blocks, or an index is out of range or left null.
            var properties = new JsonPropertyInfo[5];

            // TopMdFt and BottomMdFt are typed decimal?, so a missing depth round-trips as JSON
            // null instead of being forced to zero.
            var info0 = new JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).TopMdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).TopMdFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TopMdFt",
                JsonPropertyName = null,
            };

            // CreatePropertyInfo binds the descriptor values to these options, so the resulting
            // property info is only valid for this options instance.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).BottomMdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).BottomMdFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BottomMdFt",
                JsonPropertyName = null,
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).LithologyCode,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).LithologyCode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LithologyCode",
                JsonPropertyName = null,
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).Description,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Geology.FormationInterval)obj).Description = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null,
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            // DisplayName has a getter but a null Setter, so it is written out but a DisplayName
            // value in incoming JSON has nothing to be assigned through.
            var info4 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Geology.FormationInterval),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Geology.FormationInterval)obj).DisplayName,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DisplayName",
                JsonPropertyName = null,
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            return properties;
        }

        /// <summary>
        /// Writes a FormationInterval directly, bypassing the per-property metadata, in the same
        /// five-property order as FormationIntervalPropInit.
        /// </summary>
        private void FormationIntervalSerializeHandler(Utf8JsonWriter writer, global::VeldaNex.Core.Geology.FormationInterval value)
        {
            // A null interval becomes the JSON literal null and nothing else, so a null entry
            // inside a collection still writes as a valid element.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // The names come from the PropName_ fields shared across the class rather than literal
            // strings, so any name change must be made there to keep reading and writing
            // consistent.
            writer.WriteStartObject();

            // The nullable decimals go through the NullableDecimal type info; for example TopMdFt
            // = 1200.5 and BottomMdFt = null write "1200.5" and "null" under their names.
            writer.WritePropertyName(PropName_TopMdFt);
            JsonSerializer.Serialize(writer, value.TopMdFt, NullableDecimal);

            writer.WritePropertyName(PropName_BottomMdFt);
            JsonSerializer.Serialize(writer, value.BottomMdFt, NullableDecimal);

            // WriteString with a null string writes a JSON null, so unset LithologyCode,
            // Description or DisplayName values produce null rather than an empty string.
            writer.WriteString(PropName_LithologyCode, value.LithologyCode);

            writer.WriteString(PropName_Description, value.Description);

            // The read-only DisplayName is still written, so serialized output carries a property
            // that reading cannot set back.
            writer.WriteString(PropName_DisplayName, value.DisplayName);

            writer.WriteEndObject();
        }

        /// <summary>
        /// First access asks Options.GetTypeInfo, which goes through the resolver chain and ends up
        /// in Create_ExcelFieldMapping; the result is kept in _ExcelFieldMapping so later calls
        /// reuse it.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping> ExcelFieldMapping
        {
            get => _ExcelFieldMapping ??= (JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Import.ExcelFieldMapping));
        }

        /// <summary>
        /// Builds the type info for ExcelFieldMapping against the given options; the library calls
        /// it while resolving the type, not user code.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping> Create_ExcelFieldMapping(JsonSerializerOptions options)
        {
            // A parameterless factory used as ObjectCreator, so deserialization makes an empty
            // mapping first and then fills it through the setters.
            static global::VeldaNex.Core.Import.ExcelFieldMapping ctor()
            {
                return new global::VeldaNex.Core.Import.ExcelFieldMapping();
            }

            // If the options register a custom converter for ExcelFieldMapping,
            // TryGetTypeInfoForRuntimeCustomConverter returns type info around that converter, and
            // the object metadata below is never built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Import.ExcelFieldMapping>(options, out JsonTypeInfo<global::VeldaNex.Core.Import.ExcelFieldMapping> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Import.ExcelFieldMapping>
                {
                    // The property initializer ignores its argument and runs
                    // ExcelFieldMappingPropInit only when the library first needs per-property
                    // metadata, so the eleven descriptors are not created up front.
                    ObjectCreator = ctor,
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExcelFieldMappingPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ExcelFieldMappingSerializeHandler,
                };

                // CreateObjectInfo combines the creator, the lazy property initializer and the
                // direct serialize handler into one type info tied to these options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Null NumberHandling means no type-level override; number reading and writing
                // fall back to the options' setting.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches, including the custom-converter one, so the type info reports
            // this context as its source whichever way it was produced.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds the eleven property descriptors for ExcelFieldMapping; ten map to real accessors
        /// and the last is present only to be excluded.
        /// </summary>
        private static JsonPropertyInfo[] ExcelFieldMappingPropInit(JsonSerializerOptions options)
        {
            // Eleven slots matching info0 to info10; adding or removing a property means changing
            // this size, the indices and ExcelFieldMappingSerializeHandler together.
            var properties = new JsonPropertyInfo[11];

            var info0 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Cell,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Cell = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Cell",
                JsonPropertyName = null
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Destination,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Destination = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Destination",
                JsonPropertyName = null
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).SourceUnit,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).SourceUnit = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SourceUnit",
                JsonPropertyName = null
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Value,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Value = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Value",
                JsonPropertyName = null
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OriginalValue,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OriginalValue = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OriginalValue",
                JsonPropertyName = null
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Note,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Note = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Note",
                JsonPropertyName = null
            };

            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            // Part is a non-nullable int, so a mapping that never set it still reads and writes as
            // 0.
            var info6 = new JsonPropertyInfoValues<int>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Part,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Part = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Part",
                JsonPropertyName = null
            };

            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            // Include is a plain bool, so an absent value reads as false once the empty object
            // comes from ctor.
            var info7 = new JsonPropertyInfoValues<bool>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Include,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Include = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Include",
                JsonPropertyName = null
            };

            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            // Transform is typed as ExcelValueTransform and goes through that type's own metadata
            // instead of a string or number writer.
            var info8 = new JsonPropertyInfoValues<global::VeldaNex.Core.Import.ExcelValueTransform>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Transform,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).Transform = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Transform",
                JsonPropertyName = null
            };

            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            // OperandCells is a List<string>; the setter replaces the whole list rather than
            // adding to an existing one.
            var info9 = new JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OperandCells,
                Setter = static (obj, value) => {
                        ((global::VeldaNex.Core.Import.ExcelFieldMapping)obj).OperandCells = value;
                    },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OperandCells",
                JsonPropertyName = null
            };

            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            // ConversionPreview has no getter or setter and IgnoreCondition.Always, so it is
            // listed in the metadata but is never read from or written to JSON.
            var info10 = new JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Import.ExcelFieldMapping),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ConversionPreview",
                JsonPropertyName = null
            };

            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            // The returned array is handed to the library as the property set for
            // ExcelFieldMapping, ConversionPreview included as an ignored entry.
            return properties;
        }

        /// <summary>
        /// Writes an ExcelFieldMapping directly in the same order as ExcelFieldMappingPropInit,
        /// leaving out the ignored ConversionPreview, so ten properties appear in the output.
        /// </summary>
        private void ExcelFieldMappingSerializeHandler(Utf8JsonWriter writer, global::VeldaNex.Core.Import.ExcelFieldMapping value)
        {
            // A null mapping writes JSON null and returns before any object is opened.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Opens the object that WriteEndObject at the end closes; an early exit between them
            // would leave the writer with an unclosed object.
            writer.WriteStartObject();

            // The six string properties are written with WriteString, so each null string becomes
            // a JSON null instead of being skipped.
            writer.WriteString(PropName_Cell, value.Cell);

            writer.WriteString(PropName_Destination, value.Destination);

            writer.WriteString(PropName_SourceUnit, value.SourceUnit);

            writer.WriteString(PropName_Value, value.Value);

            writer.WriteString(PropName_OriginalValue, value.OriginalValue);

            writer.WriteString(PropName_Note, value.Note);

            // Part is written as a JSON number; for example Part = 2 gives the token 2, not the
            // string "2".
            writer.WriteNumber(PropName_Part, value.Part);

            // Include is always written, as true or false, because bool has no null state.
            writer.WriteBoolean(PropName_Include, value.Include);

            // The name is written first and then the value through the ExcelValueTransform type
            // info, which decides the token for the transform.
            writer.WritePropertyName(PropName_Transform);
            JsonSerializer.Serialize(writer, value.Transform, ExcelValueTransform);

            // OperandCells goes to ListStringSerializeHandler, which is given the writer right
            // after the property name, so it has to write exactly one JSON value.
            writer.WritePropertyName(PropName_OperandCells);
            ListStringSerializeHandler(writer, value.OperandCells);

            // Closes the object opened at the top, with all ten properties written in between.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Resolved on first access through Options.GetTypeInfo, which ends up in
        /// Create_ExcelImportProvenance, and then kept in _ExcelImportProvenance for reuse.
        /// </summary>
        public JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance> ExcelImportProvenance
        {
            get => _ExcelImportProvenance ??= (JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Import.ExcelImportProvenance));
        }

        /// <summary>
        /// Follows the same steps as Create_ExcelFieldMapping: a custom converter wins if the
        /// options have one, otherwise object info is built from ExcelImportProvenancePropInit and
        /// ExcelImportProvenanceSerializeHandler.
        /// </summary>
        private JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance> Create_ExcelImportProvenance(JsonSerializerOptions options)
        {
            // Parameterless factory, so reading an ExcelImportProvenance starts from a new empty
            // instance and fills it through property setters.
            static global::VeldaNex.Core.Import.ExcelImportProvenance ctor()
            {
                return new global::VeldaNex.Core.Import.ExcelImportProvenance();
            }

            // With a registered custom converter for ExcelImportProvenance, its type info is used
            // as is and the object metadata below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::VeldaNex.Core.Import.ExcelImportProvenance>(options, out JsonTypeInfo<global::VeldaNex.Core.Import.ExcelImportProvenance> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::VeldaNex.Core.Import.ExcelImportProvenance>
                {
                    ObjectCreator = ctor,
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExcelImportProvenancePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = ExcelImportProvenanceSerializeHandler,
                };

                // The property initializer passed above runs later, when the library first needs
                // per-property metadata, not during this call.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Stamped on both branches so the returned type info always names this context as its
            // resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
