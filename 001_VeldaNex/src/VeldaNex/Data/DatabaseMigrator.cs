/*
 * Adds the columns and tables the application expects to a database that Entity Framework may
 * already have created with an older shape. Apply first lets Entity Framework create a missing
 * database, then adds each listed column that a live schema query reports as absent, runs the
 * extra table statements, and finally runs one of two statements chosen by whether one particular
 * column exists. ColumnExists is the probe behind both the column loop and that final choice, and
 * it leaves the connection open or closed as it found it.
 */
using System.Data.Common;
using Localization;
using Microsoft.EntityFrameworkCore;

namespace VeldaNex.Data;

public static class DatabaseMigrator
{
    public static void Apply(SoldeVanDbContext db)
    {
        // EnsureCreated only builds a schema when the database is missing, so an existing file
        // keeps its old tables; the column checks below must run after it to fill those gaps.
        db.Database.EnsureCreated();

        foreach (var (table, column, sql) in NewColumns)
        {
            // Checking before each statement means a second Apply on an up-to-date database skips
            // every entry instead of repeating the change.
            if (ColumnExists(db, table, column)) continue;
            db.Database.ExecuteSqlRaw(sql);
        }

        // These statements run on every call with no existence check here, so a repeated Apply
        // relies on the statements themselves tolerating that.
        foreach (var sql in NewTables)
            db.Database.ExecuteSqlRaw(sql);

        // If the loop above has just added this column, it already counts as present here, so the
        // choice reflects the schema after the additions.
        var finalSql = ColumnExists(db, StringTable.GetString12(), StringTable.GetString13())
            ? StringTable.GetString15()
            : StringTable.GetString14();
        db.Database.ExecuteSqlRaw(finalSql);
    }

    /// <summary>
    /// Builds a query by placing the table name between two fixed fragments, then reports whether
    /// any row's second field matches the column name, ignoring case so letter-case differences
    /// cannot cause a duplicate add.
    /// </summary>
    private static bool ColumnExists(SoldeVanDbContext db, string table, string column)
    {
        var conn = db.Database.GetDbConnection();
        // Remembering the starting state lets the finally block close only a connection this
        // method opened, leaving one already held open by the context as it was.
        var wasOpen = conn.State == System.Data.ConnectionState.Open;
        if (!wasOpen)
            conn.Open();
        try
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = StringTable.GetString16() + table + StringTable.GetString17();
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Returning here still disposes the reader and command and runs the finally block.
                if (string.Equals(reader.GetString(1), column, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        finally
        {
            if (!wasOpen)
                conn.Close();
        }
    }

    /// <summary>
    /// Each entry pairs a table, the column whose absence triggers the change, and the statement
    /// that adds it; because the check is per table, one column name can appear for two tables.
    /// </summary>
    private static readonly (string Table, string Column, string Sql)[] NewColumns =
    [
        (StringTable.GetString18(), StringTable.GetString19(), StringTable.GetString20()),
        (StringTable.GetString18(), StringTable.GetString21(), StringTable.GetString22()),
        (StringTable.GetString18(), StringTable.GetString23(), StringTable.GetString24()),
        (StringTable.GetString18(), StringTable.GetString25(), StringTable.GetString26()),
        (StringTable.GetString18(), StringTable.GetString27(), StringTable.GetString28()),
        (StringTable.GetString18(), StringTable.GetString29(), StringTable.GetString30()),
        (StringTable.GetString18(), StringTable.GetString31(), StringTable.GetString32()),
        (StringTable.GetString18(), StringTable.GetString33(), StringTable.GetString34()),
        (StringTable.GetString18(), StringTable.GetString35(), StringTable.GetString36()),
        (StringTable.GetString18(), StringTable.GetString37(), StringTable.GetString38()),
        (StringTable.GetString18(), StringTable.GetString39(), StringTable.GetString40()),
        (StringTable.GetString12(), StringTable.GetString41(), StringTable.GetString42()),
        (StringTable.GetString12(), StringTable.GetString43(), StringTable.GetString44()),
        (StringTable.GetString12(), StringTable.GetString45(), StringTable.GetString46()),
        (StringTable.GetString12(), StringTable.GetString47(), StringTable.GetString48()),
        (StringTable.GetString12(), StringTable.GetString49(), StringTable.GetString50()),
        (StringTable.GetString12(), StringTable.GetString51(), StringTable.GetString52()),
        (StringTable.GetString12(), StringTable.GetString53(), StringTable.GetString54()),
        (StringTable.GetString12(), StringTable.GetString55(), StringTable.GetString56()),
        (StringTable.GetString12(), StringTable.GetString57(), StringTable.GetString58()),
        (StringTable.GetString12(), StringTable.GetString59(), StringTable.GetString60()),
        (StringTable.GetString12(), StringTable.GetString61(), StringTable.GetString62()),
        (StringTable.GetString18(), StringTable.GetString63(), StringTable.GetString64()),
        (StringTable.GetString18(), StringTable.GetString65(), StringTable.GetString66()),
        (StringTable.GetString12(), StringTable.GetString67(), StringTable.GetString68()),
        (StringTable.GetString12(), StringTable.GetString69(), StringTable.GetString70()),
        (StringTable.GetString12(), StringTable.GetString71(), StringTable.GetString72()),
        (StringTable.GetString12(), StringTable.GetString73(), StringTable.GetString74()),
        (StringTable.GetString12(), StringTable.GetString75(), StringTable.GetString76()),
        (StringTable.GetString12(), StringTable.GetString77(), StringTable.GetString78()),
        (StringTable.GetString12(), StringTable.GetString79(), StringTable.GetString80()),
        (StringTable.GetString12(), StringTable.GetString81(), StringTable.GetString82()),
        (StringTable.GetString12(), StringTable.GetString83(), StringTable.GetString84()),
        (StringTable.GetString18(), StringTable.GetString85(), StringTable.GetString86()),
        (StringTable.GetString18(), StringTable.GetString87(), StringTable.GetString88()),
        (StringTable.GetString12(), StringTable.GetString89(), StringTable.GetString90()),
        (StringTable.GetString12(), StringTable.GetString91(), StringTable.GetString92()),
        (StringTable.GetString18(), StringTable.GetString93(), StringTable.GetString94()),
        (StringTable.GetString18(), StringTable.GetString95(), StringTable.GetString96()),
        (StringTable.GetString12(), StringTable.GetString93(), StringTable.GetString97()),
        (StringTable.GetString18(), StringTable.GetString98(), StringTable.GetString99()),
    ];

    private static readonly string[] NewTables =
    [
        StringTable.GetString100(),
        StringTable.GetString101(),
    ];
}
