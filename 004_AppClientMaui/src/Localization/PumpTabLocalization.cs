/*
 * Localizes pump-tab row keys, stored equipment and operation names, and on/off flags, and
 * composes the pump insight sentence. Equipment and Operation trim the stored text and look it up
 * case-insensitively in private key maps, returning the stored text untouched when it is not
 * listed. ParseBool accepts bool literals as well as the localized on and true captions.
 */
using App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

public static class PumpTabLocalization
{
    /// <summary>
    /// Row keys match exactly and case-sensitively; unknown rows show the key itself.
    /// </summary>
    public static string MatrixRow(ILocalizationService loc, string rowKey) =>
        rowKey switch
        {
            "InUse" => loc.Get("Pump_Row_InUse"),
            "Model" => loc.Get("Pump_Row_Model"),
            "LinerIdIn" => loc.Get("Pump_Row_LinerId"),
            "RodOdIn" => loc.Get("Pump_Row_RodOd"),
            "StrokeLengthIn" => loc.Get("Pump_Row_StkLen"),
            "EfficiencyPercent" => loc.Get("Pump_Row_EffPct"),
            "StrokePerMin" => loc.Get("Pump_Row_Spm"),
            "DisplacementBblPerStroke" => loc.Get("Pump_Row_BblStk"),
            "RateGpm" => loc.Get("Pump_Row_Gpm"),
            _ => rowKey,
        };

    public static string Equipment(ILocalizationService loc, string stored) =>
        EquipmentKeys.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    /// <summary>
    /// Types share the equipment map, so a type name is localized only if it matches an equipment
    /// entry.
    /// </summary>
    public static string EquipmentType(ILocalizationService loc, string type) =>
        Equipment(loc, type);

    public static string Operation(ILocalizationService loc, string stored) =>
        OperationKeys.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    public static string FormatBool(ILocalizationService loc, bool value) =>
        value ? loc.Get("Pump_On") : loc.Get("Pump_Off");

    public static bool ParseBool(ILocalizationService loc, string? text)
    {
        // Blank or null text is false.
        if (string.IsNullOrWhiteSpace(text))
            return false;
        // Literal "true" or "false" in any case parse first; then the text is compared with the
        // localized on and true captions.
        if (bool.TryParse(text, out var parsed))
            return parsed;
        return string.Equals(text, loc.Get("Pump_On"), StringComparison.OrdinalIgnoreCase)
               || string.Equals(text, loc.Get("Btn_True"), StringComparison.OrdinalIgnoreCase);
    }

    public static string FormatInsight(ILocalizationService loc, PumpReportData pump)
    {
        // An empty formatted rate is shown as "0"; the rate is formatted twice.
        var rate = string.IsNullOrEmpty(DecimalText.Format(pump.TotalRateGpm))
            ? "0"
            : DecimalText.Format(pump.TotalRateGpm);
        var shakerHours = SolidsControlEngine.TodayShakerHours(pump.SolidsEquipment);
        var lowest = SolidsControlEngine.LowestRemainingShaker(pump.SolidsEquipment);
        var insight = string.Format(loc.Get("Pump_Insight"), rate, shakerHours);
        // Adds the low-screens note only when a lowest shaker exists and it has a ScreensRemaining
        // value of 2 or fewer.
        if (lowest?.ScreensRemaining is <= 2)
            insight += " " + string.Format(
                loc.Get("Pump_Insight_ScreensLow"),
                Equipment(loc, lowest.Equipment),
                lowest.ScreensRemaining);
        return insight;
    }

    /// <summary>
    /// Lookups use trimmed stored names and ignore case, so " shaker 1 " maps to Pump_Eq_Shaker1.
    /// </summary>
    private static readonly Dictionary<string, string> EquipmentKeys = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Shaker"] = "Pump_Eq_Shaker",
        ["Shaker 1"] = "Pump_Eq_Shaker1",
        ["Shaker 2"] = "Pump_Eq_Shaker2",
        ["Shaker 3"] = "Pump_Eq_Shaker3",
        ["Shaker 4"] = "Pump_Eq_Shaker4",
        ["Mud cleaner"] = "Pump_Eq_MudCleaner",
        ["Desander"] = "Pump_Eq_Desander",
        ["Desilter"] = "Pump_Eq_Desilter",
        ["Centrifuge"] = "Pump_Eq_Centrifuge",
        ["Barite rec."] = "Pump_Eq_BariteRec"
    };

    private static readonly Dictionary<string, string> OperationKeys = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Rig-up/Service"] = "Pump_Op_RigUpService",
        ["Drilling"] = "Pump_Op_Drilling",
        ["Circulating"] = "Pump_Op_Circulating",
        ["Tripping"] = "Pump_Op_Tripping",
        ["Survey"] = "Pump_Op_Survey",
        ["Logging"] = "Pump_Op_Logging",
        ["Run casing"] = "Pump_Op_RunCasing",
        ["Testing"] = "Pump_Op_Testing",
        ["Cementing"] = "Pump_Op_Cementing",
        ["Coring/Reaming"] = "Pump_Op_CoringReaming",
        ["Monitor Well"] = "Pump_Op_MonitorWell"
    };
}
