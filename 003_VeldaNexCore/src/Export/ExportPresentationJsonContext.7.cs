/*
 * Supplies compile-time System.Text.Json metadata for export entities, so FiltrationRow,
 * InventoryReportData and InventoryTotals can be read and written without reflection. The public
 * typed properties fetch metadata through Options.GetTypeInfo and cache the cast result in a
 * backing field. The Create_ factories take the options and prefer a custom converter registered
 * there for the type. Otherwise they describe the type as an object built by its parameterless
 * constructor, whose properties come lazily from the matching PropInit method. Each PropInit
 * method fills an array with one entry per public property, wiring typed getter and setter lambdas
 * directly to the entity.
 */
namespace VeldaNex.Core.Export
{
    internal partial class ExportPresentationJsonContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the property table for FiltrationRow: two string columns followed by six nullable
        /// decimals. A new array is built on every call. JsonPropertyName is left null, so each
        /// serialized name is PropertyName run through the options' naming policy; with a
        /// camel-case policy "VolumeFilteredBbl" is written as "volumeFilteredBbl", and with no
        /// policy it is written unchanged.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] FiltrationRowPropInit(System.Text.Json.JsonSerializerOptions options)
        {
            // The size must equal the number of slots filled below. Adding a property without
            // growing the array throws IndexOutOfRangeException, and growing it without filling
            // the new slot leaves a null entry. The array index also sets the order in which
            // properties are written when none declares its own order.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] array = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[8];
            // Leaving Converter, IgnoreCondition and NumberHandling null means the string
            // converter, the ignore rule and the number handling all come from the options. The
            // getter and setter cast the untyped instance to FiltrationRow, relying on the
            // serializer passing only instances of the declaring type.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).Unit,
                Setter = delegate (object obj, string value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).Unit = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Unit",
                JsonPropertyName = null
            };
            // The type argument is inferred as string from info. Reading a JSON null stores null
            // in Unit rather than failing.
            array[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).Media,
                Setter = delegate (object obj, string value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).Media = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Media",
                JsonPropertyName = null
            };
            array[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            // Nullable decimals accept both JSON numbers and null: {"MicronRating": 5} sets 5m and
            // {"MicronRating": null} sets null. Under default number handling a quoted value such
            // as "5" is rejected unless the options allow reading numbers from strings.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).MicronRating,
                Setter = delegate (object obj, decimal? value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).MicronRating = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MicronRating",
                JsonPropertyName = null
            };
            // Stored at index 2, so MicronRating is written after Unit and Media.
            array[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info3);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info4 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).CartridgesUsed,
                Setter = delegate (object obj, decimal? value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).CartridgesUsed = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CartridgesUsed",
                JsonPropertyName = null
            };
            // Being a decimal rather than an integer, CartridgesUsed round-trips a value such as
            // 2.5 unchanged.
            array[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info4);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info5 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).Hours,
                Setter = delegate (object obj, decimal? value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).Hours = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Hours",
                JsonPropertyName = null
            };
            // A null Hours is written as JSON null unless the options' ignore condition drops null
            // values.
            array[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info5);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info6 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).VolumeFilteredBbl,
                Setter = delegate (object obj, decimal? value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).VolumeFilteredBbl = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VolumeFilteredBbl",
                JsonPropertyName = null
            };
            array[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info6);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info7 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).NtuIn,
                Setter = delegate (object obj, decimal? value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).NtuIn = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NtuIn",
                JsonPropertyName = null
            };
            // NtuIn and NtuOut are separate entries with no check between them; each is read and
            // written as its own nullable decimal.
            array[6] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info7);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?> info8 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.FiltrationRow),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.FiltrationRow)obj).NtuOut,
                Setter = delegate (object obj, decimal? value)
                {
                    ((VeldaNex.Core.Entities.FiltrationRow)obj).NtuOut = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NtuOut",
                JsonPropertyName = null
            };
            // The final index 7 must stay one below the array size of 8.
            array[7] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info8);
            // Each call returns new JsonPropertyInfo objects bound to the options it was given.
            return array;
        }
        /// <summary>
        /// Typed entry point for InventoryReportData metadata, usable as
        /// JsonSerializer.Serialize(value, context.InventoryReportData). The first read asks the
        /// options for the type info and caches it in _InventoryReportData; later reads return the
        /// cached instance.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.InventoryReportData> InventoryReportData
        {
            get
            {
                // No lock guards this check, so concurrent first reads can each call GetTypeInfo,
                // and the last assignment is the one kept.
                if (_InventoryReportData == null)
                {
                    // GetTypeInfo returns the non-generic JsonTypeInfo. The cast to the generic
                    // form holds because the request names exactly InventoryReportData.
                    _InventoryReportData = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryReportData>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.InventoryReportData));
                }
                return _InventoryReportData;
            }
        }
        /// <summary>
        /// Produces InventoryReportData metadata for the given options. Both branches end with
        /// OriginatingResolver set, so callers always get metadata tagged with this context.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.InventoryReportData> Create_InventoryReportData(System.Text.Json.JsonSerializerOptions options)
        {
            System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.InventoryReportData> jsonTypeInfo;
            // When the options hold a custom converter for InventoryReportData, the helper wraps
            // it in type info and returns true. The object description below is then skipped, and
            // the converter fully controls the JSON shape.
            if (!TryGetTypeInfoForRuntimeCustomConverter<VeldaNex.Core.Entities.InventoryReportData>(options, out jsonTypeInfo))
            {
                // ObjectCreator uses the parameterless constructor, so deserialization creates an
                // empty object and then assigns each property through its setter. With
                // ObjectWithParameterizedConstructorCreator null, no constructor arguments are
                // matched. The property initializer ignores its context argument and captures
                // options, so the table is built only when first needed and is bound to these same
                // options. With SerializeHandler null, writing goes through the property metadata
                // rather than a fast-path method.
                System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<VeldaNex.Core.Entities.InventoryReportData> objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<VeldaNex.Core.Entities.InventoryReportData>
                {
                    ObjectCreator = () => new VeldaNex.Core.Entities.InventoryReportData(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = (System.Text.Json.Serialization.JsonSerializerContext _) => InventoryReportDataPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                // Turns the description into typed object metadata; the properties are not built
                // yet at this point.
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<VeldaNex.Core.Entities.InventoryReportData>(options, objectInfo);
                // Leaves the type without number handling of its own, so each number property
                // falls back to the options' setting.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, including the converter-backed one, to record this context as
            // the resolver that produced the metadata.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds the six-entry property table for InventoryReportData: a flag, two product lists,
        /// two service lists and a totals object. The lists and the totals object are written using
        /// metadata resolved from the options for their own types, so their inner shape is not
        /// decided here.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] InventoryReportDataPropInit(System.Text.Json.JsonSerializerOptions options)
        {
            // As with FiltrationRow, this size must match the six slots filled below. Their
            // indexes set the output order: CountByUsed first and Totals last.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] array = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[6];
            // CountByUsed is a non-nullable bool, so a JSON null for it makes deserialization
            // throw JsonException instead of storing false. An absent property leaves whatever
            // value the constructor set.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool> info = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.InventoryReportData)obj).CountByUsed,
                Setter = delegate (object obj, bool value)
                {
                    ((VeldaNex.Core.Entities.InventoryReportData)obj).CountByUsed = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CountByUsed",
                JsonPropertyName = null
            };
            array[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info);
            // Products and Packages share the element type ProductInventoryRow, so both lists use
            // the same row metadata. A null list is written as JSON null and an empty list as [].
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow>> info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.InventoryReportData)obj).Products,
                Setter = delegate (object obj, System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow> value)
                {
                    ((VeldaNex.Core.Entities.InventoryReportData)obj).Products = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Products",
                JsonPropertyName = null
            };
            array[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow>>(options, info2);
            // Only the getter, setter and name differ from the Products entry. Under the default
            // creation handling, reading JSON builds a new list and assigns it through the setter
            // rather than adding to an existing list.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow>> info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.InventoryReportData)obj).Packages,
                Setter = delegate (object obj, System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow> value)
                {
                    ((VeldaNex.Core.Entities.InventoryReportData)obj).Packages = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Packages",
                JsonPropertyName = null
            };
            array[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Collections.Generic.List<VeldaNex.Core.Entities.ProductInventoryRow>>(options, info3);
            // Services and Engineering both hold ServiceRow lists, mirroring the pairing of
            // Products and Packages.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow>> info4 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.InventoryReportData)obj).Services,
                Setter = delegate (object obj, System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow> value)
                {
                    ((VeldaNex.Core.Entities.InventoryReportData)obj).Services = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Services",
                JsonPropertyName = null
            };
            array[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow>>(options, info4);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow>> info5 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.InventoryReportData)obj).Engineering,
                Setter = delegate (object obj, System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow> value)
                {
                    ((VeldaNex.Core.Entities.InventoryReportData)obj).Engineering = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Engineering",
                JsonPropertyName = null
            };
            array[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Collections.Generic.List<VeldaNex.Core.Entities.ServiceRow>>(options, info5);
            // Totals is a nested object whose metadata comes from the options for InventoryTotals.
            // Create_InventoryTotals can supply it when this context is the resolver. A null
            // Totals is written as JSON null.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<VeldaNex.Core.Entities.InventoryTotals> info6 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<VeldaNex.Core.Entities.InventoryTotals>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VeldaNex.Core.Entities.InventoryReportData),
                Converter = null,
                Getter = (object obj) => ((VeldaNex.Core.Entities.InventoryReportData)obj).Totals,
                Setter = delegate (object obj, VeldaNex.Core.Entities.InventoryTotals value)
                {
                    ((VeldaNex.Core.Entities.InventoryReportData)obj).Totals = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Totals",
                JsonPropertyName = null
            };
            // Index 5 is the last slot, so Totals is written after all four lists.
            array[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<VeldaNex.Core.Entities.InventoryTotals>(options, info6);
            return array;
        }
        /// <summary>
        /// Cached typed metadata for InventoryTotals. It works like the InventoryReportData
        /// property: the first read resolves through Options.GetTypeInfo and stores the cast result
        /// in _InventoryTotals.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.InventoryTotals> InventoryTotals
        {
            get
            {
                if (_InventoryTotals == null)
                {
                    // The cast holds because the request names exactly InventoryTotals; later
                    // reads skip this call.
                    _InventoryTotals = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.InventoryTotals>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.InventoryTotals));
                }
                return _InventoryTotals;
            }
        }
        /// <summary>
        /// Mirrors Create_InventoryReportData for InventoryTotals. A converter registered in the
        /// options takes precedence; otherwise the type is described as an object made by its
        /// parameterless constructor, with properties supplied lazily by InventoryTotalsPropInit.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.InventoryTotals> Create_InventoryTotals(System.Text.Json.JsonSerializerOptions options)
        {
            System.Text.Json.Serialization.Metadata.JsonTypeInfo<VeldaNex.Core.Entities.InventoryTotals> jsonTypeInfo;
            // If this returns true, InventoryTotalsPropInit is never invoked for these options.
            if (!TryGetTypeInfoForRuntimeCustomConverter<VeldaNex.Core.Entities.InventoryTotals>(options, out jsonTypeInfo))
            {
                // The initializer captures options and runs only when property metadata is first
                // needed, not when this description is created.
                System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<VeldaNex.Core.Entities.InventoryTotals> objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<VeldaNex.Core.Entities.InventoryTotals>
                {
                    ObjectCreator = () => new VeldaNex.Core.Entities.InventoryTotals(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = (System.Text.Json.Serialization.JsonSerializerContext _) => InventoryTotalsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                // Object metadata returned here has no properties yet; they are filled in through
                // the initializer above.
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<VeldaNex.Core.Entities.InventoryTotals>(options, objectInfo);
                // No type-level number handling, so the options' setting governs the numbers
                // inside InventoryTotals.
                jsonTypeInfo.NumberHandling = null;
            }
            // Tags the result with this context on both branches, exactly as
            // Create_InventoryReportData does.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
