/*
 * Localizes stored inventory service, engineer and unit names through fixed key tables. It also
 * builds the totals insight and the cost summary text from InventoryTotals, formatting every
 * amount through the report display settings.
 */
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Localization;

public static class InventoryTabLocalization
{
    /// <summary>
    /// Lookups here ignore case, so "Transfer" and "TRANSFER" map to the same key.
    /// </summary>
    static readonly Dictionary<string, string> ServiceNameKeys =
        new(StringComparer.OrdinalIgnoreCase)
        {
            ["TRANSFER"] = "Inv_Svc_Transfer",
            ["TRANSFER PUMPS"] = "Inv_Svc_TransferPumps",
            ["LEAD ENGINEER"] = "Inv_Eng_LeadEngineer",
            ["SECOND ENGINEER"] = "Inv_Eng_SecondEngineer",
            ["PUMP MAN"] = "Inv_Eng_PumpMan",
        };

    /// <summary>
    /// Only these seven spellings are localized; "25kg" without the space, for example, is returned
    /// as stored.
    /// </summary>
    static readonly Dictionary<string, string> UnitKeys =
        new(StringComparer.OrdinalIgnoreCase)
        {
            ["trip"] = "Inv_Unit_Trip",
            ["day"] = "Inv_Unit_Day",
            ["sack"] = "Inv_Unit_Sack",
            ["25 kg"] = "Inv_Unit_25Kg",
            ["55 gal"] = "Inv_Unit_55Gal",
            ["1.5 mt"] = "Inv_Unit_15Mt",
            ["5 gal"] = "Inv_Unit_5Gal",
        };

    /// <summary>
    /// The value is trimmed before lookup, so " pump man " matches, but an unmatched value is
    /// returned untrimmed; stored must not be null because Trim is called on it.
    /// </summary>
    public static string ServiceName(ILocalizationService loc, string stored)
        => ServiceNameKeys.TryGetValue(stored.Trim(), out var k) ? loc.Get(k) : stored;

    public static string Unit(ILocalizationService loc, string stored)
        => UnitKeys.TryGetValue(stored.Trim(), out var k) ? loc.Get(k) : stored;

    /// <summary>
    /// The template's "${0:N2}" and "${1:N2}" tokens become plain {0} and {1}, so the amounts
    /// arrive already formatted by Money with the configured currency instead of a hard-coded $ and
    /// two decimals. A template without those tokens is formatted as it stands.
    /// </summary>
    public static string FormatInsight(ILocalizationService loc, InventoryTotals t) =>
        string.Format(loc.Get("Inv_Insight_Totals")
            .Replace("${0:N2}", "{0}", StringComparison.Ordinal)
            .Replace("${1:N2}", "{1}", StringComparison.Ordinal),
            Money(t.DailyTotal), Money(t.CumulativeTotal));

    public static string FormatCostSummary(ILocalizationService loc, InventoryTotals t) =>
        $"{loc.Get("Inv_Cost_Product")}: {Money(t.ProductCost)}\n" +
        $"{loc.Get("Inv_Cost_Package")}: {Money(t.PackageCost)}\n" +
        $"{loc.Get("Inv_Cost_Service")}: {Money(t.ServiceCost)}\n" +
        $"{loc.Get("Inv_Cost_Engineering")}: {Money(t.EngineeringCost)}\n\n" +
        $"{loc.Get("Inv_Cost_Subtotal")}: {Money(t.Subtotal)}\n" +
        $"{string.Format(loc.Get("Inv_Cost_Tax"), t.TaxRatePercent)}: {Money(t.Tax)}\n\n" +
        $"{loc.Get("Inv_Cost_DailyTotal")}: {Money(t.DailyTotal)}\n" +
        $"{loc.Get("Inv_Cost_PreTotal")}: {Money(t.PreviousTotal)}\n" +
        $"{loc.Get("Inv_Cost_CumTotal")}: {Money(t.CumulativeTotal)}";

    /// <summary>
    /// The invariant culture keeps a point as the decimal separator, so 1234.5 reaches the display
    /// settings as "1234.5" whatever culture LocalizationService.Apply has set.
    /// </summary>
    static string Money(decimal value) => VeldaNex.Core.ReportDisplaySettings.Current.Money(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
}
