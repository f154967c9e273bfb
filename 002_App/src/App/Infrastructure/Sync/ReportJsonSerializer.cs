using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Sync;

/// <summary>
/// The JSON a report or well travels in through sync (web casing). A report is written without its
/// Well and a well without its Reports, so each payload holds one record.
/// </summary>
public static class ReportJsonSerializer
{
    private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web)
    {
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { DropNavigations } },
    };

    public static string Serialize(DailyReport report) => JsonSerializer.Serialize(report, Options);

    internal static string Serialize(Well well) => JsonSerializer.Serialize(well, Options);

    internal static T? Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);

    internal static void DropNavigations(JsonTypeInfo type)
    {
        if (type.Type != typeof(DailyReport) && type.Type != typeof(Well)) return;
        for (var i = type.Properties.Count - 1; i >= 0; i--)
            if (type.Properties[i].PropertyType == typeof(Well) || type.Properties[i].PropertyType == typeof(List<DailyReport>))
                type.Properties.RemoveAt(i);
    }
}
