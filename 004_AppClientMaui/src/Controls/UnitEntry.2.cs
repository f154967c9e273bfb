/*
 * An entry that shows a stored value converted to the current display units. Display formats
 * BaseText for the given Quantity, as money or as a plain number, and writes it to Text. When the
 * user edits Text, OnTextChanged converts it back and stores it in BaseText. The syncing flag
 * stops each direction from triggering the other, and unit or report-setting changes redisplay
 * while the control is loaded.
 */
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Controls;

public sealed class UnitEntry : SheetEntry
{
    public static readonly BindableProperty BaseTextProperty = BindableProperty.Create(nameof(BaseText), typeof(string), typeof(UnitEntry), "0",
        BindingMode.TwoWay, propertyChanged: static (bindable, _, _) => ((UnitEntry)bindable).Display());
    public static readonly BindableProperty QuantityProperty = BindableProperty.Create(nameof(Quantity), typeof(string), typeof(UnitEntry), "0",
        BindingMode.OneWay, propertyChanged: static (bindable, _, _) => ((UnitEntry)bindable).Display());
    public static readonly BindableProperty IsMoneyProperty = BindableProperty.Create(nameof(IsMoney), typeof(bool), typeof(UnitEntry), false,
        BindingMode.OneWay, propertyChanged: static (bindable, _, _) => ((UnitEntry)bindable).Display());
    /// <summary>
    /// True while one direction is writing, so the resulting Text or BaseText change is ignored.
    /// </summary>
    private bool syncing;

    public string BaseText
    {
        get => (string)GetValue(BaseTextProperty);
        set => SetValue(BaseTextProperty, value);
    }

    public string Quantity
    {
        get => (string)GetValue(QuantityProperty);
        set => SetValue(QuantityProperty, value);
    }

    public bool IsMoney
    {
        get => (bool)GetValue(IsMoneyProperty);
        set => SetValue(IsMoneyProperty, value);
    }

    public UnitEntry()
    {
        Loaded += (_, _) =>
        {
            // Removing before adding keeps a repeated Loaded from attaching the handler twice.
            DisplayUnits.Changed -= OnChanged;
            DisplayUnits.Changed += OnChanged;
            ReportDisplaySettings.Changed -= OnChanged;
            ReportDisplaySettings.Changed += OnChanged;
            Display();
        };
        Unloaded += (_, _) =>
        {
            // Detached on unload so the settings events no longer call into this control.
            DisplayUnits.Changed -= OnChanged;
            ReportDisplaySettings.Changed -= OnChanged;
        };
        TextChanged += OnTextChanged;
    }

    private void OnChanged(object? sender, EventArgs e)
    {
        // Runs Display through the control's dispatcher instead of inside the event handler.
        Dispatcher.Dispatch(Display);
    }

    private void Display()
    {
        if (syncing)
            return;
        syncing = true;
        try
        {
            // A null BaseText is formatted as "0".
            string number = DisplayUnits.Current.FormatValue(BaseText ?? "0", Quantity);
            // Only the money format is given the current culture.
            Text = IsMoney
                ? ReportDisplaySettings.Current.Money(number, System.Globalization.CultureInfo.CurrentCulture)
                : ReportDisplaySettings.Current.Number(number);
        }
        finally { syncing = false; }
    }

    private void OnTextChanged(object? sender, TextChangedEventArgs e)
    {
        if (syncing)
            return;
        // Because syncing is set, the BaseText change does not call Display, so the user's typed
        // text is not reformatted while editing.
        string stored = DisplayUnits.Current.FormatValue(Text ?? "0", Quantity, true);
        syncing = true;
        try { BaseText = stored; }
        finally { syncing = false; }
    }
}
