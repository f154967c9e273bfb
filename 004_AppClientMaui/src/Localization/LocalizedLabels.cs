/*
 * Serves localized labels through a string indexer for XAML bindings, adjusting unit and currency
 * text to the current display settings. The constructor publishes the instance as Current for
 * LocExtension and hooks the language, unit and report-setting change events. Each of these events
 * triggers NotifyAll, so bound labels re-read the indexer.
 */
using System.ComponentModel;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

/// <summary>
/// Indexer-bindable localized labels; raises change notifications when the language,
/// display units or report display settings change.
/// </summary>
public sealed class LocalizedLabels : INotifyPropertyChanged
{
    readonly ILocalizationService _loc;

    /// <summary>
    /// The most recently constructed instance replaces any earlier one.
    /// </summary>
    public static LocalizedLabels? Current { get; private set; }

    public LocalizedLabels(ILocalizationService loc)
    {
        _loc = loc;
        Current = this;
        _loc.LanguageChanged += (_, _) => NotifyAll();
        DisplayUnits.Changed += (_, _) => NotifyAll();
        VeldaNex.Core.ReportDisplaySettings.Changed += (_, _) => NotifyAll();
    }

    /// English strings with unit tokens are localized and converted by the active display unit.
    public string this[string key]
    {
        get
        {
            var localized = _loc.Get(key);
            // Listed keys get a fixed quantity name; every other key uses its own English text as
            // the candidate unit.
            var unit = key switch
            {
                "Out_AnnVel" or "Out_CritVel" or "Out_Slip" => "Velocity",
                "Out_CritRate" or "Pump_Row_Gpm" => "Liquid flow rate for drilling",
                "Out_Ecd" => "Mud weight",
                "Out_EffVisc" => "Viscosity",
                "Conc_Section_ProductConc" => "Product concentration",
                "Insight_TfaSmall" => "Nozzle size (1/32in)",
                _ => MudStringTable.Get("en", key),
            };
            var compatible = DisplayUnits.Resolve(unit);
            // This branch needs the unit to come from the default arm, meaning the English label
            // itself resolves as a unit; the localized text is then converted as a whole.
            if (compatible.HasValue && unit == compatible.Value.Item1
                && unit == MudStringTable.Get("en", key))
                return DisplayUnits.Current.Text(_loc.Get(key));
            var label = DisplayUnits.Current.Caption(localized, unit)
                .Replace("$", VeldaNex.Core.ReportDisplaySettings.Current.CurrencySymbol);
            // For example, with € as the currency symbol, Col_Price reads "Price (€)" if the
            // caption is "Price".
            return key is "Col_Price" or "Col_Cost" or "Col_Daily" or "Col_Cumulative"
                ? $"{label} ({VeldaNex.Core.ReportDisplaySettings.Current.CurrencySymbol})"
                : label;
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    void NotifyAll()
    {
        foreach (var k in MudStringTable.AllKeys)
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[" + k + "]"));
        // "Item[]" tells bindings that every indexer value changed, covering keys not listed in
        // AllKeys.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
    }

    /// <summary>
    /// The template is filled first, and the result then goes through the same unit-text conversion
    /// the indexer uses for bare unit labels.
    /// </summary>
    public string Format(string key, params object[] args) => DisplayUnits.Current.Text(string.Format(_loc.Get(key), args));
}
