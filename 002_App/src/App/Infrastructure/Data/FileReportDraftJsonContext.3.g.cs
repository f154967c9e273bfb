using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace App.Infrastructure.Data;

internal partial class FileReportDraftJsonContext : JsonSerializerContext
{
    private static JsonPropertyInfo[] DrillStringRowPropInit(JsonSerializerOptions options)
    {
        JsonPropertyInfo[] properties = new JsonPropertyInfo[5];

        JsonPropertyInfoValues<string> info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.DrillStringRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.DrillStringRow)obj).Description,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.DrillStringRow)obj).Description = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Description",
            JsonPropertyName = null,
        };

        properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

        JsonPropertyInfoValues<decimal?> info1 = new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.DrillStringRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.DrillStringRow)obj).OdIn,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.DrillStringRow)obj).OdIn = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "OdIn",
            JsonPropertyName = null,
        };

        properties[1] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info1);

        JsonPropertyInfoValues<decimal?> info2 = new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.DrillStringRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.DrillStringRow)obj).WeightLbPerFt,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.DrillStringRow)obj).WeightLbPerFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "WeightLbPerFt",
            JsonPropertyName = null,
        };

        properties[2] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info2);

        JsonPropertyInfoValues<decimal?> info3 = new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.DrillStringRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.DrillStringRow)obj).IdIn,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.DrillStringRow)obj).IdIn = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "IdIn",
            JsonPropertyName = null,
        };

        properties[3] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info3);

        JsonPropertyInfoValues<decimal?> info4 = new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.DrillStringRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.DrillStringRow)obj).LengthFt,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.DrillStringRow)obj).LengthFt = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "LengthFt",
            JsonPropertyName = null,
        };

        properties[4] = JsonMetadataServices.CreatePropertyInfo<decimal?>(options, info4);

        return properties;
    }

    private void DrillStringRowSerializeHandler(Utf8JsonWriter writer, VeldaNex.Core.Entities.DrillStringRow? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteString(PropName_Description, value.Description);
        writer.WritePropertyName(PropName_OdIn);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.OdIn, NullableDecimal);
        writer.WritePropertyName(PropName_WeightLbPerFt);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.WeightLbPerFt, NullableDecimal);
        writer.WritePropertyName(PropName_IdIn);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.IdIn, NullableDecimal);
        writer.WritePropertyName(PropName_LengthFt);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.LengthFt, NullableDecimal);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<VeldaNex.Core.Entities.ExtraTestRow> ExtraTestRow
    {
        get { return _ExtraTestRow ?? (_ExtraTestRow = (JsonTypeInfo<VeldaNex.Core.Entities.ExtraTestRow>)Options.GetTypeInfo(typeof(VeldaNex.Core.Entities.ExtraTestRow))); }
    }

    private JsonTypeInfo<VeldaNex.Core.Entities.ExtraTestRow> Create_ExtraTestRow(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<VeldaNex.Core.Entities.ExtraTestRow>(options, out JsonTypeInfo<VeldaNex.Core.Entities.ExtraTestRow> jsonTypeInfo))
        {
            JsonObjectInfoValues<VeldaNex.Core.Entities.ExtraTestRow> objectInfo = new JsonObjectInfoValues<VeldaNex.Core.Entities.ExtraTestRow>
            {
                ObjectCreator = static () => new VeldaNex.Core.Entities.ExtraTestRow(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => ExtraTestRowPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = ExtraTestRowSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<VeldaNex.Core.Entities.ExtraTestRow>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private static JsonPropertyInfo[] ExtraTestRowPropInit(JsonSerializerOptions options)
    {
        JsonPropertyInfo[] properties = new JsonPropertyInfo[3];

        JsonPropertyInfoValues<string> info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.ExtraTestRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.ExtraTestRow)obj).Label,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.ExtraTestRow)obj).Label = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Label",
            JsonPropertyName = null,
        };

        properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

        JsonPropertyInfoValues<string> info1 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.ExtraTestRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.ExtraTestRow)obj).Unit,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.ExtraTestRow)obj).Unit = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Unit",
            JsonPropertyName = null,
        };

        properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

        JsonPropertyInfoValues<string> info2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VeldaNex.Core.Entities.ExtraTestRow),
            Converter = null,
            Getter = static obj => ((VeldaNex.Core.Entities.ExtraTestRow)obj).Value,
            Setter = static (obj, value) => ((VeldaNex.Core.Entities.ExtraTestRow)obj).Value = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Value",
            JsonPropertyName = null,
        };

        properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);

        return properties;
    }

    private void ExtraTestRowSerializeHandler(Utf8JsonWriter writer, VeldaNex.Core.Entities.ExtraTestRow? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteString(PropName_Label, value.Label);
        writer.WriteString(PropName_Unit, value.Unit);
        writer.WriteString(PropName_Value, value.Value);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<VeldaNex.Core.Entities.FenmeRixCumulative> FenmeRixCumulative
    {
        get { return _FenmeRixCumulative ?? (_FenmeRixCumulative = (JsonTypeInfo<VeldaNex.Core.Entities.FenmeRixCumulative>)Options.GetTypeInfo(typeof(VeldaNex.Core.Entities.FenmeRixCumulative))); }
    }

    private JsonTypeInfo<VeldaNex.Core.Entities.FenmeRixCumulative> Create_FenmeRixCumulative(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<VeldaNex.Core.Entities.FenmeRixCumulative>(options, out JsonTypeInfo<VeldaNex.Core.Entities.FenmeRixCumulative> jsonTypeInfo))
        {
            JsonObjectInfoValues<VeldaNex.Core.Entities.FenmeRixCumulative> objectInfo = new JsonObjectInfoValues<VeldaNex.Core.Entities.FenmeRixCumulative>
            {
                ObjectCreator = static () => new VeldaNex.Core.Entities.FenmeRixCumulative(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => FenmeRixCumulativePropInit(options),
                ConstructorParameterMetadataInitializer = null,
                SerializeHandler = FenmeRixCumulativeSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<VeldaNex.Core.Entities.FenmeRixCumulative>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
