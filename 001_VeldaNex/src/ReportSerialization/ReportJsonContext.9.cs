/*
 * Supplies System.Text.Json metadata for two entity types as part of a partial serializer context.
 * ProductInventoryRow's property list is built from getter and setter delegates held by the shared
 * DelegateCache instance, with names taken from ReportNaming. PumpColumn metadata is read lazily
 * through Options.GetTypeInfo and kept in a field. CreatePumpColumnTypeInfo builds the PumpColumn
 * info, either from TryCreateValueInfo or as an object description, and marks this context as its
 * resolver.
 */
#pragma warning disable
namespace ReportSerialization
{
    using global::VeldaNex.Core.Entities;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;
    using static global::System.Text.Json.JsonSerializer;

    internal partial class ReportJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Backing cache for the PumpColumn getter; it stays null until the first access.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn>? pumpColumnInfo;

        /// <summary>
        /// Get-only, so it can be assigned only during construction.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.ProductInventoryRow> ProductInventoryRow { get; }

        /// <summary>
        /// Returns fifteen property descriptors. Each one pairs a CLR type with a getter and setter
        /// from DelegateCache and a name from ReportNaming.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateProductInventoryRowProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Local helper that fixes the flags shared by every entry, so the entries differ only
            // in type, accessors and name.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo Property<T>(global::System.Func<object, T> getter, global::System.Action<object, T> setter, string name)
            {
                var values = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<T>()
                {
                    // Each property is described as public, non-virtual, with no custom converter,
                    // ignore condition or extension data.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::VeldaNex.Core.Entities.ProductInventoryRow),
                    Converter = null,
                    Getter = getter,
                    Setter = setter,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = name,
                    JsonPropertyName = null
                };
                // Passing the same options ties each property to the options the type info uses.
                return global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<T>(options, values);
            }

            // Every accessor comes from this one shared instance rather than being created for
            // each call.
            var accessors = DelegateCache.Instance;
            return new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[]
            {
                Property<int>(accessors.GetProductId, accessors.SetProductId, ReportNaming.PropertyNames.ProductId()),
                Property<int?>(accessors.GetReferenceId, accessors.SetReferenceId, ReportNaming.PropertyNames.ReferenceId()),
                Property<string>(accessors.GetProduct, accessors.SetProduct, ReportNaming.PropertyNames.Product()),
                Property<string>(accessors.GetUnit, accessors.SetUnit2, ReportNaming.PropertyNames.Unit()),
                Property<decimal?>(accessors.GetPrice, accessors.SetPrice, ReportNaming.PropertyNames.Price()),
                Property<decimal?>(accessors.GetInitial, accessors.SetInitial, ReportNaming.PropertyNames.Initial()),
                Property<decimal?>(accessors.GetReceived, accessors.SetReceived, ReportNaming.PropertyNames.Received()),
                Property<decimal?>(accessors.GetReturned, accessors.SetReturned, ReportNaming.PropertyNames.Returned()),
                Property<decimal?>(accessors.GetAdjusted, accessors.SetAdjusted, ReportNaming.PropertyNames.Adjusted()),
                Property<decimal?>(accessors.GetProductUsed, accessors.SetProductUsed, ReportNaming.PropertyNames.ProductUsed()),
                Property<decimal?>(accessors.GetProductFinal, accessors.SetProductFinal, ReportNaming.PropertyNames.ProductFinal()),
                Property<decimal?>(accessors.GetCumulative, accessors.SetCumulative, ReportNaming.PropertyNames.Cumulative()),
                Property<decimal?>(accessors.GetCost, accessors.SetCost, ReportNaming.PropertyNames.Cost()),
                Property<decimal?>(accessors.GetSpecificGravity, accessors.SetSpecificGravity, ReportNaming.PropertyNames.SpecificGravity()),
                Property<bool>(accessors.GetTaxable, accessors.SetTaxable, ReportNaming.PropertyNames.Taxable())
            };
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> PumpColumn
        {
            // Returns the cached info when present; otherwise asks Options and stores the result.
            // The cast throws if the returned info is not for PumpColumn. No lock is taken, so
            // concurrent first calls may each query Options, and the last write wins.
            get => pumpColumnInfo ?? (pumpColumnInfo = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.PumpColumn)));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> CreatePumpColumnTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            // ContextState carries the options to the deferred property initializer, so properties
            // created later use these same options.
            var state = new ContextState();
            state.Options = options;
            // When TryCreateValueInfo yields an info, it is used unchanged and the object
            // description below is skipped.
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.PumpColumn>(state.Options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.PumpColumn> typeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.PumpColumn>()
                {
                    // Object creation uses the parameterless creator, and properties are built
                    // only when the initializer is invoked. A null SerializeHandler means
                    // serialization works through the property metadata.
                    ObjectCreator = DelegateCache.Instance.CreatePumpColumn2,
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = state.CreatePropertyInfos,
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };
                typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.PumpColumn>(state.Options, objectInfo);
                // Null leaves number handling to whatever the options specify.
                typeInfo.NumberHandling = null;
            }
            // Runs on both paths, so every returned info records this context as its originating
            // resolver.
            typeInfo.OriginatingResolver = this;
            return typeInfo;
        }
    }
}
#pragma warning restore
