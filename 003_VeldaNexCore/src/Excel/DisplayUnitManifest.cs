/*
 * Turns a list of entries, each with a sheet name, cell address, scale and offset, into JSON and
 * back. This uses type information from DisplayUnitManifestJsonContext, resolved once and reused.
 * Deserialize throws InvalidDataException when the JSON is the literal null.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace VeldaNex.Core.Excel;

/// <summary>Internal round-trip contract linking workbook cells to their package-unit values.</summary>
internal static class DisplayUnitManifest
{
    private static readonly DisplayUnitManifestJsonContext Context = new();
    private static readonly JsonTypeInfo<List<Entry>> EntryListType =
        (JsonTypeInfo<List<Entry>>)Context.GetTypeInfo(typeof(List<Entry>))!;

    internal sealed class Entry
    {
        public string Sheet { get; set; } = "";
        public string Address { get; set; } = "";
        public double Scale { get; set; }
        public double Offset { get; set; }
    }

    public static string Serialize(IEnumerable<Entry> entries) =>
        JsonSerializer.Serialize(entries.ToList(), EntryListType);

    public static List<Entry> Deserialize(string json) =>
        JsonSerializer.Deserialize(json, EntryListType) ?? throw new InvalidDataException(
            "The report unit manifest is invalid.");
}
