/*
 * Converts one engineering salt table row into display strings with a fixed number of decimals per
 * column, built once through the From factory.
 */
using System;
using VeldaNex.Core;
using Resources;

namespace App.Client.Maui.ViewModels;

/// <summary>Display-ready row of a salt's density table.</summary>
public sealed class SaltTableRowVm
{
    public string WtPercent { get; init; } = StringTable.fk();
    public string Sg { get; init; } = StringTable.fk();
    public string DensityPpg { get; init; } = StringTable.fk();
    public string ChloridesMgPerL { get; init; } = StringTable.fk();
    public string SaltMgPerL { get; init; } = StringTable.fk();
    public string SaltLbPerBbl { get; init; } = StringTable.fk();
    public string WaterBblPerBbl { get; init; } = StringTable.fk();

    /// <summary>
    /// Decimals per column: weight percent 1, SG 4, density 2, lb/bbl 1, water 3. The two mg/L
    /// columns are rounded to whole numbers first, so 12345.6 shows as 12346.
    /// </summary>
    public static SaltTableRowVm From(VeldaNex.Core.Engineering.SaltTables.Row r) =>
        new SaltTableRowVm(){WtPercent = NumberDisplay.Format((decimal)r.WtPercent, 1), Sg = NumberDisplay.Format((decimal)r.Sg, 4), DensityPpg = NumberDisplay.Format((decimal)r.DensityPpg, 2), ChloridesMgPerL = NumberDisplay.Format((decimal)Math.Round(r.ChloridesMgPerL, 0), 0), SaltMgPerL = NumberDisplay.Format((decimal)Math.Round(r.SaltMgPerL, 0), 0), SaltLbPerBbl = NumberDisplay.Format((decimal)r.SaltLbPerBbl, 1), WaterBblPerBbl = NumberDisplay.Format((decimal)r.WaterBblPerBbl, 3)};
}
