using System.IO.Compression;
using System.Text.Json;

namespace VeldaNex.Core.WellFiles;

/// <summary>Options of a well exchange export: the version stamped on the document and the logos written into its header.</summary>
public sealed class VeldaNexExportOptions
{
    public string VeldaNexVersion { get; set; } = "dock-import-1.0";
    public string? MudCompanyLogoBase64 { get; set; }
    public string? OperatorLogoBase64 { get; set; }
}

/// <summary>
/// Reads and writes a keyed record document. Text files hold the document as indented JSON; binary (".h5")
/// files hold the same JSON gzip-compressed. Reading tells the two apart by the gzip signature.
/// </summary>
public static class VeldaNexFileCodec
{
    private static readonly JsonSerializerOptions Json = new() { WriteIndented = true };

    public static VeldaNexDocument ReadFile(string path)
    {
        var bytes = File.ReadAllBytes(path);
        Stream stream = new MemoryStream(bytes);
        if (bytes.Length > 1 && bytes[0] == 0x1f && bytes[1] == 0x8b)
            stream = new GZipStream(stream, CompressionMode.Decompress);
        using (stream)
        {
            var doc = JsonSerializer.Deserialize<VeldaNexDocument>(stream, Json) ?? throw new InvalidDataException(path);
            // Deserialized rows get ordinal dictionaries; lookups by field name ignore case.
            foreach (var row in doc.Rows)
                row.Fields = new Dictionary<string, string>(row.Fields, StringComparer.OrdinalIgnoreCase);
            doc.SourceExtension = Path.GetExtension(path);
            return doc;
        }
    }

    public static void WriteFile(VeldaNexDocument doc, string path, bool binary)
    {
        doc.SourceExtension = Path.GetExtension(path);
        using var file = File.Create(path);
        using Stream stream = binary ? new GZipStream(file, CompressionLevel.Optimal) : file;
        JsonSerializer.Serialize(stream, doc, Json);
    }
}
