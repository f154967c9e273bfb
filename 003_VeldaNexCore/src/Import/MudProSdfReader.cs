/*
 * Reads a MudPro .sdf file as a Jet/MDB database over OLE DB, and only on Windows. ListWells opens
 * a connection, checks the system catalog for the wells table and turns its rows into id/name
 * pairs. Read walks a fixed list of table names, skips those the catalog does not report, and adds
 * every row to a new VeldaNexDocument under one running position counter. Both share Connection,
 * ExistingTables and Rows, and Rows yields rows lazily, so the connection must stay open until
 * each enumeration finishes. Both wrap OLE DB, invalid-operation and platform errors in
 * MudProImportException.
 */
using System.Data;
using System.Data.OleDb;
using VeldaNex.Core.WellFiles;

namespace VeldaNex.Core.Import;

public sealed record MudProWellListItem(int Id, string Name);

public static class MudProSdfReader
{
    /// <summary>
    /// Core tables are loaded first, in this order, and then AdditionalTables, so this order
    /// decides the position numbers Read assigns.
    /// </summary>
    private static readonly string[] Tables =
    {
        MudProSchema.Wells,
        MudProSchema.Intervals,
        MudProSchema.Bits,
        MudProSchema.Bha,
        MudProSchema.Pumps,
        MudProSchema.Mud,
        MudProSchema.HydraulicsOutput
    };

    private static readonly string[] AdditionalTables =
    {
        MudProSchema.DateTime, MudProSchema.WellOperator, MudProSchema.Field, MudProSchema.Rkb,
        MudProSchema.RigId, MudProSchema.RigName, MudProSchema.RigPressureRating,
        MudProSchema.CompleteFileLocation, MudProSchema.UseImperial, MudProSchema.UserName,
        MudProSchema.ConnectionString, MudProSchema.ContractorId, MudProSchema.ContractorName,
        MudProSchema.ContractorContact, MudProSchema.ContractorPhone, MudProSchema.ActivateDemoUser,
        MudProSchema.FromDepth, MudProSchema.ToDepth, MudProSchema.IntervalDateTime,
        MudProSchema.IntervalActivity, MudProSchema.IntervalRemarks, MudProSchema.IntervalMudWeight,
        MudProSchema.IntervalFormComp
    };

    public static bool IsSupportedPlatform => OperatingSystem.IsWindows();

    public static IReadOnlyList<MudProWellListItem> ListWells(string sdfPath)
    {
        // The file check runs before the platform check, so a missing file gives
        // FileNotFoundException on any platform.
        if (!File.Exists(sdfPath)) throw new FileNotFoundException("MudPro-Datei nicht gefunden.", sdfPath);
        if (!IsSupportedPlatform) throw new MudProImportException("MudPro .sdf wird auf der aktuellen Plattform nicht unterstützt.");

        try
        {
            using var connection = Connection(sdfPath);
            connection.Open();
            // A file without a wells table gives an empty list rather than an error.
            if (!ExistingTables(connection).Contains(MudProSchema.Wells, StringComparer.OrdinalIgnoreCase)) return Array.Empty<MudProWellListItem>();

            return Rows(connection, MudProSchema.Wells)
                .Select(row =>
                {
                    // A null or non-numeric id becomes 0 and is then dropped by the Where filter.
                    // The name falls back from well name to rig to a numbered label. For example,
                    // a null name with rig " R1 " gives "R1". A blank but non-null name is kept
                    // and trims to empty.
                    var id = int.TryParse(row.GetValueOrDefault(MudProSchema.WellId), out var parsed) ? parsed : 0;
                    var name = row.GetValueOrDefault(MudProSchema.WellName) ?? row.GetValueOrDefault(MudProSchema.Rig) ?? $"Brunn #{id}";
                    return new MudProWellListItem(id, name.Trim());
                })
                .Where(item => item.Id > 0)
                .OrderBy(item => item.Name, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }
        catch (MudProImportException)
        {
            // Rethrown as is, so the handler below never wraps an exception that is already a
            // MudProImportException.
            throw;
        }
        catch (Exception ex) when (ex is OleDbException or InvalidOperationException or PlatformNotSupportedException)
        {
            throw new MudProImportException("Die MudPro-Datei konnte nicht als MS Jet/MDB .sdf gelesen werden. Die SDF enthält möglicherweise mehrere Brunnen; die Liste wurde nicht vollständig geladen.", ex);
        }
    }

    public static VeldaNexDocument Read(string sdfPath)
    {
        if (!File.Exists(sdfPath)) throw new FileNotFoundException("MudPro-Datei nicht gefunden.", sdfPath);
        if (!IsSupportedPlatform) throw new MudProImportException("MudPro .sdf wird auf der aktuellen Plattform nicht unterstützt.");

        // The metadata is fixed except SaveDate, which is the file's last write time rather than a
        // value stored in the file.
        var document = new VeldaNexDocument { SourceExtension = ".sdf", Version = "Legacy-1.0", ProductName = "MS Jet/MDB", SaveDate = File.GetLastWriteTime(sdfPath) };
        try
        {
            using var connection = Connection(sdfPath);
            connection.Open();
            var tables = ExistingTables(connection);
            // The counter is shared across all tables, so positions are a global row order. For
            // example, two wells rows and three intervals rows get 0, 1 and then 2, 3, 4.
            var position = 0;
            foreach (var table in Tables.Concat(AdditionalTables))
            {
                // Tables absent from the file are skipped without a warning.
                if (!tables.Contains(table, StringComparer.OrdinalIgnoreCase)) continue;
                foreach (var row in Rows(connection, table)) document.Add(table, row, position++);
            }
        }
        catch (MudProImportException)
        {
            throw;
        }
        catch (Exception ex) when (ex is OleDbException or InvalidOperationException or PlatformNotSupportedException)
        {
            throw new MudProImportException("Die MudPro-Datei konnte nicht als MS Jet/MDB .sdf gelesen werden.", ex);
        }

        // This runs after the connection is disposed. If no wells row was loaded, the whole import
        // fails even when other tables had data.
        if (document.First(MudProSchema.Wells) is null) throw new MudProImportException("Die MudPro-Datei enthält keine Stammdatentabelle.");
        return document;
    }

    private static OleDbConnection Connection(string path)
    {
        // A relative path is resolved against the current directory before it goes into the
        // connection string.
        var fullPath = Path.GetFullPath(path);
        return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fullPath + ";Persist Security Info=False;");
    }

    private static HashSet<string> ExistingTables(OleDbConnection connection)
    {
        var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        using var command = connection.CreateCommand();
        // Names come from the Jet system catalog, filtered by type and flags. The set ignores
        // case, so later Contains checks match any casing.
        command.CommandText = "SELECT Name FROM MSysObjects WHERE Type = 1 AND Flags = 0";
        using var reader = command.ExecuteReader();
        while (reader.Read()) names.Add(reader.GetString(0));
        return names;
    }

    /// <summary>
    /// This is an iterator, so the command and reader are created on first enumeration and stay
    /// open until it ends. Callers must consume it before the connection is disposed, as ToList and
    /// the foreach in Read both do.
    /// </summary>
    private static IEnumerable<Dictionary<string, string?>> Rows(OleDbConnection connection, string table)
    {
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT * FROM [" + table + "]";
        using var reader = command.ExecuteReader();
        var names = new List<string>();
        for (var i = 0; i < reader.FieldCount; i++) names.Add(reader.GetName(i));
        while (reader.Read())
        {
            var row = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
            // DBNull becomes null. Other values are turned to text with Convert.ToString, so
            // numbers and dates take current-culture formatting. Column lookup ignores case.
            for (var i = 0; i < names.Count; i++) row[names[i]] = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i));
            yield return row;
        }
    }
}
