/*
 * Builds one editable row in code: a five-column grid holding a text entry, a picker, two entries
 * with a converted keyboard, and a square check box, with a delete flyout behavior attached to the
 * grid. Most bindings have no explicit source, so they resolve against the row's binding context.
 * The picker's item list and the delete command bind to BindingPage instead. FindStyle looks up
 * styles in RootPage's resources first and then the application's, and Localize supplies bindings
 * for some accessibility descriptions.
 */
using App.Core;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using Microsoft.Maui.Graphics;
using System.ComponentModel;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    private sealed partial class WellEditPageBuilder
    {
        internal object BuildContent()
        {
            // Column 0 is star-sized and takes the width left after the fixed 110, 64, 52 and 32
            // unit columns. A child with no Grid.SetColumn call, such as the first entry, lands in
            // column 0.
            var rowGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(110)),
                    new ColumnDefinition(new GridLength(64)),
                    new ColumnDefinition(new GridLength(52)),
                    new ColumnDefinition(new GridLength(32))),
                ColumnSpacing = 4,
                Padding = new Thickness(4, 2),
                MinimumHeightRequest = 32,
                BackgroundColor = Colors.Transparent
            };

            var deleteBehavior = new DeleteRowFlyoutBehavior();
            deleteBehavior.SetValue(DeleteRowFlyoutBehavior.MenuTextProperty, StringTable.BGo());
            // The command binds with BindingPage as its source, so it resolves against that object
            // rather than the row's data. The menu text above is a fixed value set once.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty,
                new Binding(StringTable.LookupString6930(), source: BindingPage));
            rowGrid.Behaviors.Add(deleteBehavior);

            var nameEntry = new Entry();
            // The automation id and the text bind to the same path, so the id follows the entry's
            // current value.
            nameEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.eC()));
            nameEntry.SetValue(SemanticProperties.DescriptionProperty, StringTable.LookupString6931());
            nameEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.eC()));
            nameEntry.Style = FindStyle(StringTable.fI());
            rowGrid.Children.Add(nameEntry);

            var kindPicker = new Picker();
            Grid.SetColumn(kindPicker, 1);
            kindPicker.AutomationId = StringTable.LookupString6932();
            // The description is a binding produced by LocExtension rather than a fixed string.
            kindPicker.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.Lc()));
            kindPicker.SetBinding(Picker.ItemsSourceProperty,
                new Binding(StringTable.LookupString6919(), source: BindingPage));
            // TwoWay writes the picked item back into the row's data, while the choices come from
            // the shared BindingPage source.
            kindPicker.SetBinding(Picker.SelectedItemProperty,
                new Binding(StringTable.aw(), BindingMode.TwoWay));
            kindPicker.Style = FindStyle(StringTable.fL());
            rowGrid.Children.Add(kindPicker);

            var firstAmountEntry = new Entry();
            Grid.SetColumn(firstAmountEntry, 2);
            firstAmountEntry.AutomationId = StringTable.LookupString6933();
            firstAmountEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.Ld()));
            firstAmountEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.EZ()));
            // The string goes through KeyboardTypeConverter, the same path XAML uses for a
            // Keyboard attribute. The as cast gives null if the result is not a Keyboard.
            firstAmountEntry.Keyboard = ((TypeConverter)new KeyboardTypeConverter()).ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
            firstAmountEntry.Style = FindStyle(StringTable.fI());
            rowGrid.Children.Add(firstAmountEntry);

            var secondAmountEntry = new Entry();
            Grid.SetColumn(secondAmountEntry, 3);
            secondAmountEntry.AutomationId = StringTable.LookupString6934();
            secondAmountEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.nB()));
            secondAmountEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.eA()));
            secondAmountEntry.Keyboard = ((TypeConverter)new KeyboardTypeConverter()).ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
            secondAmountEntry.Style = FindStyle(StringTable.fI());
            rowGrid.Children.Add(secondAmountEntry);

            var selectCheck = new SquareCheck();
            Grid.SetColumn(selectCheck, 4);
            selectCheck.AutomationId = StringTable.LookupString6935();
            selectCheck.SetValue(SemanticProperties.DescriptionProperty, StringTable.bz());
            // The same string serves as both the description value and the binding path.
            selectCheck.SetBinding(SquareCheck.IsCheckedProperty, new Binding(StringTable.bz()));
            rowGrid.Children.Add(selectCheck);

            return rowGrid;
        }

        /// <summary>
        /// Page resources take precedence over application resources. The method returns null when
        /// the key is in neither, or when the stored value is not a Style, which leaves the control
        /// without an explicit style.
        /// </summary>
        private Style FindStyle(string key)
        {
            if (RootPage.Resources.TryGetValue(key, out var value))
                return value as Style;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }

        private static BindingBase Localize(string key)
        {
            // ProvideValue is called with a null service provider, so the binding is built without
            // any XAML parse context.
            return ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(null);
        }
    }
}
