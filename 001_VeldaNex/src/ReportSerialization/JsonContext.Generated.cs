/*
 * Describes three entity types to System.Text.Json as explicit metadata, so that the serializer
 * reads and writes their members through the typed getters and setters given here. Each object
 * type follows the same pattern. A Create…Info method pairs an object creator with a property
 * initializer and produces a JsonTypeInfo, and a Create…Properties method or state object supplies
 * one JsonPropertyInfo per member in a fixed slot order. The public properties return cached type
 * infos looked up through the context's own Options. Property arrays are produced only when the
 * library invokes the initializer delegate, not when the type info is created.
 */
namespace ReportSerialization
{
    /// <summary>
    /// Source-generated JSON serialization context.
    /// </summary>
    internal partial class ReportJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Produces the eleven member descriptions for WasteTransaction: five strings (Source,
        /// Handling, Facility, Carrier and the last one) and six nullable decimals. Every entry
        /// binds to the options passed in, so naming policy, ignore rules and number handling come
        /// from the caller's options and not from the context's own.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateWasteTransactionProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length must match the highest index filled below plus one. Slots 0 to 10 are
            // each filled exactly once, and slot order is the sequence in which members are handed
            // to the library.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[11];

            // The generic argument must equal the member's declared type, because Getter and
            // Setter are typed as Func<object, string> and Action<object, string>; any mismatch
            // stops compilation.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                // Flags mark a public, non-virtual property rather than a field. A null Converter
                // lets the options choose the string converter, and a null IgnoreCondition leaves
                // skipping of null values to the options' DefaultIgnoreCondition.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Source,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Source = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Source",
                JsonPropertyName = null
            };

            // With JsonPropertyName null, the JSON key comes from PropertyName through the
            // options' naming policy: "Source" stays "Source" with no policy and becomes "source"
            // under camel case.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Same shape as slot 0. Handling is read and written as a plain string, and a JSON
            // null sets the property to null.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Handling,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Handling = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Handling",
                JsonPropertyName = null
            };

            // Registers Handling in slot 1, so it follows Source in the member sequence.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            // Facility is another string member. Its static lambdas capture nothing, so one
            // delegate instance serves every WasteTransaction.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Facility,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Facility = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Facility",
                JsonPropertyName = null
            };

            // Slot 2 holds Facility, the last of the three leading string members.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            // First nullable decimal. A JSON null sets VolumeBbl to null, and a JSON number such
            // as 12.5 reads as 12.5m.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                // NumberHandling null inherits the options setting. A quoted value such as "12.5"
                // is therefore rejected unless the options allow reading numbers from strings.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).VolumeBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).VolumeBbl = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"VolumeBbl",
                JsonPropertyName = null
            };

            // Slot 3 holds VolumeBbl. The decimal? type argument makes CreatePropertyInfo pick the
            // nullable decimal converter from the options.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            // DensityPpg follows the same nullable decimal rules as VolumeBbl: null in JSON gives
            // null, a number gives its exact decimal value.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DensityPpg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DensityPpg = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"DensityPpg",
                JsonPropertyName = null
            };

            // Slot 4 holds DensityPpg.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            // WeightTonnes is stored as decimal?, so the value keeps the decimal digits present in
            // the JSON number rather than rounding through a double.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).WeightTonnes,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).WeightTonnes = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"WeightTonnes",
                JsonPropertyName = null
            };

            // Slot 5 holds WeightTonnes.
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            // Loads is typed decimal? like the other quantities, so fractional values such as 2.5
            // are accepted and null means no value.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Loads,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Loads = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Loads",
                JsonPropertyName = null
            };

            // Slot 6 holds Loads.
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            // Carrier returns to a string type, so info7 uses JsonPropertyInfoValues<string> with
            // string-typed getter and setter.
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Carrier,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Carrier = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Carrier",
                JsonPropertyName = null
            };

            // Slot 7 holds Carrier, placing it after the four numeric quantities.
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            // TransportCost is a nullable decimal. With no per-member NumberHandling, whether it
            // may be written as a quoted string depends on the options alone.
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).TransportCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).TransportCost = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"TransportCost",
                JsonPropertyName = null
            };

            // Slot 8 holds TransportCost.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

            // DisposalCost mirrors TransportCost in type and rules: decimal?, null allowed, number
            // handling taken from the options.
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DisposalCost,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).DisposalCost = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"DisposalCost",
                JsonPropertyName = null
            };

            // Slot 9 holds DisposalCost.
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);

            // Final string member of WasteTransaction, described with the same flags as the other
            // strings.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WasteTransaction),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Ticket,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WasteTransaction)obj).Ticket = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Ticket",
                JsonPropertyName = null
            };

            // Index 10 is the last valid slot of the eleven-element array, so every slot is now
            // filled.
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);

            // Returned array is handed back to whichever initializer called this method.
            return properties;
        }

        /// <summary>
        /// The <see cref="global::System.Text.Json.Serialization.Metadata.JsonTypeInfo{T}"/> for <see cref="global::VeldaNex.Core.Entities.WellCatalogPackage"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogPackage> WellCatalogPackage
        {
            // ??= performs the lookup only while the field is null; later reads return the cached
            // value. The lookup uses the context's Options, not a caller's, and casts the untyped
            // result to JsonTypeInfo<WellCatalogPackage>.
            get => catalogPackageInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogPackage>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.WellCatalogPackage));
        }

        /// <summary>
        /// Builds WellCatalogPackage metadata against the given options. Object metadata is
        /// assembled only when TryCreateValueInfo reports false; in both outcomes the result is
        /// tagged with this context before it is returned.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogPackage> CreateCatalogPackageInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Declared unassigned; the out argument below assigns it on every path.
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogPackage> jsonTypeInfo;
            // When the call returns true, its out value is used as is and the object setup inside
            // the branch is skipped.
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.WellCatalogPackage>(options, out jsonTypeInfo))
            {
                // Deserialization creates the object with its parameterless constructor and then
                // assigns members through their setters. The null constructor entries mean no JSON
                // values are bound to constructor parameters.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.WellCatalogPackage> objectInfo = new()
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.WellCatalogPackage(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CreateCatalogPackageProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // CreateObjectInfo binds the object description to options. The initializer lambda
                // ignores its context argument and captures options, so member infos use the same
                // options as the type info.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.WellCatalogPackage>(options, objectInfo);
                // A null NumberHandling sets no type-level override, so each member falls back to
                // its own setting, here null, and then to the options.
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            // Records this context as the resolver the metadata came from. It is set after the
            // if-block so that an info obtained from TryCreateValueInfo is tagged too.
            jsonTypeInfo.OriginatingResolver = this;
            // Returns the tagged info from whichever branch produced it.
            return jsonTypeInfo;
        }

        /// <summary>
        /// Produces the six member descriptions for WellCatalogPackage: int Id, strings Name and
        /// Unit, nullable decimals Price and Initial, and bool Tax.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateCatalogPackageProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Length 6 matches slots 0 through 5 filled below.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[6];

            // Id is a non-nullable int. A JSON null for it makes deserialization fail with a
            // JsonException, while a missing Id leaves the value set by the parameterless
            // constructor.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                // Flags match the other entries: a public, non-virtual property with no custom
                // converter or ignore rule of its own.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellCatalogPackage),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Id,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Id = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Id",
                JsonPropertyName = null
            };

            // Slot 0 holds Id, so it is the first member handed to the library for this type.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Name is a string. JSON null assigns null, and its key follows the options' naming
            // policy, e.g. "name" under camel case.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellCatalogPackage),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Name,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Name = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Name",
                JsonPropertyName = null
            };

            // Slot 1 holds Name.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            // Unit is another string member with default handling from the options.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellCatalogPackage),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Unit,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Unit = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Unit",
                JsonPropertyName = null
            };

            // Slot 2 holds Unit.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            // Price is decimal?. A JSON null clears it, and a number such as 19.99 reads as
            // 19.99m.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellCatalogPackage),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Price,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Price = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Price",
                JsonPropertyName = null
            };

            // Slot 3 holds Price.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            // Initial shares Price's nullable decimal type and its null and number rules.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellCatalogPackage),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Initial,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Initial = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Initial",
                JsonPropertyName = null
            };

            // Slot 4 holds Initial.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            // Tax is a non-nullable bool. Only JSON true or false are accepted, and number
            // handling does not apply to it.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                // Getter and setter are typed Func<object, bool> and Action<object, bool> to match
                // the bool type argument.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.WellCatalogPackage),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Tax,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.WellCatalogPackage)obj).Tax = value,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = @"Tax",
                JsonPropertyName = null
            };

            // Slot 5, the last of the six, holds Tax.
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            // Every slot is filled, so the returned array has no null entries.
            return properties;
        }

        /// <summary>
        /// The <see cref="global::System.Text.Json.Serialization.Metadata.JsonTypeInfo{T}"/> for <see cref="global::VeldaNex.Core.Entities.WellCatalogProduct"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogProduct> WellCatalogProduct
        {
            // Same caching as WellCatalogPackage: the first read resolves through
            // Options.GetTypeInfo, and later reads return the stored field.
            get => catalogProductInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogProduct>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.WellCatalogProduct));
        }

        /// <summary>
        /// Follows the same steps as CreateCatalogPackageInfo. The difference is that member
        /// descriptions come from a method on a CatalogProductCreationState instance instead of a
        /// lambda capturing options.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogProduct> CreateCatalogProductInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The state object carries options so that its CreatePropertyInfos method can reach
            // them when the library invokes it later.
            var state = new CatalogProductCreationState { Options = options };
            // Assigned by the out argument of the next call on every path.
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.WellCatalogProduct> jsonTypeInfo;
            // A true result means the returned info is used directly and no object metadata is
            // assembled.
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.WellCatalogProduct>(options, out jsonTypeInfo))
            {
                // WellCatalogProduct is created with its parameterless constructor and filled
                // through setters. The initializer is the method group state.CreatePropertyInfos,
                // so the delegate keeps the state object reachable for as long as it is held.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.WellCatalogProduct> objectInfo = new()
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.WellCatalogProduct(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = state.CreatePropertyInfos,
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // Binds the product description to the options passed in, the same options the
                // state object carries.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.WellCatalogProduct>(options, objectInfo);
                // Like the package case, leaves number handling to members and options by setting
                // no type-level value.
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            // Tags the result with this context on both paths, including when TryCreateValueInfo
            // supplied it.
            jsonTypeInfo.OriginatingResolver = this;
            // Returns the tagged info from whichever branch produced it.
            return jsonTypeInfo;
        }
    }
}
