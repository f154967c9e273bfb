/*
 * Builds the row template for the cased hole table in the well tab by giving a named
 * CollectionView an item template that lays out eight columns, one grid per row. Bindings without
 * a source resolve against each row item's own properties, such as RowNumber, Od or Shoe.
 * Read-only state and the row-removal command are bound with this view as source, so they follow
 * the view's BindingContext rather than the row's. Styles are looked up in the view's resources
 * first and then the application's, and captions come from localized bindings made by LocBinding.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.ViewModels;
using App.Client.Maui.ViewModels.GlobalViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace App.Client.Maui.Views.Tabs;

public partial class WellTabView : ContentView
{
    /// <summary>
    /// Only assigns the template; if no element named CasedHoleRows exists, or it is not a
    /// CollectionView, the method returns without changing anything.
    /// </summary>
    private void BuildCasedHoleSchematic(ObservableCollection<CasedHoleModel> items)
    {
        if (this.FindByName("CasedHoleRows") is not CollectionView cv)
            return;

        // The factory runs each time the collection view needs a new row view, so each created row
        // gets its own controls and binding instances.
        cv.ItemTemplate = new DataTemplate(() =>
        {
            // With star sizing, the width left after the 36-unit column and seven 4-unit gaps is
            // split into 8.5 parts; at a width of 914 that leaves 850, so the description gets 250
            // and each of the six other columns gets 100.
            var grid = new Grid
            {
                Style = (Style)FindStaticResource("MudGridDataRow"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(36) },    // Row #
                    new ColumnDefinition { Width = new GridLength(2.5, GridUnitType.Star) }, // Description
                    new ColumnDefinition { Width = GridLength.Star },       // Od
                    new ColumnDefinition { Width = GridLength.Star },       // Weight
                    new ColumnDefinition { Width = GridLength.Star },       // Id
                    new ColumnDefinition { Width = GridLength.Star },       // Top
                    new ColumnDefinition { Width = GridLength.Star },       // Shoe
                    new ColumnDefinition { Width = GridLength.Star },       // Length
                },
                ColumnSpacing = 4,
            };

            var rowN = new Label
            {
                FontSize = 10,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Colors.Transparent,
                Padding = new Thickness(0, 4)
            };
            // The row number label sits in column 0 by default, since no column is set on it.
            rowN.SetBinding(Label.TextProperty, new Binding("RowNumber"));
            // A dynamic resource keeps the muted text color in step if the resource is replaced at
            // runtime, for example on a theme change.
            rowN.SetDynamicResource(Label.TextColorProperty, "MudTextMuted");
            var deleteBehavior = new DeleteRowFlyoutBehavior();
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, LocBinding("Survey_DeleteRow"));
            // Inside the template the BindingContext is the row item, so binding with source this
            // reaches the view's own view model for the remove command.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty,
                new Binding("BindingContext.RemoveCasedHoleRowCommand", source: this));
            rowN.Behaviors.Add(deleteBehavior);
            grid.Children.Add(rowN);

            var desc = new Entry
            {
                Style = (Style)FindStaticResource("MudSheetEntry"),
                FontSize = 11,
            };
            desc.SetBinding(Entry.TextProperty, new Binding("Description"));
            // Every editable column binds IsReadOnly the same way, so one view-level flag locks
            // the whole table.
            desc.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            // The automation id is built from the row number; row 3 yields
            // TabWellCasedHoleDescription3, giving UI tests a stable id per cell.
            desc.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellCasedHoleDescription{0}"));
            desc.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_Description"));
            Grid.SetColumn(desc, 1);
            grid.Children.Add(desc);

            // Numeric columns bind BaseText rather than Text and carry a Quantity name; OD and ID
            // share the Pipe diameter quantity, while Top, Shoe and Length use Length.
            var od = new UnitEntry
            {
                Style = (Style)FindStaticResource("MudSheetEntry"),
                DisplayDecimalPlaces = 2,
                Keyboard = Keyboard.Numeric,
                FontSize = 11,
                Quantity = "Pipe diameter",
            };
            Grid.SetColumn(od, 2);
            od.SetBinding(UnitEntry.BaseTextProperty, new Binding("Od"));
            od.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            od.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellCasedHoleOd{0}"));
            od.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_OdIn"));
            grid.Children.Add(od);

            var weight = new UnitEntry
            {
                Style = (Style)FindStaticResource("MudSheetEntry"),
                DisplayDecimalPlaces = 2,
                Keyboard = Keyboard.Numeric,
                FontSize = 11,
                Quantity = "Line density",
            };
            Grid.SetColumn(weight, 3);
            weight.SetBinding(UnitEntry.BaseTextProperty, new Binding("Weight"));
            weight.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            weight.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellCasedHoleWeight{0}"));
            weight.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_WtLbFt"));
            grid.Children.Add(weight);

            var id = new UnitEntry
            {
                Style = (Style)FindStaticResource("MudSheetEntry"),
                DisplayDecimalPlaces = 2,
                Keyboard = Keyboard.Numeric,
                FontSize = 11,
                Quantity = "Pipe diameter",
            };
            Grid.SetColumn(id, 4);
            id.SetBinding(UnitEntry.BaseTextProperty, new Binding("Id"));
            id.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            id.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellCasedHoleId{0}"));
            id.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_IdIn"));
            grid.Children.Add(id);

            var top = new UnitEntry
            {
                Style = (Style)FindStaticResource("MudSheetEntry"),
                DisplayDecimalPlaces = 2,
                Keyboard = Keyboard.Numeric,
                FontSize = 11,
                Quantity = "Length",
            };
            Grid.SetColumn(top, 5);
            top.SetBinding(UnitEntry.BaseTextProperty, new Binding("Top"));
            top.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            top.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellCasedHoleTop{0}"));
            top.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_TopFt"));
            grid.Children.Add(top);

            var shoe = new UnitEntry
            {
                Style = (Style)FindStaticResource("MudSheetEntry"),
                DisplayDecimalPlaces = 2,
                Keyboard = Keyboard.Numeric,
                FontSize = 11,
                Quantity = "Length",
            };
            Grid.SetColumn(shoe, 6);
            shoe.SetBinding(UnitEntry.BaseTextProperty, new Binding("Shoe"));
            shoe.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
            shoe.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellCasedHoleShoe{0}"));
            shoe.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_ShoeFt"));
            grid.Children.Add(shoe);

            // Length is fixed as read-only with the calc style and has no IsReadOnly binding or
            // numeric keyboard, so its value only ever comes from the row's Length property.
            var length = new UnitEntry
            {
                Style = (Style)FindStaticResource("MudCalcEntry"),
                IsReadOnly = true,
                DisplayDecimalPlaces = 2,
                FontSize = 11,
                Quantity = "Length",
            };
            Grid.SetColumn(length, 7);
            length.SetBinding(UnitEntry.BaseTextProperty, new Binding("Length"));
            length.SetBinding(Element.AutomationIdProperty, new Binding("RowNumber", stringFormat: "TabWellCasedHoleLength{0}"));
            length.SetBinding(SemanticProperties.DescriptionProperty, LocBinding("Col_LengthFt"));
            grid.Children.Add(length);

            return grid;
        });
    }

    /// <summary>
    /// Checks the view's own resources before the application's, so a local entry overrides an
    /// app-wide one with the same key; returns null when neither has it. Callers cast the result to
    /// Style, which throws if the key maps to a non-Style value.
    /// </summary>
    private object? FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current?.Resources.TryGetValue(key, out value) == true)
            return value;
        return null;
    }

    /// <summary>
    /// Each call makes a fresh LocExtension and service provider, so every control gets its own
    /// binding object rather than a shared one.
    /// </summary>
    private static BindingBase LocBinding(string key) =>
        ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(new XamlServiceProvider());
}
