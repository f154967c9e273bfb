using Microsoft.Maui.Controls;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;

namespace App.Client.Maui.Controls;

/// Label whose text is converted to the active unit preset, restyled for
/// display per the report settings, and refreshed live when either the
/// preset or the report formatting changes. Binds to a canonical base-unit
/// or output string; display-only — it never writes back the way
/// SheetEntry/UnitEntry do.
public class UnitLabel : Label
{
    public static readonly BindableProperty BaseTextProperty =
        BindableProperty.Create(nameof(BaseText), typeof(string), typeof(UnitLabel), "",
            BindingMode.OneWay,
            propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public static readonly BindableProperty QuantityProperty =
        BindableProperty.Create(nameof(Quantity), typeof(string), typeof(UnitLabel), "",
            BindingMode.OneWay,
            propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public static readonly BindableProperty IsCaptionProperty =
        BindableProperty.Create(nameof(IsCaption), typeof(bool), typeof(UnitLabel), false,
            BindingMode.OneWay,
            propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public static readonly BindableProperty IsMoneyProperty =
        BindableProperty.Create(nameof(IsMoney), typeof(bool), typeof(UnitLabel), false,
            BindingMode.OneWay,
            propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public string BaseText { get => (string)GetValue(BaseTextProperty); set => SetValue(BaseTextProperty, value); }
    public string Quantity { get => (string)GetValue(QuantityProperty); set => SetValue(QuantityProperty, value); }
    public bool IsCaption { get => (bool)GetValue(IsCaptionProperty); set => SetValue(IsCaptionProperty, value); }
    public bool IsMoney { get => (bool)GetValue(IsMoneyProperty); set => SetValue(IsMoneyProperty, value); }

    public UnitLabel()
    {
        Loaded += (_, _) =>
        {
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
    }

    private void OnUnitsChanged(object? sender, EventArgs e) => Dispatcher.Dispatch(Refresh);

    private void Refresh()
    {
        var s = BaseText ?? "";
        var settings = ReportDisplaySettings.Current;
        if (IsMoney)
        {
            // Without a Quantity the text goes to Money unconverted, with the invariant culture.
            // With one, it is first converted to the display unit and uses the current culture.
            Text = settings.Money(
                string.IsNullOrEmpty(Quantity) ? s : DisplayUnits.Current.FormatValue(s, Quantity, isConvertingToBase: false),
                string.IsNullOrEmpty(Quantity) ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture);
            return;
        }

        if (IsCaption)
        {
            // A Quantity that DisplayUnits cannot resolve falls back to plain text conversion
            // instead of a unit caption.
            var resolved = DisplayUnits.Resolve(Quantity);
            Text = resolved is null
                ? DisplayUnits.Current.Text(s)
                : DisplayUnits.Current.Caption(s, Quantity);
        }
        else
        {
            Text = string.IsNullOrEmpty(Quantity)
                ? DisplayUnits.Current.Text(s)
                : DisplayUnits.Current.FormatValue(s, Quantity, isConvertingToBase: false);
        }

        // Style non-caption display text (number formatting) after unit conversion.
        if (!IsCaption)
        {
            // Number styling runs after unit conversion, so it formats the converted value and not
            // the base one. Money is IsMoney's, above: a depth or a volume is not a cost.
            Text = settings.Number(Text ?? "");
        }

        // Only captions and unit texts that are "$" alone or start with "$/" get the currency
        // symbol. A dollar sign inside a formatted value is left as it is.
        if (IsCaption || Text == "$" || (Text?.StartsWith("$/", StringComparison.Ordinal) ?? false))
            Text = Text?.Replace("$", settings.CurrencySymbol, StringComparison.Ordinal);
    }
}
