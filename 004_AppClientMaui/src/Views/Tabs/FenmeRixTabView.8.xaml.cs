/*
 * Builds the rows of a waste list in code and forwards scrolling of a productions list to the
 * shell view model. Each row is a twelve-column grid: a position label with a delete flyout, two
 * pickers and ten text entries. Every control binds its value to the row's own binding context,
 * but takes its lists, its read-only or enabled state and its commands from this view itself.
 * Styles, converters and keyboards are looked up through FindStaticResource, which searches the
 * view's resources and then the application's.
 */
namespace App.Client.Maui.Views.Tabs;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.ViewModels;
using global::Resources;

public partial class FenmeRixTabView : ContentView
{
    public FenmeRixTabView()
    {
        // Loads the XAML part, which fills the view's own Resources; FindStaticResource searches
        // those first, so rows should only be built after construction.
        InitializeComponent();
    }

    private void OnProductionsScroll(object? sender, ScrolledEventArgs e)
    {
        // Only the vertical offset is passed on, and only when the binding context is a
        // ClientShellViewModel; any other context ignores the scroll.
        if (BindingContext is ClientShellViewModel vm)
            vm.OnFieldProductionsScroll(e.ScrollY);
    }

    /// <summary>
    /// Baut eine Zeile der Abfall-Liste (Vorlage der Abfall-Reihen).
    /// </summary>
    private Grid BuildWasteRow()
    {
        // The first column is fixed at 28 units, and the other eleven share the remaining width by
        // star weights that add up to 15.6. With 808 units of width, 780 remain, so each star is
        // 50: column 1 gets 110 and column 7 gets 40.
        var row = new Grid
        {
            Style = FindStaticResource(StringTable.Mf()) as Style,
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(28d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(2.2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2.2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(1.6, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(1.2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(1.2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(1.4, GridUnitType.Star)),
            }
        };

        // Spalte 0: Positions-Label mit Lösch-Flyout
        var positionLabel = new Label();
        // The label has no column set, so it lands in column 0, and its binding has no source, so
        // it reads from the row's binding context.
        positionLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
        positionLabel.Style = FindStaticResource(StringTable.Mg()) as Style;
        var deleteBehavior = new DeleteRowFlyoutBehavior();
        // The localized menu text comes from a binding that the LocExtension builds itself, called
        // here in code with a null service provider.
        deleteBehavior.SetBinding(
            DeleteRowFlyoutBehavior.MenuTextProperty,
            ((IMarkupExtension<BindingBase>)new LocExtension { Key = StringTable.aBn() }).ProvideValue(null!));
        // The delete command comes from this view, not from the row item, so one view-level
        // command serves every row.
        deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(StringTable.Bid(), source: this));
        positionLabel.Behaviors.Add(deleteBehavior);
        row.Children.Add(positionLabel);

        // Spalten 1–2: Auswahllisten
        row.Children.Add(CreateWastePicker(1, StringTable.BiE(), StringTable.Bd()));
        // Each picker takes its list from this view, and its selected item binds two-way to the
        // row item.
        row.Children.Add(CreateWastePicker(2, StringTable.Bie(), StringTable.BE()));

        // Spalte 3
        var entry3 = new SheetEntry();
        entry3.SetBinding(Entry.TextProperty, new Binding(StringTable.Be(), BindingMode.TwoWay));
        row.Children.Add(ConfigureWasteEntry(entry3, 3));

        // Spalten 4–5: Einheiten-Eingaben
        var entry4 = new UnitEntry();
        // UnitEntry is accepted by ConfigureWasteEntry, so it derives from SheetEntry. The
        // returned instance is ignored because it is the same object.
        entry4.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.BF(), BindingMode.TwoWay));
        entry4.Keyboard = CreateEntryKeyboard();
        ConfigureWasteEntry(entry4, 4);
        // The quantity is set as a fixed value rather than a binding, so it does not change with
        // the row item.
        entry4.SetValue(UnitEntry.QuantityProperty, StringTable.lW());
        row.Children.Add(entry4);

        var entry5 = new UnitEntry();
        entry5.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.Bf(), BindingMode.TwoWay));
        entry5.Keyboard = CreateEntryKeyboard();
        ConfigureWasteEntry(entry5, 5);
        entry5.SetValue(UnitEntry.QuantityProperty, StringTable.tW());
        row.Children.Add(entry5);

        // Spalten 6–11
        var entry6 = new SheetEntry();
        entry6.SetBinding(Entry.TextProperty, new Binding(StringTable.BG(), BindingMode.TwoWay));
        entry6.Keyboard = CreateEntryKeyboard();
        row.Children.Add(ConfigureWasteEntry(entry6, 6));

        var entry7 = new SheetEntry();
        entry7.SetBinding(Entry.TextProperty, new Binding(StringTable.Bg(), BindingMode.TwoWay));
        entry7.Keyboard = CreateEntryKeyboard();
        row.Children.Add(ConfigureWasteEntry(entry7, 7));

        var entry8 = new SheetEntry();
        entry8.SetBinding(Entry.TextProperty, new Binding(StringTable.BH(), BindingMode.TwoWay));
        // Entries 3, 8 and 11 get no custom keyboard and use the default one.
        row.Children.Add(ConfigureWasteEntry(entry8, 8));

        var entry9 = new SheetEntry();
        entry9.SetBinding(Entry.TextProperty, new Binding(StringTable.Bh(), BindingMode.TwoWay));
        entry9.Keyboard = CreateEntryKeyboard();
        row.Children.Add(ConfigureWasteEntry(entry9, 9));

        var entry10 = new SheetEntry();
        entry10.SetBinding(Entry.TextProperty, new Binding(StringTable.BI(), BindingMode.TwoWay));
        entry10.Keyboard = CreateEntryKeyboard();
        row.Children.Add(ConfigureWasteEntry(entry10, 10));

        var entry11 = new SheetEntry();
        entry11.SetBinding(Entry.TextProperty, new Binding(StringTable.Bi(), BindingMode.TwoWay));
        row.Children.Add(ConfigureWasteEntry(entry11, 11));

        return row;
    }

    private Picker CreateWastePicker(int column, string itemsSourcePath, string selectedItemPath)
    {
        var picker = new Picker();
        Grid.SetColumn(picker, column);
        picker.SetBinding(Picker.ItemsSourceProperty, new Binding(itemsSourcePath, source: this));
        picker.SetBinding(Picker.SelectedItemProperty, new Binding(selectedItemPath, BindingMode.TwoWay));
        picker.Style = FindStaticResource(StringTable.fL()) as Style;
        // This is a local value, so it overrides any font size set by the style.
        picker.FontSize = 11d;
        picker.SetBinding(
            VisualElement.IsEnabledProperty,
            new Binding(StringTable.nS(), converter: FindStaticResource(StringTable.Gt()) as IValueConverter, source: this));
        return picker;
    }

    private T ConfigureWasteEntry<T>(T entry, int column) where T : SheetEntry
    {
        Grid.SetColumn(entry, column);
        entry.Style = FindStaticResource(StringTable.fI()) as Style;
        // This binds to the same view path that drives the pickers' IsEnabled, so the pickers and
        // entries switch state together.
        entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: this));
        entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: this));
        // Returns the same entry so that the call can be nested inside Children.Add.
        return entry;
    }

    /// <summary>
    /// Builds a new Keyboard on each call from an invariant string; the cast yields null if the
    /// converter returns anything other than a Keyboard.
    /// </summary>
    private static Keyboard? CreateEntryKeyboard()
        => new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;

    private object? FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current?.Resources.TryGetValue(key, out value) == true)
            return value;
        // Null means the key was found neither locally nor in the application, or there is no
        // current application; callers cast the result with "as", so a missing style leaves the
        // control unstyled.
        return null;
    }
}
