/*
 * Keeps two texts in step: BaseText, the bound value in base units, and Text, the converted and
 * formatted display. Refresh writes Text from BaseText whenever a bound property, the unit preset
 * or the report settings change. TextChanged converts typed text back into BaseText. The shared
 * _refreshing flag stops each direction from triggering the other. Subscriptions to the static
 * Changed events are made on Loaded and dropped on Unloaded.
 */
using System.Globalization;
using Microsoft.Maui.Controls;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;

namespace App.Client.Maui.Controls;

/// SheetEntry that displays the stored value converted to the active unit
/// preset. Behaviorally identical to SheetEntry (Recalculate on blur).
/// Two-way bound through BaseText, which always holds the canonical
/// base-unit string: typing parses display text back to base.
public sealed class UnitEntry : SheetEntry
{
    public static readonly BindableProperty BaseTextProperty =
        BindableProperty.Create(nameof(BaseText), typeof(string), typeof(UnitEntry), "",
            BindingMode.TwoWay,
            propertyChanged: static (b, _, _) => ((UnitEntry)b).Refresh());

    public static readonly BindableProperty QuantityProperty =
        BindableProperty.Create(nameof(Quantity), typeof(string), typeof(UnitEntry), "",
            BindingMode.OneWay,
            propertyChanged: static (b, _, _) => ((UnitEntry)b).Refresh());

    public static readonly BindableProperty IsMoneyProperty =
        BindableProperty.Create(nameof(IsMoney), typeof(bool), typeof(UnitEntry), false,
            BindingMode.OneWay,
            propertyChanged: static (b, _, _) => ((UnitEntry)b).Refresh());

    /// <summary>
    /// The default -1 means no override, and Refresh then uses the report settings' own decimal
    /// places.
    /// </summary>
    public static readonly BindableProperty DisplayDecimalPlacesProperty =
        BindableProperty.Create(nameof(DisplayDecimalPlaces), typeof(int), typeof(UnitEntry), -1,
            BindingMode.OneWay,
            propertyChanged: static (b, _, _) => ((UnitEntry)b).Refresh());

    public string BaseText { get => (string)GetValue(BaseTextProperty); set => SetValue(BaseTextProperty, value); }
    public string Quantity { get => (string)GetValue(QuantityProperty); set => SetValue(QuantityProperty, value); }
    public bool IsMoney { get => (bool)GetValue(IsMoneyProperty); set => SetValue(IsMoneyProperty, value); }
    public int DisplayDecimalPlaces { get => (int)GetValue(DisplayDecimalPlacesProperty); set => SetValue(DisplayDecimalPlacesProperty, value); }

    /// Guards the programmatic Text write in Refresh from being read back as
    /// user input by the TextChanged handler.
    private bool _refreshing;

    public UnitEntry()
    {
        Loaded += (_, _) =>
        {
            // Each pair removes before adding, so repeated Loaded events leave one handler per
            // event.
            DisplayUnits.Changed -= OnUnitsChanged;
            DisplayUnits.Changed += OnUnitsChanged;
            ReportDisplaySettings.Changed -= OnUnitsChanged;
            ReportDisplaySettings.Changed += OnUnitsChanged;
            Refresh();
        };
        Unloaded += (_, _) =>
        {
            DisplayUnits.Changed -= OnUnitsChanged;
            ReportDisplaySettings.Changed -= OnUnitsChanged;
        };

        TextChanged += (_, _) =>
        {
            if (_refreshing) return;
            var baseText = DisplayUnits.Current.FormatValue(Text ?? "", Quantity, isConvertingToBase: true);
            // The flag is raised around the BaseText write so its property callback returns early.
            // Refresh then does not reformat text the user is still typing.
            _refreshing = true;
            try { BaseText = baseText; }
            finally { _refreshing = false; }
        };
    }

    /// <summary>
    /// The refresh is queued on this control's dispatcher instead of running inside the static
    /// event's handler.
    /// </summary>
    private void OnUnitsChanged(object? sender, EventArgs e) => Dispatcher.Dispatch(Refresh);

    private void Refresh()
    {
        if (_refreshing) return;
        _refreshing = true;
        try
        {
            var display = DisplayUnits.Current.FormatValue(BaseText ?? "", Quantity, isConvertingToBase: false);
            // Money formatting wins over DisplayDecimalPlaces. Otherwise, a non-negative
            // DisplayDecimalPlaces formats with a copy of the settings whose DecimalPlaces is
            // replaced, leaving the shared settings unchanged. Example: DisplayDecimalPlaces 0
            // formats with the current settings but DecimalPlaces 0.
            Text = IsMoney
                ? ReportDisplaySettings.Current.Money(display, CultureInfo.CurrentCulture)
                : DisplayDecimalPlaces >= 0
                    ? (ReportDisplaySettings.Current with { DecimalPlaces = DisplayDecimalPlaces }).Number(display)
                    : ReportDisplaySettings.Current.Number(display);
        }
        finally { _refreshing = false; }
    }
}
