using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

/// <summary>
/// Premix volumes and product concentrations:
/// premix mass balance (Start + Build − Used), premix summary end volume and product concentrations.
/// </summary>
public static class ConcentrationEngine
{
    /// <summary>
    /// Syncs the premix summary table with the volume report summary:
    /// start volume, addition, loss, from storage, to storage.
    /// Does nothing when <paramref name="volume"/> is null.
    /// </summary>
    public static void SyncPremixSummaryFromVolume(ConcentrationReportData data, VolumeReportData? volume)
    {
        if (volume is null)
        {
            return;
        }

        var premix = data.PremixSummary;
        var vol = volume.Summary;

        premix.StartVol = vol.StartVolBbl;
        premix.Addition = vol.AdditionBbl;
        premix.Loss = vol.LossBbl;
        premix.FromStorage = vol.FromStorageBbl;
        premix.ToStorage = vol.ToStorageBbl;
    }

    /// <summary>
    /// Recalculates concentrations. `Premix` gets `FinalN = StartN + BuildN − UsedN`;
    /// `PremixSummary` gets its end volume. Each product gets `PremixNConc = ToPremixN / FinalN`
    /// (rounded to 2 places, blank when FinalN is not positive);
    /// `Current = Previous` when usage not sent to a premix is positive and Previous is positive,
    /// otherwise an unset Current takes Previous; `Final = Current`.
    /// </summary>
    public static ConcentrationReportData Recalculate(ConcentrationReportData data)
    {
        // Premix finals and the summary end volume are computed before products, because product
        // premix concentrations divide by Final.
        Calculate(data.Premix);
        CalculatePremixSummaryEnd(data.PremixSummary);

        foreach (var product in data.Products)
        {
            Calculate(product, data.Premix);
        }

        return data;
    }

    /// <summary>
    /// Fills empty <see cref="ConcentrationProductRow.PreviousConc"/> values only,
    /// from the previous report's final concentration matched by Id, then by product name.
    /// </summary>
    public static void CarryForwardPrevious(
        ConcentrationReportData next,
        ConcentrationReportData prev)
    {
        next.Products ??= [];
        prev.Products ??= [];
        next.Premix ??= new PremixVolumes();
        next.PremixSummary ??= new PremixSummaryRow();
        prev.Premix ??= new PremixVolumes();
        prev.PremixSummary ??= new PremixSummaryRow();

        // Rows without a positive Id are matched by name only; a repeated Id, like a repeated
        // name below, keeps the first row.
        var byId = prev.Products
            .Where(p => p.Id > 0)
            .GroupBy(p => p.Id)
            .ToDictionary(g => g.Key, g => g.First());
        var byProduct = prev.Products
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .GroupBy(p => p.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        foreach (var product in next.Products)
        {
            // Only empty values are filled, so a value already entered or carried over is never
            // overwritten.
            if (product.PreviousConc is not null)
            {
                continue;
            }

            // The Id match wins even if the names differ; name matching is used only when no Id
            // row has a final concentration.
            if (byId.TryGetValue(product.Id, out var prevById)
                && prevById.FinalConc is not null)
            {
                product.PreviousConc = prevById.FinalConc.Value;
                continue;
            }

            if (!string.IsNullOrWhiteSpace(product.Product)
                && byProduct.TryGetValue(product.Product.Trim(), out var prevByName)
                && prevByName.FinalConc is not null)
            {
                product.PreviousConc = prevByName.FinalConc.Value;
            }
        }
    }

    /// <summary>
    /// Syncs products in the catalog order, keeping existing rows by Id (by name for entries without
    /// an Id), then reads usage from inventory.
    /// </summary>
    public static void SyncProducts(
        ConcentrationReportData data,
        WellInventoryData? catalog,
        InventoryReportData? inventory)
    {
        if (catalog is not null)
        {
            data.Products = MergeCatalogProducts(data.Products, catalog);
        }
        else if (data.Products.Count == 0)
        {
            data.Products = ConcentrationProductRow.DefaultProducts();
        }

        if (inventory is not null)
        {
            SyncUsedFromInventory(data, inventory);
        }
    }

    /// <summary>Catalog rows; keeps existing rows but overwrites product name and unit only.</summary>
    public static List<ConcentrationProductRow> MergeCatalogProducts(
        IReadOnlyList<ConcentrationProductRow> existing,
        WellInventoryData catalog)
    {
        var catalogProducts = catalog.Products
            .Where(p => p.Concentration && !string.IsNullOrWhiteSpace(p.Product))
            .ToList();

        // Rows with Id 0 or less are not kept by Id across a catalog merge; a catalog entry without
        // a positive Id keeps its existing row by product name.
        var byId = existing
            .Where(p => p.Id > 0)
            .GroupBy(p => p.Id)
            .ToDictionary(g => g.Key, g => g.First());
        var byProduct = existing
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .GroupBy(p => p.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
        var nextId = existing.Select(p => p.Id).Append(0).Min();

        var result = new List<ConcentrationProductRow>();
        foreach (var cat in catalogProducts)
        {
            if (byId.TryGetValue(cat.Id, out var row)
                || (cat.Id <= 0 && byProduct.TryGetValue(cat.Product.Trim(), out row)))
            {
                row.Product = cat.Product.Trim();
                row.Unit = cat.Unit.Trim();
                result.Add(row);
                continue;
            }

            // A catalog entry without a positive Id gets the next unused Id below zero, so it never
            // equals a real catalog Id or another row's Id.
            result.Add(new ConcentrationProductRow
            {
                Id = cat.Id > 0 ? cat.Id : --nextId,
                Product = cat.Product.Trim(),
                Unit = cat.Unit.Trim()
            });
        }

        return result;
    }

    /// <summary>
    /// Reads inventory used by Id (Product for old data); leaves usage unchanged when no inventory row has a value.
    /// </summary>
    public static void SyncUsedFromInventory(
        ConcentrationReportData data,
        InventoryReportData inventory)
    {
        // Rows without a positive Id (old data) are matched by name only, and a repeated Id keeps
        // its first row; names are grouped case-insensitively and trimmed, so "Barite " and
        // "barite" match the same row.
        var byId = inventory.Products
            .Where(p => p.Id > 0)
            .GroupBy(p => p.Id)
            .ToDictionary(g => g.Key, g => g.First());
        var byProduct = inventory.Products
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .GroupBy(p => p.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        foreach (var row in data.Products)
        {
            ProductInventoryRow? match = null;

            if (byId.TryGetValue(row.Id, out var byIdRow))
            {
                match = byIdRow;
            }
            else if (byProduct.TryGetValue(row.Product.Trim(), out var byNameRow))
            {
                match = byNameRow;
            }

            // A null Used in the matched row leaves the existing usage in place rather than
            // clearing it.
            if (match?.Used is not null)
            {
                row.Used = match.Used;
            }
        }
    }

    /// <summary>
    /// Calculates the PREMIX SUMMARY end volume:
    /// start volume + addition − loss + from storage − to storage.
    /// </summary>
    public static void CalculatePremixSummaryEnd(PremixSummaryRow summary)
    {
        // Missing summary entries count as zero, so EndVol is always set, e.g. 100 + 20 − 5 + 0 −
        // 10 = 105.
        decimal start = summary.StartVol ?? 0m;
        decimal addition = summary.Addition ?? 0m;
        decimal loss = summary.Loss ?? 0m;
        decimal fromTank = summary.FromStorage ?? 0m;
        decimal toTank = summary.ToStorage ?? 0m;

        summary.EndVol = start + addition - loss + fromTank - toTank;
    }

    private static void Calculate(PremixVolumes premix)
    {
        // Unset Start, Build or Used counts as zero, so each Final is always set and can be
        // negative.
        premix.Final1 = premix.Start1.GetValueOrDefault() + premix.Build1.GetValueOrDefault() - premix.Used1.GetValueOrDefault();
        premix.Final2 = premix.Start2.GetValueOrDefault() + premix.Build2.GetValueOrDefault() - premix.Used2.GetValueOrDefault();
        premix.Final3 = premix.Start3.GetValueOrDefault() + premix.Build3.GetValueOrDefault() - premix.Used3.GetValueOrDefault();
    }

    private static void Calculate(ConcentrationProductRow product, PremixVolumes premix)
    {
        product.Premix1Conc = CalculatePremixConc(product.ToPremix1, premix.Final1);
        product.Premix2Conc = CalculatePremixConc(product.ToPremix2, premix.Final2);
        product.Premix3Conc = CalculatePremixConc(product.ToPremix3, premix.Final3);
        // Usage not sent to any premix; e.g. Used 10 with ToPremix1 4 and ToPremix2 6 gives 0, so
        // an entered Current is kept.
        var unattributedUsed = (product.Used ?? 0m)
            - (product.ToPremix1 ?? 0m)
            - (product.ToPremix2 ?? 0m)
            - (product.ToPremix3 ?? 0m);
        // When unattributed usage is positive, Previous overrides any entered Current; otherwise
        // Current falls back to Previous only when unset.
        product.CurrentConc = unattributedUsed > 0m && product.PreviousConc is > 0m
            ? product.PreviousConc
            : product.CurrentConc ?? product.PreviousConc;
        product.FinalConc = product.CurrentConc;
    }

    private static decimal? CalculatePremixConc(decimal? concentration, decimal? finalPremix)
    {
        // A missing, zero or negative divisor yields a blank concentration instead of a division
        // error or a negative value.
        if (finalPremix is null or <= 0m)
        {
            return null;
        }

        // A missing ToPremix amount counts as 0, so a positive Final gives 0.00 rather than blank;
        // e.g. 50 over 200 gives 0.25.
        return Math.Round((concentration ?? 0m) / finalPremix.Value, 2);
    }
}
