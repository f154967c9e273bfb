/*
 * Builds one editable row of the well editor entirely in code and returns it as a Grid. A label,
 * text entries, pickers and square checks each sit in their own column of an eleven-column grid.
 * Most bindings have no source, so they resolve against whatever BindingContext the row inherits,
 * usually one item. Commands and picker item lists are bound to BindingPage instead, so every row
 * shares the page's handlers and lists. The local helpers resolve styles, localized bindings and
 * the keyboard used by the three numeric entries.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using Microsoft.Maui.Graphics;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    private sealed partial class WellEditPageBuilder
    {
        internal object BuildLayout()
        {
            // Looks in the page's own dictionary first, so a page-level style with the same key
            // wins. Otherwise it falls back to the application-wide dictionary.
            object FindStyle(string key)
            {
                if (BindingPage.Resources.TryGetValue(key, out var value))
                    return value;
                return Application.Current.Resources[key];
            }

            // Calls the localization extension directly, with a null service provider, to get a
            // binding outside XAML. A description bound this way follows the localization source,
            // not a string fixed once.
            BindingBase Localize(string key) =>
                ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(null!);

            // Uses a new converter on every call. The `as` cast yields null if the conversion
            // returns something other than a Keyboard.
            Keyboard NumericKeyboard() =>
                new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;

            // The fixed columns total 416 (34+44+66+58+54+4×40) and the ten gaps add 30, so 446
            // units are fixed. The rest is split 0.8:1 between columns 1 and 6. For a 626-wide
            // row, 180 remain, giving 80 and 100.
            var rowGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(34d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(44d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(66d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(58d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(54d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(1d, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(40d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(40d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(40d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(40d, GridUnitType.Absolute))),
                ColumnSpacing = 3d,
                Padding = new Thickness(0d, 2d),
                MinimumHeightRequest = 32d,
                BackgroundColor = Colors.Transparent
            };

            // The delete command comes from the page rather than the row item, so one page command
            // serves every row. The menu text is set once, not bound.
            var deleteBehavior = new DeleteRowFlyoutBehavior();
            deleteBehavior.SetValue(DeleteRowFlyoutBehavior.MenuTextProperty, StringTable.BGo());
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty,
                new Binding(StringTable.LookupString6915(), source: BindingPage));
            rowGrid.Behaviors.Add(deleteBehavior);

            // Gets no Grid.SetColumn call, so it stays in the default column 0, the 34-wide one.
            var rowLabel = new Label
            {
                FontSize = 11d,
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                BackgroundColor = Colors.Transparent
            };
            rowLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
            // A dynamic resource, so the text colour changes whenever that resource is replaced at
            // runtime.
            rowLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
            var rowTap = new TapGestureRecognizer();
            // The command is bound to the page, while its parameter comes from
            // CreateProductRowBinding, which is given a BindingExtension for the path.
            rowTap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding(StringTable.LookupString6916(), source: BindingPage));
            rowTap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                CreateProductRowBinding(new BindingExtension { Path = StringTable.WG() }));
            rowLabel.GestureRecognizers.Add(rowTap);
            rowGrid.Children.Add(rowLabel);

            var nameEntry = new Entry();
            Grid.SetColumn(nameEntry, 1);
            // AutomationId and Text are bound to the same path, so the automation id changes with
            // the entered text.
            nameEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.EY()));
            nameEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.ly()));
            nameEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.EY()));
            // The style is set after the bindings; a style can still override only values that
            // have no local setting.
            nameEntry.Style = (Style)FindStyle(StringTable.fI());
            rowGrid.Children.Add(nameEntry);

            var firstNumberEntry = new Entry
            {
                AutomationId = StringTable.LookupString6917()
            };
            Grid.SetColumn(firstNumberEntry, 2);
            // This description is a fixed string set once, unlike the siblings that use Localize.
            SemanticProperties.SetDescription(firstNumberEntry, StringTable.LookupString6888());
            // Entry.Text binds two-way by default, so edits flow back to the row item without an
            // explicit mode.
            firstNumberEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.Ez()));
            firstNumberEntry.Keyboard = NumericKeyboard();
            firstNumberEntry.Style = (Style)FindStyle(StringTable.fI());
            rowGrid.Children.Add(firstNumberEntry);

            var firstPicker = new Picker
            {
                AutomationId = StringTable.LookupString6918()
            };
            Grid.SetColumn(firstPicker, 3);
            firstPicker.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.Lc()));
            firstPicker.SetBinding(Picker.ItemsSourceProperty,
                new Binding(StringTable.LookupString6919(), source: BindingPage));
            // Two-way is given explicitly so that a choice made in the picker is written back to
            // the row item. ItemsSource, by contrast, comes from the page.
            firstPicker.SetBinding(Picker.SelectedItemProperty,
                new Binding(StringTable.aw(), BindingMode.TwoWay));
            firstPicker.Style = (Style)FindStyle(StringTable.fL());
            // Set after Style on purpose: a local value takes precedence over a style setter, so
            // the 11-point size holds whatever the picker style sets.
            firstPicker.FontSize = 11d;
            rowGrid.Children.Add(firstPicker);

            var secondNumberEntry = new Entry
            {
                AutomationId = StringTable.LookupString6920()
            };
            Grid.SetColumn(secondNumberEntry, 4);
            secondNumberEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.Ld()));
            secondNumberEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.EZ()));
            secondNumberEntry.Keyboard = NumericKeyboard();
            secondNumberEntry.Style = (Style)FindStyle(StringTable.fI());
            rowGrid.Children.Add(secondNumberEntry);

            var thirdNumberEntry = new Entry
            {
                AutomationId = StringTable.LookupString6921()
            };
            Grid.SetColumn(thirdNumberEntry, 5);
            thirdNumberEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.nB()));
            thirdNumberEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.eA()));
            thirdNumberEntry.Keyboard = NumericKeyboard();
            thirdNumberEntry.Style = (Style)FindStyle(StringTable.fI());
            rowGrid.Children.Add(thirdNumberEntry);

            var secondPicker = new Picker
            {
                AutomationId = StringTable.LookupString6922()
            };
            Grid.SetColumn(secondPicker, 6);
            secondPicker.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.LI()));
            secondPicker.SetBinding(Picker.ItemsSourceProperty,
                new Binding(StringTable.LookupString6923(), source: BindingPage));
            // Same pattern as firstPicker: a page-owned list, with the selection written two-way
            // to this row's item.
            secondPicker.SetBinding(Picker.SelectedItemProperty,
                new Binding(StringTable.Ey(), BindingMode.TwoWay));
            secondPicker.Style = (Style)FindStyle(StringTable.fL());
            secondPicker.FontSize = 11d;
            rowGrid.Children.Add(secondPicker);

            // Columns 7 to 10 are the four 40-wide fixed columns, one check each.
            var firstCheck = new SquareCheck();
            Grid.SetColumn(firstCheck, 7);
            firstCheck.SetValue(Element.AutomationIdProperty, StringTable.LookupString6924());
            SemanticProperties.SetDescription(firstCheck, StringTable.LookupString6925());
            firstCheck.SetBinding(SquareCheck.IsCheckedProperty, new Binding(StringTable.ea()));
            rowGrid.Children.Add(firstCheck);

            var secondCheck = new SquareCheck();
            Grid.SetColumn(secondCheck, 8);
            secondCheck.SetValue(Element.AutomationIdProperty, StringTable.LookupString6926());
            SemanticProperties.SetDescription(secondCheck, StringTable.LookupString6927());
            secondCheck.SetBinding(SquareCheck.IsCheckedProperty, new Binding(StringTable.eB()));
            rowGrid.Children.Add(secondCheck);

            var thirdCheck = new SquareCheck();
            Grid.SetColumn(thirdCheck, 9);
            thirdCheck.SetValue(Element.AutomationIdProperty, StringTable.LookupString6928());
            // The description here and the IsChecked binding path below use the same string-table
            // entry.
            SemanticProperties.SetDescription(thirdCheck, StringTable.eb());
            thirdCheck.SetBinding(SquareCheck.IsCheckedProperty, new Binding(StringTable.eb()));
            rowGrid.Children.Add(thirdCheck);

            var fourthCheck = new SquareCheck();
            Grid.SetColumn(fourthCheck, 10);
            fourthCheck.SetValue(Element.AutomationIdProperty, StringTable.LookupString6929());
            // As with thirdCheck, one string-table entry serves as both the description and the
            // binding path.
            SemanticProperties.SetDescription(fourthCheck, StringTable.bz());
            fourthCheck.SetBinding(SquareCheck.IsCheckedProperty, new Binding(StringTable.bz()));
            rowGrid.Children.Add(fourthCheck);

            // Returned as object; the caller has to cast it back to a view before using it.
            return rowGrid;
        }
    }
}
