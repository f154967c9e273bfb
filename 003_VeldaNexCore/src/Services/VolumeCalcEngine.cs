/*
 * Derives daily mud-volume figures in barrels from wellbore geometry, mud properties, drilling
 * settings and product inventory. Hole volume comes from WellboreSimulator and is written only
 * into the summary's hole figure. Cuttings gain is hole volume over the drilled footage, scaled by
 * bypass and efficiency; retention is a share of that gain. Product addition converts each
 * product's used quantity through a unit parser that reads a leading quantity and weight word from
 * strings such as "50 lb sack". Formation loss is set from the balance's end-minus-circulating
 * gap, between two balance recalculations.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Volume Calc polish: hole geometry, seeded pit defaults, cuttings tracking, product pit addition, formation loss.
/// All pit values in bbl.
/// </summary>
public static class VolumeCalcEngine
{
    /// <summary>
    /// Weight in lb of one barrel at SG 1; a product's barrel weighs sg times this, so lb divided
    /// by (sg * LbPerBbl) gives barrels.
    /// </summary>
    private const decimal LbPerBbl = 350.506m;

    /// <summary>
    /// Captures a leading number and the rest of the text as the unit of measure; a unit with no
    /// leading digits does not match.
    /// </summary>
    private static readonly Regex QuantityUnitRegex = new(
        @"^\s*([\d.]+)\s*(.+)\s*$",
        RegexOptions.Compiled | RegexOptions.CultureInvariant);

    // ── Hole volumes (geometry → simulation engine) ─────────────────

    public sealed record HoleVolumeBreakdown(
        decimal DisplacementBbl,
        decimal StringBbl,
        decimal AnnulusBbl,
        decimal BelowBitBbl,
        decimal HoleBbl,
        decimal ActivePitsBbl,
        decimal CirculatingBbl);

    public static HoleVolumeBreakdown CalculateHoleVolumes(WellReportData sheet, VolumeReportData volume, decimal? md)
    {
        var o = WellboreSimulator.CalculateOutputVolumes(sheet, volume, md, null);
        return new HoleVolumeBreakdown(
            o.DisplacementBbl,
            o.StringBbl,
            o.AnnulusBbl,
            o.BelowBitBbl,
            o.HoleBbl,
            o.PitsBbl,
            o.TotalCircBbl);
    }

    public static void ApplyHoleVolumes(VolumeReportData volume, HoleVolumeBreakdown b)
    {
        volume.Summary ??= new VolumeSummaryRow();
        volume.Summary.HoleBbl = b.HoleBbl;
    }

    /// <summary>
    /// Returns false and leaves the summary unchanged when the sheet has no bore geometry or the
    /// computed hole volume is zero or negative; a null sheet is replaced by an empty one, which is
    /// then tested for geometry.
    /// </summary>
    public static bool SyncHoleVolume(VolumeReportData volume, WellReportData? sheet, decimal? md)
    {
        sheet ??= new WellReportData();
        if (!WellboreSimulator.HasBoreGeometry(sheet))
            return false;

        var breakdown = CalculateHoleVolumes(sheet, volume, md);
        if (breakdown.HoleBbl <= 0m) return false;

        ApplyHoleVolumes(volume, breakdown);
        return true;
    }

    public static bool TryAutoHoleVolumes(VolumeReportData volume, WellReportData? sheet, decimal? md)
    {
        // A positive hole volume already stored is kept, so only an empty or non-positive value is
        // filled from geometry.
        if (volume.Summary.HoleBbl is > 0m) return false;
        return SyncHoleVolume(volume, sheet, md);
    }

    /// <summary>Default pit mud weight from mud properties / report inventory.</summary>
    public static void ApplyDefaultPitMudWeight(VolumeReportData volume, MudProperties? mud)
    {
        var w = ResolveMudWeightPpg(mud);
        // Pits are filled only when a positive weight resolves; named pits with a positive weight
        // keep it, and unnamed rows are skipped.
        if (w is null or <= 0m) return;

        foreach (var p in volume.ActivePits.Concat(volume.StoragePits))
        {
            if (string.IsNullOrWhiteSpace(p.Name)) continue;
            if (p.MudWeightPpg is null or <= 0m)
                p.MudWeightPpg = w;
        }
    }

    public static decimal? ResolveMudWeightPpg(MudProperties? mud)
    {
        if (mud is null) return null;
        // Called before the nested sample and specifications are read; the calculation sample
        // wins, then the specification weight, then the plain mud weight.
        mud.EnsureStructure();
        return mud.CalculationSample.MudWeightPpg
               ?? mud.Specifications.MudMwPpg
               ?? mud.MudWeightPpg;
    }

    // ── Cuttings gain / retention ───────────────────────────────────

    /// <param name="md">Measured depth (ft). When null, uses report general MD.</param>
    public static decimal CalculateCuttingsGain(
        WellReportData? sheet,
        decimal? md,
        VolumeCalcSettings settings)
    {
        sheet ??= new WellReportData();
        var depth = md ?? sheet.General.MdFt ?? 0m;
        // With no depth, the first positive open-hole ID is used, then cased-hole, then bit size,
        // then 8.5 in.
        var idIn = depth > 0m
            ? WellboreSimulator.ResolveHoleIdAtDepth(sheet, depth)
            : sheet.OpenHole.FirstOrDefault(r => r.IdIn is > 0)?.IdIn
              ?? sheet.CasedHole.FirstOrDefault(r => r.IdIn is > 0)?.IdIn
              ?? sheet.Bit.SizeIn ?? 8.5m;

        var ft = settings.FootageDrilledFt ?? sheet.General.DepthDrilledFt;
        // Without footage from settings or the report, up to 500 ft is assumed: at 10,000 ft MD
        // this gives 500 ft, at 300 ft MD it gives 300 ft.
        if ((ft is null or <= 0m) && depth > 0)
            ft = Math.Min(500m, depth);
        if (ft is null or <= 0m) return 0m;

        // Example: with bypass 10% and efficiency 80%, the result is volume * 0.9 * 0.8, clamped
        // to at least zero.
        var volume = WellboreSimulator.HoleVolumeBbl(idIn, ft.Value);
        var circulating = 1m - settings.BypassPercent / 100m;
        var efficiency = settings.CuttingsEfficiencyPercent / 100m;
        return Math.Max(0m, volume * circulating * efficiency);
    }

    /// <summary>
    /// Example: 20 bbl of gain at a 5% mud-loss setting retains 1 bbl.
    /// </summary>
    public static decimal CalculateCuttingsRetention(decimal cuttingsGainBbl, VolumeCalcSettings settings) =>
        Math.Max(0m, cuttingsGainBbl * settings.MudLossPercent / 100m);

    // ── Product addition ────────────────────────────────────────────

    public static decimal CalculateProductAddition(InventoryReportData? inventory)
    {
        if (inventory is null) return 0m;
        return inventory.Products.Sum(ProductVolumeBbl);
    }

    public static decimal ProductVolumeBbl(ProductInventoryRow product)
    {
        // A null or non-positive used quantity adds nothing; the SG guess from the product name is
        // used only when no specific gravity is stored.
        var qty = product.Used ?? 0m;
        if (qty <= 0m) return 0m;

        var sg = product.SpecificGravity ?? GuessProductSg(product.Product);
        return qty * VolumePerUnitBbl(product.Unit, sg);
    }

    /// <summary>
    /// Solids volume (bbl) added per one inventory unit (lb, sack, gallon, etc.).
    /// Uses parsed inventory units so bag sizes (e.g. 55 lb) convert correctly.
    /// </summary>
    public static decimal VolumePerUnitBbl(string? unit, decimal sg)
    {
        // A zero or negative SG is treated as 1 so the divisions below cannot divide by zero.
        if (sg <= 0) sg = 1m;
        var u = NormalizeUnit(unit);
        if (string.IsNullOrEmpty(u))
            return 1m / (sg * LbPerBbl);

        if (u.Contains("barrel"))
            return 3306.93m / (sg * LbPerBbl);
        if (u.Contains("box"))
            return 55.1155m / (sg * LbPerBbl);

        // Example: "50 lb sack" at SG 4.2 parses to 50 and "lb", giving 50 / (4.2 * 350.506) ≈
        // 0.0340 bbl per sack.
        if (TryParseInventoryQuantity(u, out var invQty, out var invUom))
        {
            invUom = invUom.Trim();
            if (invUom.Contains("gal"))
                return invQty / 42m; // solids per barrel is SG-independent
            if (invUom is "lb" or "lbs")
                return invQty / (sg * LbPerBbl);
            if (invUom == "kg")
                return invQty * 2.20462m / (sg * LbPerBbl);
            if (invUom == "ton")
                return invQty * 2000m / (sg * LbPerBbl);
            if (invUom.Contains("sack"))
                return (invUom.StartsWith("lb") ? invQty : invUom.StartsWith("kg") ? invQty * 2.20462m : invQty * 100m) / (sg * LbPerBbl); // default 100 lb
        }

        // Units without a leading number fall through to these substring checks in order, so the
        // first matching word decides.
        if (u.Contains("sack"))
            return 100m / (sg * LbPerBbl);
        if (u.Contains("barr"))
            return 55m / 42m;
        if (u.Contains("bbl"))
            return 5m / 42m;
        if (u.Contains("gal"))
            return 1m / 42m;
        if (u.Contains("ton"))
            return 2000m / (sg * LbPerBbl);
        if (u.Contains("lb"))
            return 1m / (sg * LbPerBbl);

        return 1m / (sg * LbPerBbl);
    }

    /// <summary>Weight in lb for inventory used qty (matches <see cref="WeightLbPerInventoryUnit"/>).</summary>
    public static decimal ProductWeightLb(decimal quantity, string? unit)
    {
        if (quantity <= 0m) return 0m;
        return quantity * WeightLbPerInventoryUnit(unit);
    }

    /// <summary>
    /// Applies the same unit parsing as VolumePerUnitBbl without SG: "2 ton" gives 4000 lb per
    /// unit, an empty unit gives 1 lb.
    /// </summary>
    public static decimal WeightLbPerInventoryUnit(string? unit)
    {
        var u = NormalizeUnit(unit);
        if (string.IsNullOrEmpty(u)) return 1m;

        if (u.Contains("gal"))
            return 0m; // never fold gallon qty into lb total
        if (u.Contains("barrel"))
            return 3306.93m;
        if (u.Contains("box"))
            return 55.1155m;

        if (TryParseInventoryQuantity(u, out var qty, out var invUom))
        {
            invUom = invUom.Trim();
            if (invUom is "lb" or "lbs")
                return qty;
            if (invUom == "kg")
                return qty * 2.20462m;
            if (invUom == "ton")
                return qty * 2000m;
            if (invUom.Contains("sack"))
                return invUom.StartsWith("lb") ? qty : invUom.StartsWith("kg") ? qty * 2.20462m : qty * 100m;
        }

        if (u.Contains("sack"))
            return 100m;
        if (u.Contains("ton"))
            return 2000m;

        return 1m;
    }

    public static decimal GuessProductSg(string? product)
    {
        // Substring matches on the upper-cased name, first match wins: "BENTONITE" gives 2.7, and
        // an unmatched or null name gives 1.
        var n = (product ?? "").ToUpperInvariant();
        if (n.Contains("BARITE")) return 4.2m;
        if (n.Contains("BENT")) return 2.7m;
        if (n.Contains("LIME")) return 2.7m;
        if (n.Contains("STARCH")) return 0.85m;
        if (n.Contains("SALT")) return 0.92m;
        return 1m;
    }

    // ── Balancing common sense ──────────────────────────────────────

    public static void ApplyFormationLoss(VolumeReportData volume)
    {
        // The first recalculation makes the end-minus-circulating gap current, and the second
        // folds the new loss value into the totals.
        VolumeBalanceEngine.Recalculate(volume);
        var delta = volume.Summary.EndMinusCircBbl ?? 0m;
        // Only the first loss row whose label contains the formation-absorption label,
        // case-insensitively, is updated.
        var fm = volume.Losses.FirstOrDefault(l =>
            l.Label.Contains(VolumeBalanceEngine.FormationAbsorptionLabel, StringComparison.OrdinalIgnoreCase));
        if (fm is null) return;
        fm.Bbl = delta;
        VolumeBalanceEngine.Recalculate(volume);
    }

    private static string NormalizeUnit(string? unit) =>
        (unit ?? "").Trim().ToLowerInvariant();

    private static bool TryParseInventoryQuantity(string u, out decimal quantity, out string uom)
    {
        // On failure the quantity falls back to 1 and the whole unit string is returned as the
        // unit; a malformed number such as "1.2.3" also fails.
        var m = QuantityUnitRegex.Match(u);
        if (!m.Success || !decimal.TryParse(m.Groups[1].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out quantity))
        {
            quantity = 1m;
            uom = u;
            return false;
        }

        uom = m.Groups[2].Value.Trim();
        // A weight word before the package ("100 lb sack", "25 kg bag") gives the weight of one unit.
        var first = uom.Split(' ')[0];
        if (first is "lb" or "lbs" or "kg" or "ton")
            uom = first;
        return true;
    }
}
