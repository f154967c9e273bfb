using VeldaNex.Core.WellFiles;

namespace VeldaNex.Core.Import;

/// <summary>An import file that cannot be read; the message is shown to the user as is.</summary>
public sealed class MudProImportException : Exception
{
    public MudProImportException(string message) : base(message) { }
    public MudProImportException(string message, Exception innerException) : base(message, innerException) { }
}

/// <summary>Table and column names of a MudPro .sdf (MS Jet) database.</summary>
internal static class MudProSchema
{
    public const string Wells = "Wells", Intervals = "Intervals", Bits = "Bits", Bha = "Bha", Pumps = "Pumps", Mud = "Mud", HydraulicsOutput = "HydraulicsOutput";
    public const string WellId = "WellId", WellName = "WellName", Rig = "Rig";
    public const string DateTime = "DateTime", WellOperator = "WellOperator", Field = "Field", Rkb = "Rkb", RigId = "RigId", RigName = "RigName",
        RigPressureRating = "RigPressureRating", CompleteFileLocation = "CompleteFileLocation", UseImperial = "UseImperial", UserName = "UserName",
        ConnectionString = "ConnectionString", ContractorId = "ContractorId", ContractorName = "ContractorName", ContractorContact = "ContractorContact",
        ContractorPhone = "ContractorPhone", ActivateDemoUser = "ActivateDemoUser", FromDepth = "FromDepth", ToDepth = "ToDepth",
        IntervalDateTime = "IntervalDateTime", IntervalActivity = "IntervalActivity", IntervalRemarks = "IntervalRemarks",
        IntervalMudWeight = "IntervalMudWeight", IntervalFormComp = "IntervalFormComp";
}

/// <summary>
/// Imports a MudPro .sdf database (asking which well when it holds several) or a VeldaNex exchange file.
/// </summary>
public static class MudProImportService
{
    // MudPro tables that hold what the exchange importer reads under its own table names.
    private static readonly Dictionary<string, string> TableNames = new(StringComparer.OrdinalIgnoreCase)
    {
        [MudProSchema.Wells] = DescriptionsTables.Well,
        [MudProSchema.Intervals] = DescriptionsTables.Reports,
        [MudProSchema.Pumps] = DescriptionsTables.WellPumps,
        [MudProSchema.Mud] = DescriptionsTables.MudProperties
    };

    public static async Task<VeldaNexImportResult> ImportFileWithWellPickerAsync(string path, Func<IReadOnlyList<MudProWellListItem>, Task<MudProWellListItem?>> pickWell)
    {
        if (!path.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase))
            return await Task.Run(() => VeldaNexExchangeService.ImportFile(path)).ConfigureAwait(false);

        var wells = MudProSdfReader.ListWells(path);
        var chosen = wells.Count == 1 ? wells[0] : wells.Count > 1 ? await pickWell(wells).ConfigureAwait(false) : null;
        if (wells.Count > 1 && chosen is null)
            throw new OperationCanceledException();

        var document = MudProSdfReader.Read(path);
        // Only the chosen well's master row stays, so the importer takes that well.
        if (chosen is not null)
            document.Rows.RemoveAll(r => string.Equals(r.Table, MudProSchema.Wells, StringComparison.OrdinalIgnoreCase)
                                         && r.GetInt(MudProSchema.WellId) != chosen.Id);
        foreach (var row in document.Rows)
            if (TableNames.TryGetValue(row.Table, out var name))
                row.Table = name;
        return VeldaNexImporter.Import(document);
    }
}
