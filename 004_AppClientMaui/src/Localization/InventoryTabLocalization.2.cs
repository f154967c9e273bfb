/*
 * Localizes stored item and unit names through case-insensitive lookup tables, leaving unknown
 * text as stored. It also builds the totals insight and the multi-line cost summary from
 * InventoryTotals. Every amount passes through Money, which formats the decimal invariantly before
 * the report display settings render it.
 */
using App.Bootstrap;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using Resources;

namespace App.Client.Maui.Localization;

/// <summary>
/// 포장 탭: 품명·단위 표시와 합계·비용 요약 문자열.
/// </summary>
public static class InventoryTabLocalization
{
    /// <summary>품명(약품 선택·fixture 행). 미매칭이면 저장/표시 원문 유지.</summary>
    public static string ServiceName(ILocalizationService loc, string stored) =>
        ServiceKeys.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    /// <summary>단위. 미매칭이면 원문 유지.</summary>
    public static string Unit(ILocalizationService loc, string stored) =>
        UnitKeys.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    /// <summary>TMON·TDAY 자리표시를 치환한 뒤 일일·누적 합계를 넣음.</summary>
    public static string FormatInsight(ILocalizationService loc, InventoryTotals t)
    {
        // The TMON and TDAY markers are replaced before formatting, so the substituted text
        // becomes part of the format string that receives the totals.
        var body = loc.Get(LanguageKeys.InvInsTotals)
            .Replace("TMON", StringTable.aUN(), StringComparison.Ordinal)
            .Replace("TDAY", StringTable.aUO(), StringComparison.Ordinal);
        // {0} receives the daily total and {1} the cumulative total, both already rendered as
        // money strings.
        return string.Format(body, Money(t.DailyTotal), Money(t.CumulativeTotal));
    }

    /// <summary>
    /// Lines end in \n except after the engineering fee and after tax, where gT() separates the
    /// three groups. The tax label is itself a template filled with TaxRatePercent, and the total
    /// line shows DailyTotal.
    /// </summary>
    public static string FormatCostSummary(ILocalizationService loc, InventoryTotals t) =>
        $"{loc.Get(LanguageKeys.TaInvCostProduct)}  {Money(t.ProductCost)}\n" +
        $"{loc.Get(LanguageKeys.TaInvCostPackage)}  {Money(t.PackageCost)}\n" +
        $"{loc.Get(LanguageKeys.TaInvCostService)}  {Money(t.ServiceCost)}\n" +
        $"{loc.Get(LanguageKeys.TaInvEngineeringFee)}  {Money(t.EngineeringCost)}" + StringTable.gT() +
        $"{loc.Get(LanguageKeys.TaInvCostSubtotal)}  {Money(t.Subtotal)}\n" +
        $"{string.Format(loc.Get(LanguageKeys.TaInvCostTax), t.TaxRatePercent)}  {Money(t.Tax)}" + StringTable.gT() +
        $"{loc.Get(LanguageKeys.TaInvCostTotal)}  {Money(t.DailyTotal)}\n" +
        $"{loc.Get(LanguageKeys.TaInvCostPrev)}  {Money(t.PreviousTotal)}\n" +
        $"{loc.Get(LanguageKeys.TaInvCostCum)}  {Money(t.CumulativeTotal)}";

    /// <summary>
    /// Invariant formatting keeps '.' as the decimal separator whatever culture Apply has set. For
    /// example, 1234.50m becomes "1234.50" before ReportDisplaySettings.Current turns it into
    /// display text.
    /// </summary>
    private static string Money(decimal v) =>
        ReportDisplaySettings.Current.Money(v.ToString(System.Globalization.CultureInfo.InvariantCulture));

    /// <summary>
    /// OrdinalIgnoreCase treats keys that differ only in case as one key. ServiceName and Unit trim
    /// stored text before the lookup but return the untrimmed original on a miss, and a null stored
    /// value throws from Trim.
    /// </summary>
    private static readonly Dictionary<string, string> ServiceKeys = new(StringComparer.OrdinalIgnoreCase)
    {
        [StringTable.xW()] = StringTable.xv(),
        [StringTable.xX()] = StringTable.xw(),
        [StringTable.xf()] = StringTable.xF(),
        [StringTable.xh()] = StringTable.xH(),
        [StringTable.xg()] = StringTable.xG(),
    };

    /// <summary>
    /// Unit names follow the same case-insensitive, trim-before-lookup rules as ServiceKeys.
    /// </summary>
    private static readonly Dictionary<string, string> UnitKeys = new(StringComparer.OrdinalIgnoreCase)
    {
        [StringTable.YE()] = StringTable.Yd(),
        [StringTable.YC()] = StringTable.Yb(),
        [StringTable.YD()] = StringTable.Yc(),
        [StringTable.xZ()] = StringTable.xy(),
        [StringTable.YA()] = StringTable.xz(),
        [StringTable.xY()] = StringTable.xx(),
        [StringTable.YB()] = StringTable.Ya(),
    };
}
