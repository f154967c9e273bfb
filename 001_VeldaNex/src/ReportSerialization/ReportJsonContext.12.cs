/*
 * Tells System.Text.Json how to read and write three report entity types: a footer of five
 * nullable decimals, a two-field volume line, and a nine-field report record that nests lists, a
 * summary row, a lease, the footer and calculation settings. The public VolumeLine,
 * VolumeReportData and VolumeSummaryRow properties get their type metadata through
 * Options.GetTypeInfo and keep the first result in a field, so later reads skip the lookup. The
 * Build...TypeInfo methods create object metadata whose property lists come from the static
 * Build...Properties methods. The getters and setters in those lists move values between JSON and
 * the entity instances. The three warning suppressions cover the whole file and are restored after
 * the class closes.
 */
#pragma warning disable CS0168 // Variable is declared but never used
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.
namespace ReportSerialization
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Runtime.CompilerServices;
    using global::System.Text.Encodings.Web;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    internal partial class ReportJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns metadata for the five VolumeFooterTotals properties, all decimal?.
        /// JsonPropertyName is left null, so each JSON key is the C# name passed through the
        /// options' naming policy. With no policy set, a footer is written as
        /// {"TotalStorageVolBbl":...,"TotalOnLocationBbl":...,"CumulativeLeasedBbl":...,"VolumeDifferenceBbl":...,"PriorCumulativeLeasedBbl":...}
        /// in array order.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BuildFooterTotalsProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length must equal the number of slots filled below. Adding a property means
            // raising this count and using the next index; otherwise a slot is left null or an
            // assignment falls outside the array.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];

            // CreatePropertyInfo ties the entry to the given options, so the converter, ignore
            // condition and number handling left null here are taken from those options.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo totalStorageVolBblInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                // Marks the member as a public, non-virtual property rather than a field. No
                // attribute-driven include, extension data or per-property number handling
                // applies.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).TotalStorageVolBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).TotalStorageVolBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TotalStorageVolBbl",
                JsonPropertyName = null
            });

            // A property's position in this array is the order in which its key is written, so
            // TotalStorageVolBbl comes first.
            properties[0] = totalStorageVolBblInfo;
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo totalOnLocationBblInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).TotalOnLocationBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).TotalOnLocationBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TotalOnLocationBbl",
                JsonPropertyName = null
            });

            properties[1] = totalOnLocationBblInfo;
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo cumulativeLeasedBblInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).CumulativeLeasedBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).CumulativeLeasedBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CumulativeLeasedBbl",
                JsonPropertyName = null
            });

            properties[2] = cumulativeLeasedBblInfo;
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo volumeDifferenceBblInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).VolumeDifferenceBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).VolumeDifferenceBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VolumeDifferenceBbl",
                JsonPropertyName = null
            });

            properties[3] = volumeDifferenceBblInfo;
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo priorCumulativeLeasedBblInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).PriorCumulativeLeasedBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeFooterTotals)obj).PriorCumulativeLeasedBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PriorCumulativeLeasedBbl",
                JsonPropertyName = null
            });

            properties[4] = priorCumulativeLeasedBblInfo;
            return properties;
        }

        /// <summary>
        /// Resolves the VolumeLine metadata on first read and caches it. The cast is needed because
        /// GetTypeInfo returns the non-generic JsonTypeInfo. The ??= calls GetTypeInfo only while
        /// the field is still null, so every later read returns the same instance.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeLine> VolumeLine
        {
            get => volumeLineInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeLine>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.VolumeLine));
        }

        /// <summary>
        /// Builds VolumeLine metadata for the given options. If TryCreateValueInfo supplies an
        /// info, that result is used as is. Otherwise the type is described as an object with a
        /// parameterless constructor and the two properties from BuildVolumeLineProperties.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeLine> BuildVolumeLineTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.VolumeLine>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeLine> typeInfo))
            {

                // Describes how to create and fill a VolumeLine. There is no parameterized
                // constructor and no SerializeHandler, so serialization goes through the property
                // list.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.VolumeLine> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.VolumeLine>()
                {
                    // Deserialization creates an empty VolumeLine and then sets only the keys
                    // found in the JSON. Any property missing from the input keeps its constructor
                    // default.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.VolumeLine(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => BuildVolumeLineProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                // CreateObjectInfo turns the values above into a JsonTypeInfo<VolumeLine> bound to
                // options.
                typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.VolumeLine>(options, objectInfo);
                // Null number handling leaves the options' setting in force for this type.
                // Decimals are written as JSON numbers unless the options say otherwise.
                typeInfo.NumberHandling = null;
            }

            // Runs on both branches, so metadata from TryCreateValueInfo and from CreateObjectInfo
            // alike is marked as produced by this context.
            typeInfo.OriginatingResolver = this;
            return typeInfo;
        }

        /// <summary>
        /// Returns the two VolumeLine properties: Label (string) and Bbl (decimal?). With default
        /// options, a line with Label "Mud" and Bbl 12.5 becomes {"Label":"Mud","Bbl":12.5}. A null
        /// Bbl is written as "Bbl":null unless the options' ignore condition drops nulls.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BuildVolumeLineProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Two slots: index 0 for Label and index 1 for Bbl, written in that order.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // Label is a string reference, so a JSON null stores null and a missing key leaves the
            // constructor's value.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo labelInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeLine),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeLine)obj).Label,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeLine)obj).Label = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Label",
                JsonPropertyName = null
            });

            properties[0] = labelInfo;
            // Bbl is decimal?, so the volume is read and written as a decimal value, not through
            // double.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo bblInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeLine),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeLine)obj).Bbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeLine)obj).Bbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Bbl",
                JsonPropertyName = null
            });

            properties[1] = bblInfo;
            return properties;
        }

        /// <summary>
        /// Uses the same cache-on-first-read pattern as VolumeLine, keeping the VolumeReportData
        /// metadata in its own field after the first lookup.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeReportData> VolumeReportData
        {
            get => volumeReportDataTypeInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeReportData>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.VolumeReportData));
        }

        /// <summary>
        /// Follows BuildVolumeLineTypeInfo for VolumeReportData. A TryCreateValueInfo result wins;
        /// otherwise object metadata is built from a parameterless constructor and the nine
        /// properties of BuildVolumeReportProperties.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeReportData> BuildVolumeReportTypeInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.VolumeReportData>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeReportData> typeInfo))
            {

                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.VolumeReportData> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.VolumeReportData>()
                {
                    // Nested lists and objects are not created here. Each is produced by the
                    // metadata the options hold for its own type when its key appears. An absent
                    // key leaves that member as the constructor set it.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.VolumeReportData(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => BuildVolumeReportProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = null
                };

                typeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.VolumeReportData>(options, objectInfo);
                // Leaves the options' number handling in force for this type, as for VolumeLine.
                typeInfo.NumberHandling = null;
            }

            // As with VolumeLine, both branches mark the result as coming from this context before
            // it is returned.
            typeInfo.OriginatingResolver = this;
            return typeInfo;
        }

        /// <summary>
        /// Returns the nine VolumeReportData properties in write order: ActivePits, Additions,
        /// Losses, Transfers, Summary, StoragePits, Lease, Footer, CalcSettings. Each entry only
        /// names the property type. How PitEntry, VolumeLine, VolumeSummaryRow, LeaseVolume,
        /// VolumeFooterTotals and VolumeCalcSettings values are themselves written depends on the
        /// metadata the options resolve for those types.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BuildVolumeReportProperties(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Nine slots, indexes 0 to 8. The count must stay in step with the assignments below.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[9];

            // ActivePits is a List<PitEntry>, written as a JSON array. With default options, a
            // null list is written as null and an empty list as [].
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo activePitsInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).ActivePits,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).ActivePits = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ActivePits",
                JsonPropertyName = null
            });

            properties[0] = activePitsInfo;
            // Additions, Losses and Transfers all have the type List<VolumeLine>. Each of their
            // items is handled by the options' metadata for VolumeLine, the same type exposed
            // through the VolumeLine property.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo additionsInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Additions,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Additions = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Additions",
                JsonPropertyName = null
            });

            properties[1] = additionsInfo;
            // Losses is a separate key from Additions, even though the two share a type, so the
            // two lists are never merged when read or written.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo lossesInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Losses,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Losses = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Losses",
                JsonPropertyName = null
            });

            properties[2] = lossesInfo;
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo transfersInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.VolumeLine>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Transfers,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Transfers = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Transfers",
                JsonPropertyName = null
            });

            properties[3] = transfersInfo;
            // Summary holds a single VolumeSummaryRow object, not a list. Its metadata is resolved
            // from the same options the VolumeSummaryRow property uses.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo summaryInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.VolumeSummaryRow>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.VolumeSummaryRow>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Summary,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Summary = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Summary",
                JsonPropertyName = null
            });

            properties[4] = summaryInfo;
            // StoragePits has the same List<PitEntry> type as ActivePits but its own key, so the
            // two lists are read and written independently.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo storagePitsInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.PitEntry>>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).StoragePits,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).StoragePits = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StoragePits",
                JsonPropertyName = null
            });

            properties[5] = storagePitsInfo;
            // Lease holds a single nested LeaseVolume object. A null value is written as JSON null
            // under default options.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo leaseInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.LeaseVolume>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.LeaseVolume>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Lease,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Lease = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Lease",
                JsonPropertyName = null
            });

            properties[6] = leaseInfo;
            // Footer nests a VolumeFooterTotals object. It is written after Lease and before
            // CalcSettings.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo footerInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.VolumeFooterTotals>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Footer,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).Footer = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Footer",
                JsonPropertyName = null
            });

            properties[7] = footerInfo;
            // CalcSettings fills the last slot, so it is the last key in the report's JSON.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo calcSettingsInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::VeldaNex.Core.Entities.VolumeCalcSettings>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeReportData),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).CalcSettings,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeReportData)obj).CalcSettings = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CalcSettings",
                JsonPropertyName = null
            });

            properties[8] = calcSettingsInfo;
            return properties;
        }

        /// <summary>
        /// Caches the VolumeSummaryRow metadata in the same way. The first read resolves it through
        /// Options, and later reads return the stored instance.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeSummaryRow> VolumeSummaryRow
        {
            get => volumeSummaryInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeSummaryRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.VolumeSummaryRow));
        }
    }
}
#pragma warning restore CS0168 // Variable is declared but never used
#pragma warning restore CS0219 // Variable is assigned but its value is never used
#pragma warning restore CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.
