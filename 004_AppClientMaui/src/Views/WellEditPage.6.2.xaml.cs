/*
 * Builds one four-column editing row in code and returns it as an object. The row holds an entry,
 * a unit picker, a second entry and a SquareCheck, and carries a delete flyout behavior. Bindings
 * created without a source resolve against the row's inherited BindingContext. Bindings created
 * with source: BindingPage resolve against the page instead.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views;

public partial class WellEditPage
{
    private sealed partial class WellEditPageBuilder
    {
        /// <summary>
        /// Each call creates new controls, so every row gets its own instances and behavior.
        /// </summary>
        internal object BuildContent2()
        {
            // Only column 0 is star-sized. For a 300-wide row: 300 - 8 padding - 206 fixed - 12
            // spacing (three gaps of 4) leaves 74 for column 0.
            var row = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(110, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(64, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(32, GridUnitType.Absolute)),
                },
                ColumnSpacing = 4,
                Padding = new Thickness(4, 2),
                MinimumHeightRequest = 32,
                BackgroundColor = Colors.Transparent,
            };

            var deleteBehavior = new global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior();
            deleteBehavior.SetValue(global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior.MenuTextProperty, global::Resources.StringTable.BGo());
            // The command binds to the page rather than the row's item, while the menu text stays
            // a fixed value.
            deleteBehavior.SetBinding(global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior.CommandProperty, new Binding(global::Resources.StringTable.LookupString6941(), source: BindingPage));
            row.Behaviors.Add(deleteBehavior);

            var valueEntry = new Entry();
            // AutomationId and Text share one path with no source, so both follow whichever item
            // the row is bound to.
            valueEntry.SetBinding(Element.AutomationIdProperty, new Binding(global::Resources.StringTable.BL()));
            SemanticProperties.SetDescription(valueEntry, global::Resources.StringTable.LookupString6942());
            valueEntry.SetBinding(Entry.TextProperty, new Binding(global::Resources.StringTable.BL()));
            valueEntry.SetDynamicResource(VisualElement.StyleProperty, global::Resources.StringTable.fI());
            // No Grid.SetColumn call is made here, so this entry stays in the default column 0.
            row.Children.Add(valueEntry);

            var unitPicker = new Picker();
            Grid.SetColumn(unitPicker, 1);
            unitPicker.AutomationId = global::Resources.StringTable.LookupString6943();
            var unitDescription = new global::App.Client.Maui.Localization.LocExtension { Key = global::Resources.StringTable.Lc() };
            // The cast makes ProvideValue return a BindingBase, so the description is applied as a
            // binding rather than a fixed string.
            unitPicker.SetBinding(SemanticProperties.DescriptionProperty, ((IMarkupExtension<BindingBase>)unitDescription).ProvideValue(new XamlServiceProvider()));
            unitPicker.SetBinding(Picker.ItemsSourceProperty, new Binding(global::Resources.StringTable.LookupString6919(), source: BindingPage));
            // The choices come from the page while the selection is written back two-way to the
            // row's item.
            unitPicker.SetBinding(Picker.SelectedItemProperty, new Binding(global::Resources.StringTable.aw(), BindingMode.TwoWay));
            unitPicker.SetDynamicResource(VisualElement.StyleProperty, global::Resources.StringTable.fL());
            row.Children.Add(unitPicker);

            var noteEntry = new Entry();
            Grid.SetColumn(noteEntry, 2);
            noteEntry.AutomationId = global::Resources.StringTable.LookupString6944();
            var noteDescription = new global::App.Client.Maui.Localization.LocExtension { Key = global::Resources.StringTable.Ld() };
            noteEntry.SetBinding(SemanticProperties.DescriptionProperty, ((IMarkupExtension<BindingBase>)noteDescription).ProvideValue(new XamlServiceProvider()));
            noteEntry.SetBinding(Entry.TextProperty, new Binding(global::Resources.StringTable.EZ()));
            // The converter parses the keyboard name; if the result is not a Keyboard, the `as`
            // cast assigns null.
            noteEntry.Keyboard = new global::Microsoft.Maui.Converters.KeyboardTypeConverter().ConvertFromInvariantString(global::Resources.StringTable.Kc()) as Keyboard;
            noteEntry.SetDynamicResource(VisualElement.StyleProperty, global::Resources.StringTable.fI());
            row.Children.Add(noteEntry);

            var lockCheck = new global::App.Client.Maui.Controls.SquareCheck();
            Grid.SetColumn(lockCheck, 3);
            lockCheck.AutomationId = global::Resources.StringTable.LookupString6945();
            SemanticProperties.SetDescription(lockCheck, global::Resources.StringTable.bz());
            // The same looked-up string serves both as the fixed description and as the binding
            // path.
            lockCheck.SetBinding(global::App.Client.Maui.Controls.SquareCheck.IsCheckedProperty, new Binding(global::Resources.StringTable.bz()));
            row.Children.Add(lockCheck);

            return row;
        }
    }
}
