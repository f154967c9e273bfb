/*
 * Builds one data row of the drill-string grid in code: a row-number label with a delete flyout, a
 * description entry and four numeric unit entries. Each child binds its values to the row's
 * inherited binding context, while read-only state and the remove command come from this view's
 * BindingContext. CreateDrillStringRow calls CreateDrillStringUnitEntry once for each numeric
 * column, and Localized supplies translated text bindings to both.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Views.Tabs;

#pragma warning disable CS1591

[global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class WellTabView : global::Microsoft.Maui.Controls.ContentView
{
    private Grid CreateDrillStringRow()
    {
        // Six columns: a fixed 36-unit number column, then a description column 2.5 times as wide
        // as each of the four equal star columns. The children's column indices 1 to 5 must match
        // this order.
        var row = new Grid
        {
            Style = FindStaticResource("MudGridDataRow") as Style,
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(36)),
                new ColumnDefinition(new GridLength(2.5, GridUnitType.Star)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)),
            ColumnSpacing = 4,
        };

        var rowNumber = new Label
        {
            FontSize = 10,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill,
            BackgroundColor = Colors.Transparent,
            Padding = new Thickness(0, 4),
        };
        // RowNumber feeds both the visible number and the automation IDs, so RowNumber 3 gives
        // "TabWellDrillStringDescription3".
        rowNumber.SetBinding(Label.TextProperty, new Binding("RowNumber"));
        rowNumber.SetDynamicResource(Label.TextColorProperty, "MudTextMuted");

        var deleteBehavior = new DeleteRowFlyoutBehavior();
        deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, Localized("Survey_DeleteRow"));
        // source: this reads the command from the view's BindingContext instead of the row's own
        // context, which holds only the row's values such as RowNumber and Description.
        deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding("BindingContext.RemoveDrillStringRowCommand", source: this));
        rowNumber.Behaviors.Add(deleteBehavior);
        row.Children.Add(rowNumber);

        var description = new Entry
        {
            FontSize = 11,
            Style = FindStaticResource("MudSheetEntry") as Style,
        };
        Grid.SetColumn(description, 1);
        description.SetBinding(Entry.TextProperty, new Binding("Description"));
        // Read-only state is bound the same way, through the view, so every row follows one flag.
        description.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
        description.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellDrillStringDescription{0}"));
        description.SetBinding(SemanticProperties.DescriptionProperty, Localized("Col_Description"));
        row.Children.Add(description);

        row.Children.Add(CreateDrillStringUnitEntry(2, "Od", "TabWellDrillStringOd{0}", "Col_OdIn", "Pipe diameter"));
        row.Children.Add(CreateDrillStringUnitEntry(3, "Weight", "TabWellDrillStringWeight{0}", "Col_WtLbFt", "Line density"));
        row.Children.Add(CreateDrillStringUnitEntry(4, "Id", "TabWellDrillStringId{0}", "Col_IdIn", "Pipe diameter"));
        row.Children.Add(CreateDrillStringUnitEntry(5, "Length", "TabWellDrillStringLength{0}", "Col_LengthFt", "Length"));

        return row;
    }

    /// <summary>
    /// path names the row property bound to BaseTextProperty, automationIdFormat takes RowNumber as
    /// {0}, descriptionKey is a localization key, and quantity is set as given on QuantityProperty.
    /// </summary>
    private global::App.Client.Maui.Controls.UnitEntry CreateDrillStringUnitEntry(int column, string path, string automationIdFormat, string descriptionKey, string quantity)
    {
        var entry = new global::App.Client.Maui.Controls.UnitEntry
        {
            Keyboard = Keyboard.Numeric,
            FontSize = 11,
            Style = FindStaticResource("MudSheetEntry") as Style,
        };
        // Set before the bindings so the entry shows values with two decimal places.
        entry.SetValue(global::App.Client.Maui.Controls.UnitEntry.DisplayDecimalPlacesProperty, 2);
        Grid.SetColumn(entry, column);
        entry.SetBinding(global::App.Client.Maui.Controls.UnitEntry.BaseTextProperty, new Binding(path));
        entry.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
        entry.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: automationIdFormat));
        entry.SetBinding(SemanticProperties.DescriptionProperty, Localized(descriptionKey));
        entry.SetValue(global::App.Client.Maui.Controls.UnitEntry.QuantityProperty, quantity);
        return entry;
    }

    /// <summary>
    /// Calls the LocExtension markup extension directly, outside XAML, with no service provider,
    /// and returns the binding it provides for localized text.
    /// </summary>
    private static BindingBase Localized(string key) =>
        ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(null!);

}

#pragma warning restore CS1591
