/*
 * Loads an Excel upload into ExcelSourceSheet objects holding non-empty cells as invariant-culture
 * text. Read checks the extension, copies the input into memory under a 40 MB cap, and sends .xls
 * to ReadBinary and .xlsx/.xlsm to ReadOpenXml. Both readers share the 250,000-cell limit counted
 * across all sheets and give addresses in A1 form through Address. The Open XML path also applies
 * per-cell scale and offset definitions stored in the package's app properties, then turns
 * date-formatted serial numbers into timestamps.
 */
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace VeldaNex.Core.Import;

public static class ExcelWorkbookReader
{
    /// <summary>
    /// Counted over the whole workbook, not per sheet; empty cells are skipped before counting and
    /// don't count.
    /// </summary>
    private const int MaxCells = 250_000;
    private const long MaxRawBytes = 40L * 1024L * 1024L;

    public static List<ExcelSourceSheet> Read(Stream stream, string fileName, CancellationToken ct = default)
    {
        // Lowercased so ".XLSX" is accepted too; any other extension throws before the stream is
        // read.
        var ext = Path.GetExtension(fileName).ToLowerInvariant();
        if (ext is not (".xlsx" or ".xlsm" or ".xls")) throw new InvalidDataException("Arquivo do Excel inválido. Esperado .xls, .xlsx ou .xlsm.");
        using var buffered = new MemoryStream();
        var transferBuffer = new byte[81920];
        int bytesRead;
        // Copies in 80 KB chunks, checking cancellation and the size cap before each write, so an
        // oversized input fails without being buffered beyond 40 MB.
        while ((bytesRead = stream.Read(transferBuffer)) > 0)
        {
            ct.ThrowIfCancellationRequested();
            if (buffered.Length + bytesRead > MaxRawBytes) throw new InvalidDataException("O arquivo excede o tamanho máximo de 40 MB.");
            buffered.Write(transferBuffer, 0, bytesRead);
        }
        // Rewound so the chosen reader starts at the first byte.
        buffered.Position = 0;
        return ext == ".xls" ? ReadBinary(buffered, ct) : ReadOpenXml(buffered, ct);
    }

    private static List<ExcelSourceSheet> ReadBinary(Stream buffered, CancellationToken ct)
    {
        // ExcelDataReader needs the code-pages provider to decode legacy .xls text encodings.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        using var reader = ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(buffered,
            new ExcelDataReader.ExcelReaderConfiguration { LeaveOpen = true });
        var sheets = new List<ExcelSourceSheet>();
        int totalCells = 0;
        do
        {
            var sheet = new ExcelSourceSheet
            {
                Name = reader.Name,
                Hidden = reader.VisibleState != "Visible",
                MergedRanges = (reader.MergeCells ?? Array.Empty<ExcelDataReader.CellRange>())
                    .Select(r => Address(r.FromRow + 1, r.FromColumn + 1) + ":" + Address(r.ToRow + 1, r.ToColumn + 1)).ToList()
            };
            int row = 0;
            // Row numbers start at 1 and go up with each Read call, so rows the reader returns
            // stay numbered by position.
            while (reader.Read())
            {
                ct.ThrowIfCancellationRequested();
                row++;
                for (int c = 0; c < reader.FieldCount; c++)
                {
                    object? raw = reader.GetValue(c);
                    // ExcelDataReader 3.6.0 (the version served) has no cell-error API: error cells come back as empty values.
                    int? cellError = null;
                    if (cellError.HasValue) raw = "#" + cellError.Value;
                    // Null values are left out and don't count against MaxCells.
                    if (raw is null) continue;
                    if (++totalCells > MaxCells) throw new InvalidDataException("A planilha tem mais de 250 mil células. Importe um arquivo com as curvas necessárias.");
                    // Dates become "yyyy-MM-dd HH:mm:ss", the same shape ReadOpenXml gives
                    // converted serials.
                    var value = raw is DateTime ? ((DateTime)raw).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                        : Convert.ToString(raw, CultureInfo.InvariantCulture) ?? "";
                    sheet.Cells.Add(new ExcelSourceCell { Address = Address(row, c + 1), Row = row, Column = c + 1, Value = value,
                        OriginalValue = value, NumberFormat = reader.GetNumberFormatString(c) ?? "", IsError = cellError.HasValue });
                }
            }
            sheets.Add(sheet);
        } while (reader.NextResult());
        return sheets;
    }

    private static List<ExcelSourceSheet> ReadOpenXml(Stream buffered, CancellationToken ct)
    {
        using var zip = new System.IO.Compression.ZipArchive(buffered, System.IO.Compression.ZipArchiveMode.Read, leaveOpen: true);
        // Sums the uncompressed lengths the archive entries declare, so the limit is checked
        // before any part is read.
        if (zip.Entries.Sum(e => e.Length) > 120L * 1024L * 1024L) throw new InvalidDataException("Workbook descompactado excede 120 MB.");
        XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        // Opens one package part as XML with DTDs prohibited, no resolver and a 120 million
        // character cap; a missing part throws InvalidDataException naming it.
        XDocument XmlPart(string path)
        {
            using var stream = (zip.GetEntry(path) ?? throw new InvalidDataException("Parte inválida: " + path)).Open();
            using var xmlReader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, MaxCharactersInDocument = 120L * 1024L * 1024L });
            return XDocument.Load(xmlReader);
        }
        // The workbook part is found through the package relationships: a workbook saved after a type change is "xl/workbook2.xml".
        var workbookPath = XmlPart("_rels/.rels").Root!.Elements().First(e => ((string?)e.Attribute("Type"))?.EndsWith("/officeDocument", StringComparison.Ordinal) == true).Attribute("Target")!.Value.TrimStart('/');
        var workbook = XmlPart(workbookPath);
        bool windowsBase = workbook.Root?.Element(ns + "workbookPr")?.Attribute("date1904")?.Value is "1" or "true";
        // Maps relationship Id to target for the workbook part's own .rels file, leaving out
        // external links.
        var rels = XmlPart("xl/_rels/" + Path.GetFileName(workbookPath) + ".rels").Root!.Elements()
            .Where(e => (string?)e.Attribute("TargetMode") != "External")
            .ToDictionary(e => (string)e.Attribute("Id")!, e => (string)e.Attribute("Target")!);
        // Each si entry concatenates all its t elements, so rich-text runs become one string
        // indexed by position.
        var sharedStrings = zip.GetEntry("xl/sharedStrings.xml") is null ? Array.Empty<string>() : XmlPart("xl/sharedStrings.xml").Descendants(ns + "si")
            .Select(si => string.Concat(si.Descendants(ns + "t").Select(t => t.Value))).ToArray();
        var styleXml = zip.GetEntry("xl/styles.xml") is null ? null : XmlPart("xl/styles.xml");
        var numberFormats = styleXml?.Descendants(ns + "numFmt").ToDictionary(f => (int)f.Attribute("numFmtId")!, f => (string)f.Attribute("formatCode")!) ?? new();
        // Indexed by a cell's s attribute; an xf without numFmtId falls back to format 0.
        var cellFormats = styleXml?.Root?.Element(ns + "cellXfs")?.Elements().Select(f => (int?)f.Attribute("numFmtId") ?? 0).ToArray() ?? Array.Empty<int>();
        var docPr = zip.GetEntry("docProps/app.xml") is null ? null : XmlPart("docProps/app.xml").Root?.Elements().FirstOrDefault(e => (string?)e.Attribute("name") == "DocPr");
        // app.xml may carry an element named DocPr holding a JSON list of scale definitions; a
        // JSON null there throws.
        var scales = docPr is null ? new List<ScaleDef>() : System.Text.Json.JsonSerializer.Deserialize<List<ScaleDef>>(docPr.Value) ?? throw new InvalidDataException("DocPr inválido.");
        var sheets = new List<ExcelSourceSheet>();
        int totalCells = 0;
        foreach (var sheetNode in workbook.Descendants(ns + "sheet"))
        {
            ct.ThrowIfCancellationRequested();
            string target = rels[(string)sheetNode.Attribute(r + "id")!];
            // Resolves the relationship target against xl/, so "worksheets/sheet1.xml" and
            // "/xl/worksheets/sheet1.xml" both become "xl/worksheets/sheet1.xml".
            var partUri = new Uri(new Uri("file:///xl/"), target);
            var sheetXml = XmlPart(Uri.UnescapeDataString(partUri.AbsolutePath.TrimStart('/')));
            var sheet = new ExcelSourceSheet
            {
                Name = (string)sheetNode.Attribute("name")!,
                Hidden = (string?)sheetNode.Attribute("state") is "hidden" or "veryHidden",
                MergedRanges = sheetXml.Descendants(ns + "mergeCell").Select(m => (string)m.Attribute("ref")!).ToList()
            };
            foreach (var cell in sheetXml.Descendants(ns + "sheetData").Descendants(ns + "c"))
            {
                var sheetCancellation = ct;
                sheetCancellation.ThrowIfCancellationRequested();
                string address = (string?)cell.Attribute("r") ?? "";
                string raw = cell.Element(ns + "v")?.Value ?? "";
                string? type = (string?)cell.Attribute("t");
                if (type == "s") raw = sharedStrings[int.Parse(raw, CultureInfo.InvariantCulture)];
                if (type == "inlineStr") raw = string.Concat(cell.Descendants(ns + "t").Select(t => t.Value));
                var formula = cell.Element(ns + "f")?.Value;
                // An empty f element marks a cell following a shared formula and is stored as
                // "SHARED".
                string formulaText = formula is null ? "" : formula.Length > 0 ? formula : "SHARED";
                // Cells with neither a value nor a formula are skipped and not counted.
                if (raw.Length == 0 && formulaText.Length == 0) continue;
                if (++totalCells > MaxCells) throw new InvalidDataException("A planilha tem mais de 250 mil células. Importe um arquivo com as curvas necessárias.");
                int styleIndex = (int?)cell.Attribute("s") ?? -1;
                // A missing or out-of-range style index falls back to format id 0.
                int styleId = styleIndex >= 0 && styleIndex < cellFormats.Length ? cellFormats[styleIndex] : 0;
                string format = numberFormats.GetValueOrDefault(styleId, "");
                // Kept before scaling and date conversion, so OriginalValue holds the stored text.
                string originalRaw = raw;
                var scale = scales.FirstOrDefault(x => x.Sheet == sheet.Name && x.Address == address);
                if (scale is not null)
                {
                    if (!double.IsFinite(scale.Scale) || scale.Scale == 0d || !double.IsFinite(scale.Offset)) throw new InvalidDataException("A planilha importada contém uma escala de célula inválida.");
                    // Reverses the stored scale: raw "110" with Offset 10 and Scale 2 gives (110 -
                    // 10) / 2 = "50".
                    raw = ((Number(raw) - (decimal)scale.Offset)
                        / (decimal)scale.Scale).ToString(CultureInfo.InvariantCulture);
                }
                // Built-in ids 14 to 17 and 22 are date formats. Any other format containing y, d,
                // h, s or AM/PM, in any case, outside quoted text and bracketed tags (other than
                // elapsed-time tags such as [h]), is also treated as a date.
                bool dateCell = styleId is >= 14 and <= 17 or 22 || Regex.IsMatch(Regex.Replace(format, @"\[(?![hHmMsS]+\])[^\]]*\]|""[^""]*""", ""), @"(?i)(?:y|d|h|s|AM/PM)");
                // Only numeric cells are converted, and the scaled value is what gets read as a
                // serial.
                if (type is null or "n" && dateCell && double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out double serial))
                {
                    // Serial 60 is the 29 February 1900 that the 1900 date system counts but does
                    // not exist, so it is rejected.
                    if (!windowsBase && serial is >= 60d and < 61d) throw new InvalidDataException($"{sheet.Name}!{address}: data inválida para base 1900 de 29 de fevereiro.");
                    // 1900 base: serial 59 plus 1 gives OADate 60, 1900-02-28; serials from 61
                    // need no shift. With windowsBase, 0 plus 1462 gives 1904-01-01.
                    raw = DateTime.FromOADate(serial + (windowsBase ? 1462 : serial < 60 ? 1 : 0)).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                int column = 0;
                // Base-26 letters: "AB12" gives A = 1, then 1 × 26 + 2 = 28.
                foreach (char c in address.TakeWhile(char.IsLetter)) column = column * 26 + c - 'A' + 1;
                int rowNumber = int.Parse(new string(address.Where(char.IsDigit).ToArray()), CultureInfo.InvariantCulture);
                sheet.Cells.Add(new ExcelSourceCell { Address = address, Row = rowNumber, Column = column, Value = raw, OriginalValue = originalRaw,
                    NumberFormat = styleId >= 164 || format.Length > 0 ? format : $"BUILTIN:{styleId}", Formula = formulaText,
                    IsError = type == "e" || (cell.Element(ns + "f") is not null && (cell.Element(ns + "v") is null || raw.Length == 0 && type != "inlineStr")) });
            }
            sheets.Add(sheet);
        }
        return sheets;
    }

    private static decimal Number(string value)
        => decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);

    /// <summary>
    /// Turns a 1-based row and column into A1 form: column 28 gives 27 % 26 = "B", then 0 = "A", so
    /// (28, 28) is "AB28".
    /// </summary>
    public static string Address(int row, int column)
    {
        string letters = "";
        while (column > 0) { column--; letters = (char)('A' + column % 26) + letters; column /= 26; }
        return letters + row.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Deserialized with default System.Text.Json options, so JSON keys must match these names
    /// exactly, including case.
    /// </summary>
    private sealed record ScaleDef(string Sheet, string Address, double Scale, double Offset);
}
