/*
 * Label whose Text is rebuilt from BaseText, Quantity, IsCaption and IsMoney through the shared
 * DisplayUnits and ReportDisplaySettings. A change to any of the four properties runs Refresh.
 * While the label is loaded, Changed events from both settings classes also queue a Refresh.
 */
namespace App.Client.Maui.Controls;

public class UnitLabel : Label
{
    public static readonly BindableProperty BaseTextProperty = BindableProperty.Create(
        nameof(BaseText),
        typeof(string),
        typeof(UnitLabel),
        defaultValue: string.Empty,
        propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public static readonly BindableProperty QuantityProperty = BindableProperty.Create(
        nameof(Quantity),
        typeof(string),
        typeof(UnitLabel),
        defaultValue: string.Empty,
        propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public static readonly BindableProperty IsCaptionProperty = BindableProperty.Create(
        nameof(IsCaption),
        typeof(bool),
        typeof(UnitLabel),
        defaultValue: false,
        propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public static readonly BindableProperty IsMoneyProperty = BindableProperty.Create(
        nameof(IsMoney),
        typeof(bool),
        typeof(UnitLabel),
        defaultValue: false,
        propertyChanged: static (b, _, _) => ((UnitLabel)b).Refresh());

    public string? BaseText
    {
        get => (string?)GetValue(BaseTextProperty);
        set => SetValue(BaseTextProperty, value);
    }

    public string? Quantity
    {
        get => (string?)GetValue(QuantityProperty);
        set => SetValue(QuantityProperty, value);
    }

    public bool IsCaption
    {
        get => (bool)GetValue(IsCaptionProperty);
        set => SetValue(IsCaptionProperty, value);
    }

    public bool IsMoney
    {
        get => (bool)GetValue(IsMoneyProperty);
        set => SetValue(IsMoneyProperty, value);
    }

    public UnitLabel()
    {
        // Each handler is removed before it is added, so a label that loads several times keeps
        // one subscription per event. Refresh here picks up settings that changed while the label
        // was unloaded.
        Loaded += (_, _) =>
        {
            VeldaNex.Core.Engineering.DisplayUnits.Changed -= OnDisplayUnitsChanged;
            VeldaNex.Core.Engineering.DisplayUnits.Changed += OnDisplayUnitsChanged;
            VeldaNex.Core.ReportDisplaySettings.Changed -= OnDisplayUnitsChanged;
            VeldaNex.Core.ReportDisplaySettings.Changed += OnDisplayUnitsChanged;
            Refresh();
        };
        // Dropping both subscriptions lets the static events stop referencing an unloaded label.
        Unloaded += (_, _) =>
        {
            VeldaNex.Core.Engineering.DisplayUnits.Changed -= OnDisplayUnitsChanged;
            VeldaNex.Core.ReportDisplaySettings.Changed -= OnDisplayUnitsChanged;
        };
    }

    /// <summary>
    /// Refresh is queued on the label's dispatcher instead of being called from inside the settings
    /// event.
    /// </summary>
    private void OnDisplayUnitsChanged(object? sender, EventArgs e)
        => Dispatcher.Dispatch(Refresh);

    private void Refresh()
    {
        // A null BaseText is treated as empty.
        var raw = BaseText ?? string.Empty;
        var settings = VeldaNex.Core.ReportDisplaySettings.Current;
        if (IsMoney)
        {
            // With no Quantity, the raw text goes to Money with the invariant culture. Otherwise
            // it is first formatted for that quantity's current unit and passed with the current
            // culture.
            Text = settings.Money(string.IsNullOrEmpty(Quantity)
                ? raw
                : VeldaNex.Core.Engineering.DisplayUnits.Current.FormatValue(raw, Quantity!),
                string.IsNullOrEmpty(Quantity) ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture);
        }
        else
        {
            if (IsCaption)
            {
                // A caption uses Caption only when Quantity resolves. An unknown or empty quantity
                // falls back to plain Text.
                var resolved = VeldaNex.Core.Engineering.DisplayUnits.Resolve(Quantity);
                Text = !resolved.HasValue
                    ? VeldaNex.Core.Engineering.DisplayUnits.Current.Text(raw)
                    : VeldaNex.Core.Engineering.DisplayUnits.Current.Caption(raw, Quantity!);
            }
            else
            {
                // Here only an empty Quantity chooses Text, so an unresolvable non-empty Quantity
                // still goes to FormatValue.
                Text = string.IsNullOrEmpty(Quantity)
                    ? VeldaNex.Core.Engineering.DisplayUnits.Current.Text(raw)
                    : VeldaNex.Core.Engineering.DisplayUnits.Current.FormatValue(raw, Quantity!);
            }

            if (!IsCaption)
            {
                // Non-caption output is passed through Number and then MoneyText.
                Text = settings.MoneyText(settings.Number(Text ?? string.Empty));
            }

            // Captions, and any text starting with "$", have every "$" replaced by the configured
            // CurrencySymbol, not only the first one.
            if (IsCaption || Text == "$" || (Text?.StartsWith("$", StringComparison.Ordinal) ?? false))
            {
                Text = Text?.Replace("$", settings.CurrencySymbol, StringComparison.Ordinal);
            }
        }
    }
}
