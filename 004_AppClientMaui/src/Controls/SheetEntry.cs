/*
 * Captures the text at focus so RoundPendingValue can leave untouched cells alone. On blur,
 * numeric text is rounded to at most two decimals and RecalcCommand is queued on the dispatcher.
 * SheetEditHelper calls RoundPendingValue directly before unfocusing.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using System.Windows.Input;
using System.Globalization;

namespace App.Client.Maui.Controls;

/// Entry cell that rounds numeric input and runs RecalcCommand on blur.
public class SheetEntry : Entry
{
    public static readonly BindableProperty RecalcCommandProperty =
        BindableProperty.Create(nameof(RecalcCommand), typeof(ICommand), typeof(SheetEntry));

    public ICommand? RecalcCommand { get => (ICommand?)GetValue(RecalcCommandProperty); set => SetValue(RecalcCommandProperty, value); }

    public SheetEntry()
    {
        VerticalTextAlignment = TextAlignment.Center;
        VerticalOptions = LayoutOptions.Center;
        Focused += (_, _) => _textAtFocus = Text;
        Unfocused += OnUnfocused;
    }
    private string? _textAtFocus;

    private void OnUnfocused(object? sender, FocusEventArgs e)
    {
        RoundPendingValue();

        // CanExecute is checked now and again when the queued call runs, because the command's
        // state may change in between.
        if (RecalcCommand?.CanExecute(null) != true) return;
        var cmd = RecalcCommand;
        Dispatcher.DispatchAsync(() =>
        {
            if (cmd.CanExecute(null))
                cmd.Execute(null);
        });
    }

    public void RoundPendingValue()
    {
        if (IsReadOnly) return;
        // Text unchanged since focus is left as typed, so tabbing through a cell never rewrites
        // it.
        if (string.Equals(Text, _textAtFocus, StringComparison.Ordinal)) return;
        if (this is UnitEntry || Keyboard == Keyboard.Numeric)
        {
            var parsed = VeldaNex.Core.NumberDisplay.Parse(Text);
            if (parsed is decimal d)
            {
                // Example: 3.145 rounds to 3.15 and shows as "3.15", while 2.50 shows as "2.5"
                // because "0.##" drops trailing zeros.
                var rounded = Math.Round(d, 2, MidpointRounding.AwayFromZero);
                var text = rounded.ToString("0.##", CultureInfo.CurrentCulture);
                if (!string.Equals(Text, text, StringComparison.Ordinal)) Text = text;
            }
        }
        _textAtFocus = Text;
    }
}
