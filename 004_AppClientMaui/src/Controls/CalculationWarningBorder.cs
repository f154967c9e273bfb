/*
 * Shows this border only while the report display settings allow calculation warnings and HintText
 * holds non-blank text. Refresh recomputes IsVisible when HintText changes, when the control
 * loads, and when the settings raise Changed.
 */
using Microsoft.Maui.Controls;
using VeldaNex.Core;

namespace App.Client.Maui.Controls;

public sealed class CalculationWarningBorder : Border
{
    public static readonly BindableProperty HintTextProperty = BindableProperty.Create(nameof(HintText), typeof(string), typeof(CalculationWarningBorder),
        "", propertyChanged: static (b, _, _) => ((CalculationWarningBorder)b).Refresh());

    public string HintText { get => (string)GetValue(HintTextProperty); set => SetValue(HintTextProperty, value); }

    public CalculationWarningBorder()
    {
        Loaded += (_, _) =>
        {
            // Removing the handler before adding it keeps a single subscription even when Loaded
            // fires more than once.
            ReportDisplaySettings.Changed -= OnChanged;
            ReportDisplaySettings.Changed += OnChanged;
            Refresh();
        };
        Unloaded += (_, _) => ReportDisplaySettings.Changed -= OnChanged;
    }

    private void OnChanged(object? sender, EventArgs e) => Dispatcher.Dispatch(Refresh);

    private void Refresh()
        => IsVisible = ReportDisplaySettings.Current.ShowCalculationWarnings && !string.IsNullOrWhiteSpace(HintText);
}
