/*
 * Links file paths to the codec: importing reads and then maps the file, and exporting maps the
 * data and then writes it.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.WellFiles;

public static class VeldaNexExchangeService
{
    public static VeldaNexImportResult ImportFile(string path) =>
        VeldaNexImporter.Import(VeldaNexFileCodec.ReadFile(path));

    public static void ExportFile(Well well, IReadOnlyList<DailyReport> reports, string path, VeldaNexExportOptions? options = null)
    {
        // Only a ".h5" ending, in any letter case, selects binary output.
        var binary = path.EndsWith(".h5", StringComparison.OrdinalIgnoreCase);
        VeldaNexFileCodec.WriteFile(VeldaNexExporter.Export(well, reports, options), path, binary);
    }
}
