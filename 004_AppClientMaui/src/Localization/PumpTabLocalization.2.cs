/*
 * Localizes stored pump and solids-control labels and builds the pump insight line. Equipment and
 * operation names go through case-insensitive maps from stored form keys to label keys, and matrix
 * rows go through a switch. Text without a mapping is returned as stored. Booleans are written and
 * read back using the localized Yes and No words.
 */
using App.Client.Maui.Localization.Keys;
using App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

public static class PumpTabLocalization
{
    /// <summary>
    /// Keys compare ignoring case, and callers trim the input first, so stored names that differ
    /// only in case or surrounding spaces still find their label.
    /// </summary>
    private static readonly Dictionary<string, string> EquipmentMap = new(StringComparer.OrdinalIgnoreCase)
    {
        [SolidsForm.ShakerVbm] = SolidsEquipmentLabelKeys.ShakerVbm,
        [SolidsForm.SilenceShakerElgl] = SolidsEquipmentLabelKeys.SilenceShakerElgl,
        [SolidsForm.ShakerReplacement] = SolidsEquipmentLabelKeys.ShakerReplacement,
        [SolidsForm.ShakerTsdJwls] = SolidsEquipmentLabelKeys.ShakerTsdJwls,
        [SolidsForm.ShakerTsmadsbm] = SolidsEquipmentLabelKeys.ShakerTsmadsbm,
        [SolidsForm.GasBusterGG042501] = SolidsEquipmentLabelKeys.GasBusterGG042501,
        [SolidsForm.MudCleanerMedco] = SolidsEquipmentLabelKeys.MudCleanerMedco,
        [SolidsForm.MudCleanerMi] = SolidsEquipmentLabelKeys.MudCleanerMi,
        [SolidsForm.CentrifugeMi1943]   = SolidsEquipmentLabelKeys.CentrifugeMi1943,
        [SolidsForm.CentrifugeSwacoPumpHouseSing] = SolidsEquipmentLabelKeys.CentrifugeSwacoPumpHouseSing,
    };

    /// <summary>
    /// Pump-report operation rows. The status, hours and screen keys here come from PumpReportForm,
    /// while MatrixRow uses the SolidsForm ones.
    /// </summary>
    private static readonly Dictionary<string, string> OperationMap = new(StringComparer.OrdinalIgnoreCase)
    {
        [PumpReportForm.EquipStatus] = PumpOperationLabelKeys.StatusScreened,
        [PumpReportForm.EquipHours] = PumpOperationLabelKeys.TodayHours,
        [PumpReportForm.EquipOperatingHours] = PumpOperationLabelKeys.OperatingHours,
        [PumpReportForm.EquipScreen] = PumpOperationLabelKeys.ScreenInstalled,
        [PumpReportForm.Eq3ScreenLeft] = PumpOperationLabelKeys.Screen3Left,
        [PumpReportForm.Eq3ScreenRight] = PumpOperationLabelKeys.Screen3Right,
        [PumpReportForm.Eq3ScreenCenter] = PumpOperationLabelKeys.Screen3Center,
        [PumpReportForm.EquipScreenSize] = PumpOperationLabelKeys.ScreenSize,
        [PumpReportForm.EquipScreensChanged] = PumpOperationLabelKeys.ScreensChanged,
        [PumpReportForm.EquipScreensRemaining] = PumpOperationLabelKeys.ScreensRemaining,
        [PumpReportForm.EquipComments] = PumpOperationLabelKeys.Comments,
    };

    /// <summary>
    /// Matched against exact, case-sensitive constants, unlike the two maps. Unknown row keys pass
    /// through.
    /// </summary>
    public static string MatrixRow(ILocalizationService loc, string rowKey) => rowKey switch
    {
        SolidsForm.SpmEquip => loc.Get(SolidsEquipmentLabelKeys.SpmEquip),
        SolidsForm.SpmOriginalScreen => loc.Get(SolidsEquipmentLabelKeys.SpmOriginalScreen),
        SolidsForm.EquipStatus => loc.Get(SolidsEquipmentLabelKeys.StatusScreened),
        SolidsForm.EquipHours => loc.Get(SolidsEquipmentLabelKeys.TodayHours),
        SolidsForm.EquipOperatingHours => loc.Get(SolidsEquipmentLabelKeys.OperatingHours),
        SolidsForm.EquipScreen => loc.Get(SolidsEquipmentLabelKeys.ScreenInstalled),
        SolidsForm.Eq3ScreenLeft => loc.Get(SolidsEquipmentLabelKeys.Screen3Left),
        SolidsForm.Eq3ScreenCenter => loc.Get(SolidsEquipmentLabelKeys.Screen3Center),
        SolidsForm.Eq3ScreenRight => loc.Get(SolidsEquipmentLabelKeys.Screen3Right),
        _ => rowKey
    };

    /// <summary>
    /// The trimmed text is used only for the lookup, and an unmatched value comes back with its
    /// original spacing. stored must not be null, since Trim is called on it.
    /// </summary>
    public static string Equipment(ILocalizationService loc, string stored)
        => EquipmentMap.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    public static string EquipmentType(ILocalizationService loc, string type) => Equipment(loc, type);

    public static string Operation(ILocalizationService loc, string stored)
        => OperationMap.TryGetValue(stored.Trim(), out var key) ? loc.Get(key) : stored;

    public static string FormatBool(ILocalizationService loc, bool value)
        => value ? loc.Get(CommonCellValueKeys.Yes) : loc.Get(CommonCellValueKeys.No);

    public static bool ParseBool(ILocalizationService loc, string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return false;
        // Invariant "true" and "false" are accepted first, ignoring case. After that only the
        // localized Yes word gives true, so No, blanks and any other text give false.
        if (bool.TryParse(text, out var b))
            return b;
        return string.Equals(text, loc.Get(CommonCellValueKeys.Yes), StringComparison.OrdinalIgnoreCase);
    }

    public static string FormatInsight(ILocalizationService loc, PumpReportData pump)
    {
        // When the formatted total rate is empty, the CommonCellValueKeys.EmDash value is shown
        // directly, without going through loc.Get.
        var rateDisplay = string.IsNullOrEmpty(DecimalText.Format(pump.TotalRateGpm)) ? CommonCellValueKeys.EmDash : DecimalText.Format(pump.TotalRateGpm);
        var shakerHours = SolidsControlEngine.TodayShakerHours(pump.SolidsEquipment);
        var worst = SolidsControlEngine.LowestRemainingShaker(pump.SolidsEquipment);
        var text = string.Format(loc.Get(InsightKeys.PumpCirculationLine), rateDisplay, shakerHours);

        // This is a lifted comparison. A null worst shaker or a null ScreensRemaining gives false,
        // so the warning is appended only for a known count of 2 or fewer.
        if (worst?.ScreensRemaining <= 2)
            text += ArrowPrefixKeys.Prefix + string.Format(loc.Get(InsightKeys.PumpScreensRemainingWarn), Equipment(loc, worst.Equipment), worst.ScreensRemaining);

        return text;
    }
}
