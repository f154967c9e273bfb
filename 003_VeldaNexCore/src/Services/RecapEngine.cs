using VeldaNex.Core.Entities;
#if RALLAVEX // other program's language handler; RecapFilter lives in amz.cs
using rallavex.LanguageHander;
#endif

namespace VeldaNex.Core.Services;

#if RALLAVEX // other version of RecapFilter (DateTime bounds, rallavex TextCatalog); the built one is in amz.cs
/// <summary>
/// Invoer voor de werkplaats-recap. Leeg = geen filter (volledige set rapporten).
/// </summary>
public sealed class RecapFilter
{
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public int? FromReportNumber { get; set; }
    public int? ToReportNumber { get; set; }
    /// <summary>Exact (case-insensitief) gelijkstellen aan <see cref="WellGeneralData.DrillingInterval"/>.</summary>
    public string? Interval { get; set; }

    /// <summary>
    /// Whitespace-only Interval counts as no filter, consistent with ApplyFilter, which ignores it
    /// too.
    /// </summary>
    public bool HasAnyFilter =>
        FromDate.HasValue
        || ToDate.HasValue
        || FromReportNumber.HasValue
        || ToReportNumber.HasValue
        || !string.IsNullOrWhiteSpace(Interval);

    public string Describe(Lang lang = Lang.En)
    {
        if (!HasAnyFilter)
        {
            return TextCatalog.For(lang, wm => wm.Safety.RecapEngine_1);
        }
        var parts = new List<string>();
        if (FromDate.HasValue) parts.Add($"{TextCatalog.For(lang, wm => wm.Safety.RecapEngine_2)} {FromDate:yyyy-MM-dd}");
        if (ToDate.HasValue) parts.Add($"{TextCatalog.For(lang, wm => wm.Safety.RecapEngine_3)} {ToDate:yyyy-MM-dd}");
        if (FromReportNumber.HasValue) parts.Add($"{TextCatalog.For(lang, wm => wm.Safety.RecapEngine_4)} {FromReportNumber}");
        if (ToReportNumber.HasValue) parts.Add($"{TextCatalog.For(lang, wm => wm.Safety.RecapEngine_5)} {ToReportNumber}");
        if (!string.IsNullOrWhiteSpace(Interval)) parts.Add($"{TextCatalog.For(lang, wm => wm.Safety.RecapEngine_6)} {Interval.Trim()}");
        return string.Join(" | ", parts);
    }
}

#endif

/// <summary>
/// Bouwt de end-of-well productrecap uit de opgeslagen
/// <see cref="DailyReport"/>-velden; totalen worden per rapport opnieuw
/// afgeleid via de bestaande engines.
/// </summary>
public static partial class RecapEngine
{
    public static RecapSummary Build(Well well, IEnumerable<DailyReport> reports, RecapFilter? filter = null)
    {
        // Sorting by ReportNumber matters: the cumulative chains in BuildRows, BuildCostSummary
        // and BuildInventoryProducts depend on report order, and ApplyFilter keeps this order.
        var all = reports.OrderBy(r => r.ReportNumber).ToList();
        var ordered = ApplyFilter(all, filter).ToList();

        // Intervals are taken from all reports, not the filtered set, so the list of choices stays
        // the same whatever filter is active. Values are trimmed and deduplicated ignoring case,
        // so "Surface" and " surface" appear once.
        var availableIntervals = all
            .Select(r => r.WellSheet?.General.DrillingInterval?.Trim())
            .Where(i => !string.IsNullOrWhiteSpace(i))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Select(i => i!)
            .OrderBy(i => i, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // KHTM: include all earlier reports (even outside the filter) as cumulative seed.
        var seedCumulative = InventoryChainService.CumulativeBefore(all, well.Id, filter);
        // Rows are built only from the filtered reports, but the running cumulative cost starts at
        // the seed, so the first filtered row's CumulativeCost already includes every earlier
        // report's spend.
        var rows = BuildRows(ordered, seedCumulative);

        var costSummary = BuildCostSummary(ordered, seedCumulative);
        var mudTracking = BuildMudTracking(ordered);

        // Charts / per-interval grouping.
        var intervalSummaries = BuildIntervalSummaries(rows);
        var trends = BuildTrends(rows);

        // Leased / non-leased mud received and returned per report.
        var bol = BuildBol(ordered);

        // Free-text tour treatments, never interpreted.
        var tourTreatments = BuildTourTreatments(ordered);

        // A-P5a: per-product breakdown of the cumulative totals, so the
        // office dashboard can show "where the cumulative cost came from"
        // (e.g. NaOH dominating) - accumulated from the already-computed
        // InventoryCostEngine result of each earlier report (no new math).
        var inventoryProducts = BuildInventoryProducts(ordered, seedCumulative);

        // A-P5b: accumulate per-product total used + last-reported
        // concentration across the reports, same tuple-key
        // pattern as BuildInventoryProducts above.
        var concentrationProducts = BuildConcentrationProducts(ordered);

        return new RecapSummary
        {
            WellName = well.Name,
            FilterDescription = filter?.Describe() ?? TextCatalog.For(Lang.En, wm => wm.Safety.RecapEngine_7),
            ReportCount = rows.Count,
            TotalReportCount = all.Count,
            TotalDepthDrilledFt = rows.Sum(r => r.DepthDrilledFt ?? 0m),
            TotalDailyCost = rows.Sum(r => r.DailyCost ?? 0m),
            FinalCumulativeCost = rows.LastOrDefault()?.CumulativeCost ?? seedCumulative,
            AvailableIntervals = availableIntervals,
            Rows = rows,
            CostSummary = costSummary,
            MudTracking = mudTracking,
            IntervalSummaries = intervalSummaries,
            Trends = trends,
            Bol = bol,
            TourTreatments = tourTreatments,
            InventoryProducts = inventoryProducts,
            ConcentrationProducts = concentrationProducts
        };
    }

    /// <summary>
    /// Filters are combined with AND; each bound is inclusive. With no filter the input is returned
    /// as-is, without copying.
    /// </summary>
    public static IEnumerable<DailyReport> ApplyFilter(IEnumerable<DailyReport> reports, RecapFilter? filter)
    {
        if (filter is null)
        {
            return reports;
        }
        var result = reports;
        if (filter.FromDate.HasValue)
        {
            result = result.Where(r => r.ReportDate >= filter.FromDate.Value);
        }
        if (filter.ToDate.HasValue)
        {
            result = result.Where(r => r.ReportDate <= filter.ToDate.Value);
        }
        if (filter.FromReportNumber.HasValue)
        {
            result = result.Where(r => r.ReportNumber >= filter.FromReportNumber.Value);
        }
        if (filter.ToReportNumber.HasValue)
        {
            result = result.Where(r => r.ReportNumber <= filter.ToReportNumber.Value);
        }
        if (!string.IsNullOrWhiteSpace(filter.Interval))
        {
            var trimmed = filter.Interval.Trim();
            // Both sides are trimmed and compared ignoring case, matching how availableIntervals
            // is built, so any listed interval selects its reports. Reports with no well sheet or
            // interval never match.
            result = result.Where(r => string.Equals(r.WellSheet?.General.DrillingInterval?.Trim(), trimmed, StringComparison.OrdinalIgnoreCase));
        }
        return result;
    }

    /// <param name="seedCumulative">Meegeleverde KHTM vooraf aan het eerste rapport (<see cref="InventoryChainService.CumulativeBefore"/>), gebruikt wanneer het filter eerdere rapporten uitsluit.</param>
    private static List<RecapReportRow> BuildRows(IReadOnlyList<DailyReport> ordered, decimal seedCumulative = 0m)
    {
        var rows = new List<RecapReportRow>();
        decimal cumulative = seedCumulative;

        foreach (var report in ordered)
        {
            // Missing sections are replaced by empty defaults, so a report with no data still
            // yields a row with null measurements and zero derived costs.
            var general = (report.WellSheet ?? new WellReportData()).General;
            var mudProps = report.Mud ?? new MudProperties();
            // EnsureStructure runs before CalculationSample is read, which keeps the sample
            // available even on the freshly created empty properties.
            mudProps.EnsureStructure();
            var sample = mudProps.CalculationSample;
            var inventory = report.Inventory ?? new InventoryReportData();

            // Recalculate is handed the running cumulative from the previous row and writes the
            // new cumulative into inventory.Totals, so rows must be processed in report-number
            // order; reordering or skipping a report shifts every later CumulativeCost.
            InventoryCostEngine.Recalculate(inventory, cumulative);
            var volume = report.Volume ?? new VolumeReportData();
            // Recalculated here so AdditionBbl and LossBbl come from the derived summary rather
            // than stored values.
            VolumeBalanceEngine.Recalculate(volume);        // A-P4: (heringen) volumebalans-totalen opnieuw afleiden

            var daily = inventory.Totals.DailyTotal;
            // The next report's seed is this report's derived CumulativeTotal, not a sum of
            // DailyCost values, so the chain follows whatever InventoryCostEngine derives.
            cumulative = inventory.Totals.CumulativeTotal;

            rows.Add(new RecapReportRow
            {
                ReportNumber = report.ReportNumber,
                ReportDate = report.ReportDate,
                DrillingInterval = general.DrillingInterval,
                MdFt = report.MeasuredDepthFt ?? general.MdFt,
                TvdFt = general.TvdFt,
                MudWeightPpg =  sample.MudWeightPpg ?? mudProps.MudWeightPpg,
                PlasticViscosityCp =  sample.PlasticViscosityCp ?? mudProps.PlasticViscosityCp,
                YieldPointLbPer100ft2 =  sample.YieldPointLbPer100ft2 ?? mudProps.YieldPointLbPer100ft2,
                ApiFiltrateMl = sample.ApiFiltrateMl,
                Ph = sample.Ph,
                MudType = string.IsNullOrWhiteSpace(mudProps.MudSystemType) ? null : mudProps.MudSystemType,
                DailyCost = daily,
                CumulativeCost = cumulative,
                ProductCost = inventory.Totals.ProductCost,
                PackageCost = inventory.Totals.PackageCost,
                ServiceCost = inventory.Totals.ServiceCost,
                EngineeringCost = inventory.Totals.EngineeringCost,
                DepthDrilledFt = general.DepthDrilledFt,
                AdditionBbl = volume.Summary.AdditionBbl,
                LossBbl = volume.Summary.LossBbl,
                Activity = general.Activity,
                RecapRemarks = report.RecapRemarks
            });
        }

        return rows;
    }

    /// <summary>
    /// Verzamelt de aanbevolen tour-behandelingen (vrije tekst) uit
    /// alle rapporten; lege teksten worden overgeslagen, de rest wordt
    /// getrimd bewaard in <see cref="RecapTourTreatmentRow"/>.
    /// </summary>
    private static List<RecapTourTreatmentRow> BuildTourTreatments(IReadOnlyList<DailyReport> ordered)
        => ordered
            .Where(r => !string.IsNullOrWhiteSpace(r.RecommendedTourTreatments))
            .Select(r => new RecapTourTreatmentRow
            {
                ReportNumber = r.ReportNumber,
                ReportDate = r.ReportDate,
                Text = r.RecommendedTourTreatments!.Trim()
            })
            .ToList();

    /// <summary>
    /// A-P5a: accumulates the already-computed per-product rows from
    /// <see cref="DailyReport.Inventory"/> (products + packages) across the
    /// well, keyed by product and unit.
    /// </summary>
    private static List<RecapInventoryProductRow> BuildInventoryProducts(IReadOnlyList<DailyReport> ordered, decimal seedCumulative = 0m)
    {
        var totals = new Dictionary<(string Product, string Unit), (decimal TotalUsed, decimal TotalCost)>();

        // T1: thread reloop chain across reports - use CumulativeBefore seed
        decimal cumulativeReloop = seedCumulative;

        foreach (var report in ordered)
        {
            var inventory = report.Inventory ?? new InventoryReportData();
            // The same cumulative chain is rebuilt here from the same seed, because Recalculate
            // rewrites the shared inventory object; passing a different seed than BuildRows did
            // would leave Totals inconsistent between the two passes.
            VeldaNex.Core.Services.InventoryCostEngine.Recalculate(inventory, cumulativeReloop); // T1: re-run to update cumulative chain
            cumulativeReloop = inventory.Totals.CumulativeTotal;
            foreach (var row in inventory.Products.Concat(inventory.Packages))
            {
                if (string.IsNullOrWhiteSpace(row.Product))
                {
                    continue;
                }
                // Key is the trimmed product plus trimmed unit, so the same product in two units
                // gives two rows. Rows with a blank product are skipped, but a null Unit would
                // throw here.
                var key = (row.Product.Trim(), row.Unit.Trim());
                // For a new key TryGetValue leaves acc at default (0, 0), so the first addition
                // starts from zero.
                totals.TryGetValue(key, out var acc);
                // Products and packages share one dictionary: a package and a product with the
                // same name and unit are merged into one row.
                totals[key] = (acc.TotalUsed + (row.Used ?? 0m), acc.TotalCost + (row.Cost ?? 0m));
            }
        }

        return totals
            .Select(kv => new RecapInventoryProductRow
            {
                Product = kv.Key.Product,
                Unit = kv.Key.Unit,
                TotalUsed = kv.Value.TotalUsed,
                TotalCost = kv.Value.TotalCost
            })
            .OrderByDescending(r => r.TotalCost)
            .ToList();
    }

    /// <summary>
    /// A-P5b: accumulates "used during report" and "last reported
    /// concentration" per product across all reports - intentionally mirrors
    /// <see cref="BuildInventoryProducts"/> above (same tuple-key dictionary
    /// pattern).
    /// </summary>
    private static List<RecapConcentrationRow> BuildConcentrationProducts(IReadOnlyList<DailyReport> ordered)
    {
        var totals = new Dictionary<(string Product, string Unit), (decimal ProductUsed, decimal? LastConc)>();

        foreach (var report in ordered)
        {
            var concentration = report.Concentration ?? new ConcentrationReportData();
            ConcentrationEngine.Recalculate(concentration); // re-derive same as pages
            // Packages are deliberately left out here, unlike BuildInventoryProducts.
            foreach (var row in concentration.Products) // only product rows, not packages
            {
                if (string.IsNullOrWhiteSpace(row.Product))
                {
                    continue;
                }
                var key = (row.Product.Trim(), row.Unit.Trim());
                totals.TryGetValue(key, out var acc);
                // Used is summed across reports, while the concentration is the latest non-null
                // FinalConc; a report with no value keeps the earlier one. Example: 2.5, null, 3.0
                // gives 3.0.
                totals[key] = (acc.ProductUsed + (row.Used ?? 0m), row.FinalConc ?? acc.LastConc);
            }
        }

        return totals
            .Select(kv => new RecapConcentrationRow
            {
                Product = kv.Key.Product,
                Unit = kv.Key.Unit,
                TotalUsed = kv.Value.ProductUsed,
                FinalConc = kv.Value.LastConc
            })
            .OrderByDescending(r => r.TotalUsed)
            .ToList();
    }

    private struct CostAccumulator
    {
        public Dictionary<(string Category, string Name), (string Unit, decimal TotalUsed, decimal TotalCost)> ByName;
    }

    private static void AccumulateCost(string category, string name, string unit, decimal used, decimal cost, ref CostAccumulator acc)
    {
        // Lines with both zero usage and zero cost are skipped, so empty rows never create a cost
        // item.
        if (used == 0m && cost == 0m)
        {
            return;
        }
        // Key is category plus name without trimming, so names differing only in spaces or case
        // become separate items.
        var key = (category, name);
        if (acc.ByName.TryGetValue(key, out var existing))
        {
            // The unit stored is the one from the first occurrence; a later line with the same
            // category and name but another unit is still added into that entry.
            acc.ByName[key] = (existing.Unit, existing.TotalUsed + used, existing.TotalCost + cost);
        }
        else
        {
            acc.ByName[key] = (unit, used, cost);
        }
    }

    private static RecapCostSummary BuildCostSummary(IReadOnlyList<DailyReport> ordered, decimal seedCumulative = 0m)
    {
        var acc = new CostAccumulator { ByName = new() };
        decimal totalProductCost = 0m, totalPackageCost = 0m, totalServiceCost = 0m, totalEngineeringCost = 0m;
        // T1: thread reloop chain across reports - use CumulativeBefore seed
        decimal cumulativeReloop = seedCumulative;

        foreach (var report in ordered)
        {
            var inventory = report.Inventory ?? new InventoryReportData();
            // Same chained recalculation as in BuildRows and BuildInventoryProducts, seeded
            // identically, so the per-category totals summed below match the per-row cost columns.
            VeldaNex.Core.Services.InventoryCostEngine.Recalculate(inventory, cumulativeReloop); // T1: re-run to update cumulative chain
            cumulativeReloop = inventory.Totals.CumulativeTotal;
            totalProductCost += inventory.Totals.ProductCost;
            totalPackageCost += inventory.Totals.PackageCost;
            totalServiceCost += inventory.Totals.ServiceCost;
            totalEngineeringCost += inventory.Totals.EngineeringCost;

            foreach (var row in inventory.Products)
            {
                AccumulateCost(TextCatalog.For(Lang.En, wm => wm.Safety.RecapEngine_9), row.Product, row.Unit, row.Used ?? 0m, row.Cost ?? 0m, ref acc);
            }
            foreach (var row in inventory.Packages)
            {
                AccumulateCost(TextCatalog.For(Lang.En, wm => wm.Safety.RecapEngine_10), row.Product, row.Unit, row.Used ?? 0m, row.Cost ?? 0m, ref acc);
            }
            foreach (var row in inventory.Services)
            {
                AccumulateCost(TextCatalog.For(Lang.En, wm => wm.Safety.RecapEngine_11), row.Name, row.Unit, row.Usage ?? 0m, row.Cost ?? 0m, ref acc);
            }
            foreach (var row in inventory.Engineering)
            {
                AccumulateCost(TextCatalog.For(Lang.En, wm => wm.Safety.RecapEngine_12), row.Name, row.Unit, row.Usage ?? 0m, row.Cost ?? 0m, ref acc);
            }
        }

        var items = acc.ByName
            .Select(kv => new RecapCostItemRow
            {
                Category = kv.Key.Category,
                Name = kv.Key.Name,
                Unit = kv.Value.Unit,
                TotalUsed = kv.Value.TotalUsed,
                TotalCost = kv.Value.TotalCost
            })
            .OrderByDescending(i => i.TotalCost)
            .ThenBy(i => i.Category)
            .ThenBy(i => i.Name)
            .ToList();

        return new RecapCostSummary
        {
            TotalProductCost = totalProductCost,
            TotalPackageCost = totalPackageCost,
            TotalServiceCost = totalServiceCost,
            TotalEngineeringCost = totalEngineeringCost,
            GrandTotal = totalProductCost + totalPackageCost + totalServiceCost + totalEngineeringCost,
            Items = items
        };
    }

    /// <summary>
    /// Zoekt het label hoofdletterongevoelig op tussen de bekende labels
    /// (<see cref="StringComparer.OrdinalIgnoreCase"/>), zodat een verschil
    /// in alleen hoofdletters geen tweede rij oplevert; onbekende labels
    /// houden de tekst van het eerste rapport waarin ze voorkomen.
    /// </summary>
    private static string? FindKnownLabel(string? label, IEnumerable<string> known)
    {
        if (string.IsNullOrWhiteSpace(label))
        {
            return null;
        }

        return known.FirstOrDefault(k => string.Equals(k, label, StringComparison.OrdinalIgnoreCase));
    }

    private static RecapMudTracking BuildMudTracking(IReadOnlyList<DailyReport> ordered)
    {
        var additionLabels = VeldaNex.Core.Entities.VolumeLine.DefaultAdditions().Select(l => l.Label).ToList();
        var lossLabels = VeldaNex.Core.Entities.VolumeLine.DefaultLosses().Select(l => l.Label).ToList();
        var additionAcc = additionLabels.ToDictionary(l => l, _ => 0m, StringComparer.OrdinalIgnoreCase);
        var lossAcc = lossLabels.ToDictionary(l => l, _ => 0m, StringComparer.OrdinalIgnoreCase);

        foreach (var report in ordered)
        {
            var volume = report.Volume ?? new VolumeReportData();
            VeldaNex.Core.Services.VolumeBalanceEngine.Recalculate(volume); // derive the volume summary

            foreach (var line in volume.Additions)
            {
                // Known default labels match ignoring case and keep their canonical spelling.
                // Unknown labels are stored under their own text, and the dictionary comparer then
                // folds later case variants into that first spelling.
                var label = FindKnownLabel(line.Label, additionAcc.Keys) ?? line.Label ?? string.Empty;
                if (!additionAcc.ContainsKey(label))
                {
                    additionAcc[label] = 0m;
                }
                additionAcc[label] += line.Bbl ?? 0m;
            }
            foreach (var line in volume.Losses)
            {
                var label = FindKnownLabel(line.Label, lossAcc.Keys) ?? line.Label ?? string.Empty;
                if (!lossAcc.ContainsKey(label))
                {
                    lossAcc[label] = 0m;
                }
                lossAcc[label] += line.Bbl ?? 0m;
            }
        }

        // Zero totals are dropped, so unused default labels do not appear; the totals below are
        // summed only over the kept rows, which gives the same result.
        var additions = additionAcc
            .Where(kv => kv.Value != 0m)
            .Select(kv => new RecapMudTrackingRow { Label = kv.Key, TotalBbl = kv.Value })
            .OrderByDescending(r => r.TotalBbl)
            .ToList();
        var losses = lossAcc
            .Where(kv => kv.Value != 0m)
            .Select(kv => new RecapMudTrackingRow { Label = kv.Key, TotalBbl = kv.Value })
            .OrderByDescending(r => r.TotalBbl)
            .ToList();

        return new RecapMudTracking
        {
            TotalAdditionsBbl = additions.Sum(r => r.TotalBbl),
            TotalLossesBbl = losses.Sum(r => r.TotalBbl),
            Additions = additions,
            Losses = losses
        };
    }
}

// Chart/interval aggregatie
public static partial class RecapEngine
{
    /// <summary>
    /// Rows with no interval are grouped under one shared catalog label; grouping ignores case,
    /// like the filter.
    /// </summary>
    private static string NormalizeInterval(RecapReportRow r) => r.DrillingInterval?.Trim() ?? TextCatalog.For(Lang.En, wm => wm.Safety.RecapEngine_13);

    private static List<RecapIntervalSummaryRow> BuildIntervalSummaries(IReadOnlyList<RecapReportRow> rows)
        => rows
        .GroupBy(NormalizeInterval, StringComparer.OrdinalIgnoreCase)
        .Select(g =>
        {
            var ordered = g.OrderBy(r => r.ReportNumber).ToList();
            // Only positive mud weights are averaged, so missing or zero readings do not pull the
            // average down. Example: 9.2, null, 9.6 gives 9.400; with none, the average is null.
            var muds = ordered.Where(r => r.MudWeightPpg is > 0).Select(r => r.MudWeightPpg!.Value).ToList();
            return new RecapIntervalSummaryRow
            {
                Interval = g.Key,
                ReportCount = ordered.Count,
                TotalDepthDrilledFt = ordered.Sum(r => r.DepthDrilledFt ?? 0m),
                TotalCost = ordered.Sum(r => r.DailyCost ?? 0m),
                StartMdFt = ordered.FirstOrDefault()?.MdFt,
                EndMdFt = ordered.LastOrDefault()?.MdFt,
                AvgMudWeightPpg = muds.Count > 0 ? Math.Round(muds.Average(), 3) : null
            };
        })
        .OrderBy(r => r.Interval, StringComparer.OrdinalIgnoreCase)
        .ToList();

    private static List<RecapTrendSeries> BuildTrends(IReadOnlyList<RecapReportRow> rows)
    {
        // lokale functie om per RecapReportRow een RecapTrendPoint te maken
        static List<RecapTrendPoint> Points(IReadOnlyList<RecapReportRow> rows, Func<RecapReportRow, decimal?> sel)
            => rows.Select(r => new RecapTrendPoint { ReportNumber = r.ReportNumber, ReportDate = r.ReportDate, Value = sel(r) }).ToList();
        return
        new List<RecapTrendSeries> {
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.MudWeight), Unit = TextCatalog.For(Lang.En, lm => lm.Units.Ppg), Points = Points(rows, r => r.MudWeightPpg) },
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.PlasticViscosity), Unit = TextCatalog.For(Lang.En, lm => lm.Units.CP), Points = Points(rows, r => r.PlasticViscosityCp) },
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.YieldPoint), Unit = TextCatalog.For(Lang.En, lm => lm.Units.Lbs_100ft2), Points = Points(rows, r => r.YieldPointLbPer100ft2) },
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.Depth), Unit = TextCatalog.For(Lang.En, lm => lm.Units.Ft), Points = Points(rows, r => r.MdFt) },
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.DailyCost), Unit = TextCatalog.For(Lang.En, lm => lm.Units.Currency), Points = Points(rows, r => r.DailyCost) },
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.CumulativeCost), Unit = TextCatalog.For(Lang.En, lm => lm.Units.Currency), Points = Points(rows, r => r.CumulativeCost) },
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.Addition), Unit = TextCatalog.For(Lang.En, lm => lm.Units.Bbl), Points = Points(rows, r => r.AdditionBbl) },
            new () { Metric = TextCatalog.For(Lang.En, lm => lm.Trends.Losses), Unit = TextCatalog.For(Lang.En, lm => lm.Units.Bbl), Points = Points(rows, r => r.LossBbl) }
        };
    }
}

// BOL-aggregatie
public static partial class RecapEngine
{
    private static RecapBolSummary BuildBol(IReadOnlyList<DailyReport> ordered)
    {
        var byReport = new List<RecapBolReportRow>();
        decimal totalLeasedReceived = 0, totalLeasedReturned = 0, totalNonLeasedReceived = 0, totalNonLeasedReturned = 0;

        foreach (var report in ordered)
        {
            // Lease volumes are read as stored, without recalculation; a missing volume section
            // adds a row with all nulls and contributes zero to the totals.
            var lease = report.Volume?.Lease ?? new LeaseVolume();
            byReport.Add(new RecapBolReportRow
            {
                ReportNumber = report.ReportNumber,
                ReportDate = report.ReportDate,
                LeasedReceivedBbl = lease.LeasedReceivedBbl,
                LeasedReturnedBbl = lease.LeasedReturnedBbl,
                NonLeasedReceivedBbl = lease.NonLeasedReceivedBbl,
                NonLeasedReturnedBbl = lease.NonLeasedReturnedBbl
            });
            totalLeasedReceived += lease.LeasedReceivedBbl ?? 0m;
            totalLeasedReturned += lease.LeasedReturnedBbl ?? 0m;
            totalNonLeasedReceived += lease.NonLeasedReceivedBbl ?? 0m;
            totalNonLeasedReturned += lease.NonLeasedReturnedBbl ?? 0m;
        }

        return new RecapBolSummary
        {
            TotalLeasedReceivedBbl = totalLeasedReceived,
            TotalLeasedReturnedBbl = totalLeasedReturned,
            TotalNonLeasedReceivedBbl = totalNonLeasedReceived,
            TotalNonLeasedReturnedBbl = totalNonLeasedReturned,
            ByReport = byReport
        };
    }
}
