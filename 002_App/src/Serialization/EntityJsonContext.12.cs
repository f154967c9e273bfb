/*
 * Supplies System.Text.Json metadata and serialization for the SpacerRow, SurveyStation,
 * TimeDistributionRow and VolumeCalcSettings entities as part of the context class, plus a cached
 * accessor for VolumeFooterTotals. Each public accessor asks Options.GetTypeInfo for its type once
 * and keeps the typed result in a field. A Create...Info method builds object metadata from a
 * parameterless constructor, a lazily run property-array builder and a Write... method used as the
 * serialize handler. Deserialization binds members through the property arrays' names and static
 * getters and setters. Serialization through the handler writes the same members in a fixed order
 * with pre-encoded names, so a member added, renamed or removed has to change in both places.
 */
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace Serialization
{
    internal partial class EntityJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the metadata for the five SpacerRow members: Name, VolumeBbl, DensityPpg,
        /// Composition and Location. Each entry holds static lambdas that cast the boxed object to
        /// SpacerRow and read or assign one property, so no reflection is needed. The runtime uses
        /// this array to bind JSON members to properties while reading, and for writing whenever
        /// the WriteSpacerRow fast path is not taken.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateSpacerRowProperties(global::System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // The length must equal the number of entries filled in below. A slot left empty stays
            // null, and an index past the end throws IndexOutOfRangeException when the array is
            // built.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];

            // Converter = null lets the options pick their own converter for string.
            // IgnoreCondition = null and NumberHandling = default leave those behaviours to the
            // options as well.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Name,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Name = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry391(),
                JsonPropertyName = null
            };
            // CreatePropertyInfo binds the values to these options, so the resulting entry belongs
            // to this options instance.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(jsonSerializerOptions, info0);

            // The generic argument decimal? has to match the property type. The getter and setter
            // lambdas are typed from it, and a mismatch would stop the code from compiling.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).VolumeBbl,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).VolumeBbl = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry306(),
                JsonPropertyName = null
            };
            // Entries are stored in declaration order, which is also the order used when writing
            // falls back to this metadata.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).DensityPpg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).DensityPpg = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry305(),
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Composition,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Composition = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry454(),
                JsonPropertyName = null
            };
            // Composition and Location are plain strings, so they get string entries like Name.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(jsonSerializerOptions, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SpacerRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Location,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SpacerRow)obj).Location = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry455(),
                JsonPropertyName = null
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(jsonSerializerOptions, info4);

            return properties;
        }

        /// <summary>
        /// Fast-path writer for SpacerRow, attached as SerializeHandler. It emits the members in
        /// the same order as the property array. Nullable decimals go through the context's
        /// NullableDecimal type info, while strings go straight to the writer.
        /// </summary>
        private void WriteSpacerRow(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.SpacerRow value)
        {
            // A null instance becomes the JSON literal null instead of an object, and nothing else
            // is written for it.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // The pre-encoded name avoids escaping the name again on every call. A null Name is
            // written as the JSON null literal, because WriteString emits null for a null string.
            writer.WriteString(SpareEncodedName15, value.Name);

            // The name is written on its own first, because JsonSerializer.Serialize then writes
            // only the value in that member slot. For example, VolumeBbl = 12.5 becomes the number
            // 12.5, and VolumeBbl = null becomes null.
            writer.WritePropertyName(volumeBblName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.VolumeBbl, NullableDecimal);

            writer.WritePropertyName(densityPpgName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DensityPpg, NullableDecimal);

            // Composition and Location are written under the pre-encoded names TaxEncoded and
            // DailyTotalEncoded. These names, not the StringPool entries, decide what this path
            // emits, so the two sources have to stay in agreement.
            writer.WriteString(TaxEncoded, value.Composition);

            writer.WriteString(DailyTotalEncoded, value.Location);

            // The object has to be closed here. If it were not, the writer would be left inside
            // the object and the surrounding JSON would be invalid.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Resolves the SurveyStation metadata through Options the first time it is read and caches
        /// the cast result in surveyStationInfo. Later reads return the cached instance. If two
        /// threads make the first read at the same time, both may resolve it, and the field keeps
        /// whichever assignment lands last.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation> SurveyStation
        {
            get => surveyStationInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.SurveyStation));
        }

        /// <summary>
        /// Builds the SurveyStation type info for the given options. It is used when the options
        /// ask this context to resolve SurveyStation.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation> CreateSurveyStationInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.SurveyStation> objectInfo;
            // TryCreateValueInfo is tried first. When it produces an info, that info is used as
            // is, and the object metadata below is skipped.
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.SurveyStation>(options, out objectInfo))
            {
                var objectInfo1 = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.SurveyStation>
                {
                    // Instances for deserialization come from the parameterless constructor.
                    // Properties are then filled one by one through the setters, because no
                    // parameterized constructor is given.
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.SurveyStation(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CreateSurveyStationProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = this.WriteSurveyStation
                };

                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.SurveyStation>(options, objectInfo1);
                // Leaves number handling at its default for the whole type, matching the
                // per-property default.
                objectInfo.NumberHandling = default;
            }

            // Set on both branches, so the returned info reports this context as its source
            // whichever way it was produced.
            objectInfo.OriginatingResolver = this;
            return objectInfo;
        }

        /// <summary>
        /// Builds metadata for the four SurveyStation members: MdFt, IncDeg, AziDeg and TvdFt. All
        /// four are decimal?, so a JSON null or an absent member leaves or sets the property to
        /// null rather than 0.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateSurveyStationProperties(global::System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Four slots, one for each entry filled in below. The count must change together with
            // the entries.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).MdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).MdFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry389(),
                JsonPropertyName = null
            };
            // Each entry is created against the same options that the SurveyStation type info
            // receives.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).IncDeg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).IncDeg = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry456(),
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).AziDeg,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).AziDeg = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry457(),
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.SurveyStation),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.SurveyStation)obj).TvdFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.SurveyStation)obj).TvdFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry458(),
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info3);

            return properties;
        }

        /// <summary>
        /// Fast-path writer for SurveyStation. Every member is a nullable decimal, so each one is a
        /// name write followed by a value write through NullableDecimal. For example, a station
        /// with MdFt = 1000 and IncDeg = null is written with 1000 as its first member value and
        /// null as its second.
        /// </summary>
        private void WriteSurveyStation(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.SurveyStation value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // The name always comes before the value, so a null value still appears as the member
            // with a null value and is never dropped.
            writer.WritePropertyName(MdFtName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.MdFt, NullableDecimal);

            writer.WritePropertyName(IncDegName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IncDeg, NullableDecimal);

            writer.WritePropertyName(AziDegName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AziDeg, NullableDecimal);

            // TvdFt is written under LeasedReceivedBblEncoded. Whatever text that field holds is
            // the name this path emits for TvdFt.
            writer.WritePropertyName(LeasedReceivedBblEncoded);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TvdFt, NullableDecimal);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Lazily caches the TimeDistributionRow type info from Options, in the same way as the
        /// SurveyStation accessor.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow> TimeDistributionRow
        {
            get => timeDistributionRowInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.TimeDistributionRow));
        }

        /// <summary>
        /// Builds TimeDistributionRow metadata in the same way as CreateSurveyStationInfo. It uses
        /// the value info when TryCreateValueInfo succeeds; otherwise it builds object metadata
        /// with a parameterless constructor, lazy properties and WriteTimeDistributionRow.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow> CreateTimeDistributionRowInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.TimeDistributionRow> objectInfo;
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.TimeDistributionRow>(options, out objectInfo))
            {
                var objectInfo1 = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.TimeDistributionRow>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.TimeDistributionRow(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CreateTimeDistributionRowProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = this.WriteTimeDistributionRow
                };

                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.TimeDistributionRow>(options, objectInfo1);
                objectInfo.NumberHandling = default;
            }

            objectInfo.OriginatingResolver = this;
            return objectInfo;
        }

        /// <summary>
        /// Metadata for the two TimeDistributionRow members: Operation as a string and Hours as a
        /// nullable decimal.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateTimeDistributionRowProperties(global::System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Two slots, matching the two entries below.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.TimeDistributionRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Operation,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Operation = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry459(),
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(jsonSerializerOptions, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.TimeDistributionRow),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Hours,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.TimeDistributionRow)obj).Hours = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry280(),
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info1);

            return properties;
        }

        /// <summary>
        /// Fast-path writer for TimeDistributionRow. It writes Operation as a string and then Hours
        /// through NullableDecimal. For example, Operation = null and Hours = 3.5 gives a null
        /// member followed by the number 3.5.
        /// </summary>
        private void WriteTimeDistributionRow(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.TimeDistributionRow value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Operation is written under LeasedReturnedBblEncoded, and a null Operation is written
            // as the JSON null literal.
            writer.WriteString(LeasedReturnedBblEncoded, value.Operation);

            writer.WritePropertyName(HoursWriteName);
            // Delegating to NullableDecimal writes null for a missing Hours instead of throwing,
            // which writing a number directly could not do.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Hours, NullableDecimal);

            writer.WriteEndObject();
        }
        /// <summary>
        /// Lazily caches the VolumeCalcSettings type info from Options, so the lookup and the cast
        /// happen once per context instance.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings> VolumeCalcSettings
        {
            get => volumeCalcSettingsInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings));
        }

        /// <summary>
        /// Builds VolumeCalcSettings metadata in the same way as the other Create...Info methods,
        /// with WriteVolumeCalcSettings as the serialize handler.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings> CreateVolumeCalcSettingsInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings> objectInfo;
            if (!TryCreateValueInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>(options, out objectInfo))
            {
                var objectInfo1 = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::VeldaNex.Core.Entities.VolumeCalcSettings>
                {
                    ObjectCreator = static () => new global::VeldaNex.Core.Entities.VolumeCalcSettings(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CreateVolumeCalcSettingsProperties(options),
                    ConstructorParameterMetadataInitializer = null,
                    SerializeHandler = this.WriteVolumeCalcSettings
                };

                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::VeldaNex.Core.Entities.VolumeCalcSettings>(options, objectInfo1);
                objectInfo.NumberHandling = default;
            }

            objectInfo.OriginatingResolver = this;
            return objectInfo;
        }

        /// <summary>
        /// Metadata for four VolumeCalcSettings members. BypassPercent, CuttingsEfficiencyPercent
        /// and MudLossPercent are non-nullable decimals, while FootageDrilledFt is decimal?.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CreateVolumeCalcSettingsProperties(global::System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Four slots, one for each entry built below.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

            // Typed as plain decimal, so a JSON null for this member cannot be assigned and
            // reading fails instead of storing null. When the member is absent, the property keeps
            // whatever the constructor set.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).BypassPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).BypassPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry460(),
                JsonPropertyName = null
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal>(jsonSerializerOptions, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).CuttingsEfficiencyPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).CuttingsEfficiencyPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry461(),
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal>(jsonSerializerOptions, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).MudLossPercent,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).MudLossPercent = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry462(),
                JsonPropertyName = null
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal>(jsonSerializerOptions, info2);

            // FootageDrilledFt is the only nullable member here, so it alone accepts a JSON null.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<decimal?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::VeldaNex.Core.Entities.VolumeCalcSettings),
                Converter = null,
                Getter = static obj => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).FootageDrilledFt,
                Setter = static (obj, value) => ((global::VeldaNex.Core.Entities.VolumeCalcSettings)obj).FootageDrilledFt = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = global::Naming.StringPool.TextEntry463(),
                JsonPropertyName = null
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<decimal?>(jsonSerializerOptions, info3);

            return properties;
        }

        /// <summary>
        /// Fast-path writer for VolumeCalcSettings. The three non-nullable percentages always have
        /// a value, so they go straight to WriteNumber. The nullable footage goes through
        /// NullableDecimal. For example, BypassPercent = 10 and FootageDrilledFt = null write the
        /// number 10 and then a null member.
        /// </summary>
        private void WriteVolumeCalcSettings(global::System.Text.Json.Utf8JsonWriter writer, global::VeldaNex.Core.Entities.VolumeCalcSettings value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // WriteNumber writes the decimal value directly with no null check, since the property
            // cannot be null.
            writer.WriteNumber(NonLeasedReceivedBblEncoded, value.BypassPercent);

            writer.WriteNumber(NonLeasedReturnedBblEncoded, value.CuttingsEfficiencyPercent);

            writer.WriteNumber(tankJsonName, value.MudLossPercent);

            // FootageDrilledFt needs a separate name write and value write, because the value may
            // be null.
            writer.WritePropertyName(fluidJsonName);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.FootageDrilledFt, NullableDecimal);

            // Closes the object that was opened after the null check.
            writer.WriteEndObject();
        }
        /// <summary>
        /// Lazily caches the VolumeFooterTotals type info from Options, in the same way as the
        /// other accessors. The first read resolves it, and later reads return the stored field.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals> VolumeFooterTotals
        {
            get => volumeFooterTotalsInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::VeldaNex.Core.Entities.VolumeFooterTotals>)Options.GetTypeInfo(typeof(global::VeldaNex.Core.Entities.VolumeFooterTotals));
        }
    }
}
