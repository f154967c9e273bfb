namespace VeldaNex.Core.Engineering;

/// <summary>
/// Brine property tables for the bundled salts, each interpolated over its
/// specific-gravity-versus-weight-percent grid.
/// </summary>
public static class SaltTables
{
    /// <summary>Pounds per gallon of a fluid with a specific gravity of 1.</summary>
    public const double WaterPpgPerSg = 8.345;

    /// <summary>
    /// This gives salt lb/bbl as weight fraction × specific gravity × 350.5. For example, 10 wt% at
    /// specific gravity 1.0707 gives about 37.5 lb/bbl.
    /// </summary>
    private const double LbPerBblPerSg = 350.5;

    /// <summary>
    /// This matches the 0 wt% specific gravity of every table, so the water bbl/bbl divisor agrees
    /// with the grids' fresh-water point.
    /// </summary>
    private const double FreshWaterSg = 0.9982;

    /// <summary>
    /// Points must stay in ascending weight-percent order because Lookup only checks adjacent
    /// pairs.
    /// </summary>
    private static readonly IReadOnlyList<Salt> Salts_ =
    [
        new Salt(
            Code: "NaCl",
            Name: "Sodium chloride",
            ChlorideFraction: 0.606625258799172,
            SaturationWtPercent: 26.4,
            Points:
            [
                (0, 0.9982), (1, 1.0053), (2, 1.0125), (3, 1.0196), (4, 1.0268),
                (5, 1.034), (6, 1.0413), (7, 1.0486), (8, 1.0559), (9, 1.0633),
                (10, 1.0707), (12, 1.0857), (14, 1.1008), (16, 1.1162), (18, 1.1319),
                (20, 1.1478), (22, 1.164), (24, 1.1804), (26, 1.1972),
            ]),
        new Salt(
            Code: "KCl",
            Name: "Potassium chloride",
            ChlorideFraction: 0.47555364783839255,
            SaturationWtPercent: 25.4,
            Points:
            [
                (0, 0.9982), (1, 1.0046), (2, 1.011), (3, 1.0174), (4, 1.0239),
                (5, 1.0304), (6, 1.0369), (7, 1.0434), (8, 1.05), (9, 1.0566),
                (10, 1.0633), (12, 1.0768), (14, 1.0905), (16, 1.1043), (18, 1.1185),
                (20, 1.1328), (22, 1.1474), (24, 1.1623),
            ]),
        new Salt(
            Code: "CaCl2",
            Name: "Calcium chloride",
            ChlorideFraction: 0.638884884307648,
            SaturationWtPercent: 40,
            Points:
            [
                (0, 0.9982), (1, 1.007), (2, 1.0148), (3, 1.0231), (4, 1.0316),
                (5, 1.0401), (6, 1.0486), (7, 1.0572), (8, 1.0659), (9, 1.0747),
                (10, 1.0835), (12, 1.1015), (14, 1.1198), (16, 1.1386), (18, 1.1578),
                (20, 1.1775), (22, 1.1976), (24, 1.218), (26, 1.2388), (28, 1.26),
                (30, 1.2816), (32, 1.3036), (34, 1.326), (36, 1.3488), (38, 1.372),
                (40, 1.3957),
            ]),
    ];

    /// <summary>All bundled salts, in table order.</summary>
    public static IReadOnlyList<Salt> Salts => Salts_;

    /// <summary>Finds a salt by its <see cref="Salt.Code"/> (ordinal, case-insensitive), or null.</summary>
    public static Salt? Find(string code) =>
        Salts.FirstOrDefault(salt => string.Equals(salt.Code, code, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// The property table for <paramref name="salt"/>, one row per grid point in
    /// its stored order.
    /// </summary>
    public static IReadOnlyList<Row> Table(Salt salt) =>
        salt.Points.Select(p => BuildRow(salt, p.WtPercent, p.Sg)).ToList();

    /// <summary>
    /// The property row at a <paramref name="by"/> value of <paramref name="value"/> —
    /// interpolated between the grid rows that bracket it; null when <paramref name="value"/>
    /// lies in no bracketing pair of rows.
    /// </summary>
    public static Row? Lookup(Salt salt, LookupBy by, double value)
    {
        // The table is rebuilt on every lookup, so a lookup reflects the current grid without any
        // cached state.
        IReadOnlyList<Row> table = Table(salt);
        // The bracketing test assumes the chosen key rises with each grid row, and that holds for
        // all three keys because every point list rises in both weight percent and specific
        // gravity.
        static double Key(Row row, LookupBy asBy) => asBy switch
        {
            LookupBy.WeightPercent => row.WtPercent,
            LookupBy.DensityPpg => row.DensityPpg,
            _ => row.ChloridesMgPerL,
        };
        // The loop starts at 1 so that every row has a lower neighbour. A table with fewer than
        // two rows never enters the loop and returns null.
        for (int i = 1; i < table.Count; i++)
        {
            Row lower = table[i - 1];
            Row upper = table[i];
            // A value equal to a grid key matches the first pair whose range includes it. Values
            // outside the grid's first and last keys are rejected, not extrapolated, so the result
            // is null.
            if (value < Key(lower, by) || value > Key(upper, by))
            {
                continue;
            }
            // When the two bracketing keys are equal, t is 0 and the lower row is returned, which
            // avoids a division by zero.
            double t = Key(upper, by) == Key(lower, by)
                ? 0
                : (value - Key(lower, by)) / (Key(upper, by) - Key(lower, by));
            // Only weight percent and specific gravity are interpolated, and every other column is
            // rebuilt from them. For example, halfway between (10, 1.0707) and (12, 1.0857) the
            // row is built from (11, 1.0782).
            double wt = lower.WtPercent + (t * (upper.WtPercent - lower.WtPercent));
            double sg = lower.Sg + (t * (upper.Sg - lower.Sg));
            return BuildRow(salt, wt, sg);
        }
        return null;
    }

    /// <summary>
    /// One table row from brine weight percent and specific gravity: salt mg/L is the
    /// weight fraction times the specific gravity times 10⁶, chlorides are that share by
    /// <c>salt.ChlorideFraction</c>, salt lb/bbl scales by 350.5 lb/bbl per unit of
    /// specific gravity, and water bbl/bbl divides the water mass by fresh water's 0.9982.
    /// </summary>
    private static Row BuildRow(Salt salt, double wtPercent, double sg)
    {
        double fraction = wtPercent / 100;
        // Weight fraction times specific gravity gives grams of salt per gram of water-equivalent
        // volume, so scaling by 10⁶ gives mg/L. For example, 10 wt% at specific gravity 1.0707
        // gives 0.1 × 1.0707 × 10⁶ = 107,070 mg/L.
        double saltMgPerL = fraction * sg * 1e6;
        // At 0 wt% every salt and chloride column is 0, and water bbl/bbl is 0.9982 / 0.9982 = 1.
        return new Row(
            WtPercent: wtPercent,
            Sg: sg,
            DensityPpg: sg * WaterPpgPerSg,
            SaltMgPerL: saltMgPerL,
            ChloridesMgPerL: saltMgPerL * salt.ChlorideFraction,
            SaltLbPerBbl: fraction * sg * LbPerBblPerSg,
            WaterBblPerBbl: ((1 - fraction) * sg) / FreshWaterSg,
            SalinityPpm: fraction * 1e6);
    }

    /// <param name="WtPercent">Salt weight percent.</param>
    /// <param name="Sg">Brine specific gravity.</param>
    /// <param name="DensityPpg">Brine weight, lb/gal — <c>Sg·8.345</c>.</param>
    /// <param name="SaltMgPerL">mg/L of anhydrous salt.</param>
    /// <param name="ChloridesMgPerL">mg/L the salt contributes as chloride alone.</param>
    /// <param name="SaltLbPerBbl">lb/bbl.</param>
    /// <param name="WaterBblPerBbl">Fresh-water barrels per barrel of brine.</param>
    /// <param name="SalinityPpm">Salinity in ppm.</param>
    public sealed record Row(
        double WtPercent,
        double Sg,
        double DensityPpg,
        double SaltMgPerL,
        double ChloridesMgPerL,
        double SaltLbPerBbl,
        double WaterBblPerBbl,
        double SalinityPpm);

    /// <summary>
    /// A salt interpolation table: a chloride fraction and the brine's density-versus-
    /// weight-percent grid, in weight-percent order.
    /// </summary>
    /// <param name="Code">Stable identifier.</param>
    /// <param name="Name">The salt's name.</param>
    /// <param name="ChlorideFraction">Share of the salt's mass that is chloride.</param>
    /// <param name="SaturationWtPercent">Highest weight percent at which the points are valid.</param>
    /// <param name="Points">Interpolation grid, in weight-percent order.</param>
    public sealed record Salt(
        string Code,
        string Name,
        double ChlorideFraction,
        double SaturationWtPercent,
        IReadOnlyList<(double WtPercent, double Sg)> Points);

    /// <summary>The variable a row is looked up by, interpolated over its grid.</summary>
    public enum LookupBy
    {
        /// <summary>Weight percent of the salt.</summary>
        WeightPercent,

        /// <summary>Brine weight, lb/gal.</summary>
        DensityPpg,

        /// <summary>Chlorides, mg/L.</summary>
        ChloridesMgPerL,
    }
}
