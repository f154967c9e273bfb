/*
 * Builds one row of a tabular well editor in code: a five-column Grid holding a row label, a wide
 * name entry, two length unit entries and a bore-diameter entry. Value bindings without an
 * explicit source resolve against the row's own BindingContext, while read-only state and the
 * delete command bind to ContentOwner, so one owner setting drives every row. FindResource
 * supplies styles, looking in ContentOwner first and then the application, and Localize turns a
 * string key into a binding through LocExtension.
 */
#pragma warning disable

#nullable enable
using global::App.Client.Maui.Behaviors;
using global::App.Client.Maui.Controls;
using global::App.Client.Maui.Localization;
using global::Microsoft.Maui;
using global::Microsoft.Maui.Controls;
using global::Microsoft.Maui.Controls.Xaml;
using global::Microsoft.Maui.Controls.Xaml.Internals;
using global::Microsoft.Maui.Graphics;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class WellTabView : global::Microsoft.Maui.Controls.ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildTabContent()
        {
            var rowGrid = new Grid();
            rowGrid.SetValue(VisualElement.StyleProperty, FindResource(StringTable.fO()));
            // Widths are 36 units fixed, then the rest split 3:1:1:1; for a 400-wide grid with
            // four 4-unit gaps, 400 - 36 - 16 = 348 remains, so each star is 58, the name column
            // gets 174 and the last three get 58 each.
            rowGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(36d, GridUnitType.Absolute)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star));
            rowGrid.ColumnSpacing = 4d;

            var rowLabel = new Label();
            // The same row-item path also feeds every AutomationId below, each column using its
            // own format string, so each control's id depends on the row's value of that path.
            rowLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
            rowLabel.FontSize = 10d;
            rowLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
            rowLabel.HorizontalTextAlignment = TextAlignment.Center;
            rowLabel.VerticalOptions = LayoutOptions.Fill;
            rowLabel.HorizontalOptions = LayoutOptions.Fill;
            rowLabel.BackgroundColor = Colors.Transparent;
            rowLabel.Padding = new Thickness(0d, 4d);

            // The delete flyout is attached to the label, not the grid, and its command is bound
            // to ContentOwner rather than the row item, so the command must exist on the owner.
            var deleteBehavior = new DeleteRowFlyoutBehavior();
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, Localize(StringTable.aBn()));
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(StringTable.BJc(), source: ContentOwner));
            rowLabel.Behaviors.Add(deleteBehavior);
            rowGrid.Children.Add(rowLabel);

            var nameEntry = new Entry();
            nameEntry.SetValue(Grid.ColumnProperty, 1);
            nameEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.Bx()));
            nameEntry.FontSize = 11d;
            nameEntry.SetValue(VisualElement.StyleProperty, FindResource(StringTable.fI()));
            // Bound to ContentOwner, so switching the owner's value makes every row's entries
            // read-only or editable together.
            nameEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
            nameEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: StringTable.BJD()));
            nameEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.kj()));
            rowGrid.Children.Add(nameEntry);

            // UnitEntry binds BaseText instead of Text, and its Quantity is set to "Length"
            // further down; both unit columns are configured this way.
            var firstUnitEntry = new UnitEntry();
            firstUnitEntry.SetValue(Grid.ColumnProperty, 2);
            firstUnitEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.By()));
            firstUnitEntry.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
            firstUnitEntry.SetValue(Entry.FontSizeProperty, 11d);
            firstUnitEntry.SetValue(VisualElement.StyleProperty, FindResource(StringTable.fI()));
            firstUnitEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
            firstUnitEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: StringTable.BJd()));
            firstUnitEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.QG()));
            firstUnitEntry.SetValue(UnitEntry.QuantityProperty, "Length");
            rowGrid.Children.Add(firstUnitEntry);

            var widthEntry = new UnitEntry();
            widthEntry.SetValue(Grid.ColumnProperty, 3);
            widthEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding("Width"));
            widthEntry.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
            widthEntry.SetValue(Entry.FontSizeProperty, 11d);
            widthEntry.SetValue(VisualElement.StyleProperty, FindResource(StringTable.fI()));
            widthEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
            widthEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: StringTable.BJE()));
            widthEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.mN()));
            widthEntry.SetValue(UnitEntry.QuantityProperty, "Length");
            rowGrid.Children.Add(widthEntry);

            // Unlike the two middle columns, bore diameter is a plain Entry with no Quantity, so
            // its Text binds straight to the row's value.
            var boreDiameterEntry = new Entry();
            boreDiameterEntry.SetValue(Grid.ColumnProperty, 4);
            boreDiameterEntry.SetBinding(Entry.TextProperty, new Binding("BoreDiameter"));
            boreDiameterEntry.Keyboard = Keyboard.Numeric;
            boreDiameterEntry.FontSize = 11d;
            boreDiameterEntry.SetValue(VisualElement.StyleProperty, FindResource(StringTable.fI()));
            boreDiameterEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
            boreDiameterEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: StringTable.BJe()));
            boreDiameterEntry.SetBinding(SemanticProperties.DescriptionProperty, Localize(StringTable.QK()));
            rowGrid.Children.Add(boreDiameterEntry);

            return rowGrid;
        }

        /// <summary>
        /// Only ContentOwner's own dictionary and the application's are searched, in that order, so
        /// an owner resource overrides an application one with the same key; intermediate parents
        /// are not consulted.
        /// </summary>
        private object? FindResource(string key)
        {
            if (ContentOwner?.Resources != null && ContentOwner.Resources.TryGetValue(key, out var ownValue))
                return ownValue;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;
            // With no match the style becomes null and the control keeps its default appearance;
            // no exception is raised.
            return null;
        }

        private static BindingBase Localize(string key)
        {
            var extension = new LocExtension { Key = key };
            // A fresh XamlServiceProvider is passed since the extension runs outside XAML parsing;
            // the result is a binding, so localized text can change at runtime rather than being
            // fixed when the row is built.
            return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new XamlServiceProvider());
        }
    }
}
