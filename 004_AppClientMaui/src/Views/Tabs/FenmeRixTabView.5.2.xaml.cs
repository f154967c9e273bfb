/*
 * Builds the row template used inside this tab view: a seven-column grid with a name label, four
 * editable value entries and two result labels. Each control binds its own values to the row's
 * binding context, while commands and the read-only flag bind to BindingSourceView, which is
 * shared across rows. FindStyle looks up every style by key, first in that view's resources and
 * then in the application's.
 */
namespace App.Client.Maui.Views.Tabs;

using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using Strings = global::Resources.StringTable;

public partial class FenmeRixTabView : ContentView
{
    /// <summary>
    /// Hasiera eraiki
    /// </summary>
    public FenmeRixTabView()
    {
        // Loads the view's generated XAML content.
        InitializeComponent();
    }

    private sealed partial class ContentBuilder
    {
        /// <summary>
        /// Errenkada-txantiloiaren edukia eraiki: izena, lau balio-gelaxka eta bi emaitza.
        /// </summary>
        internal object BuildGrid3()
        {
            // After the 28-unit column 0, the remaining width is split into eight shares. For
            // example, at 828 wide, column 1 gets 300 and columns 2–6 get 100 each.
            var rowGrid = new Grid
            {
                Style = FindStyle(Strings.RowGridStyleKey()),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(28, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)),
            };

            // No column is set on the name label, so it sits in column 0.
            var nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, new Binding(Strings.RowNamePath()));
            nameLabel.Style = FindStyle(Strings.RowNameStyleKey());

            var deleteBehavior = new DeleteRowFlyoutBehavior();
            // The localized text is supplied as a binding built with Owner as the service
            // provider, not as a fixed string.
            var menuText = new LocExtension { Key = Strings.DeleteRowTextKey() };
            deleteBehavior.SetBinding(
                DeleteRowFlyoutBehavior.MenuTextProperty,
                ((IMarkupExtension<BindingBase>)menuText).ProvideValue(new XamlServiceProvider(Owner)));
            // The command comes from BindingSourceView, not from the row item, so every row calls
            // the same command.
            deleteBehavior.SetBinding(
                DeleteRowFlyoutBehavior.CommandProperty,
                new Binding(Strings.DeleteRowCommandPath(), source: BindingSourceView));
            nameLabel.Behaviors.Add(deleteBehavior);
            rowGrid.Children.Add(nameLabel);

            // Only the first entry keeps the default keyboard.
            AddSheetEntry(rowGrid, 1, Strings.FirstValuePath(), false);
            AddSheetEntry(rowGrid, 2, Strings.SecondValuePath(), true);
            AddSheetEntry(rowGrid, 3, Strings.ThirdValuePath(), true);
            AddSheetEntry(rowGrid, 4, Strings.FourthValuePath(), true);

            AddResultLabel(rowGrid, 5, Strings.FirstResultPath());
            AddResultLabel(rowGrid, 6, Strings.SecondResultPath());

            return rowGrid;
        }

        /// <summary>
        /// Adds an entry with a two-way binding, so edits are written back to the row item.
        /// </summary>
        private void AddSheetEntry(Grid grid, int column, string valuePath, bool withKeyboard)
        {
            var entry = new SheetEntry();
            Grid.SetColumn(entry, column);
            entry.SetBinding(Entry.TextProperty, new Binding(valuePath, BindingMode.TwoWay));
            if (withKeyboard)
            {
                // If the converted value is not a Keyboard, the "as" cast yields null.
                entry.Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(Strings.ValueKeyboardName()) as Keyboard;
            }
            entry.Style = FindStyle(Strings.SheetEntryStyleKey());
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(Strings.IsReadOnlyPath(), source: BindingSourceView));
            entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(Strings.RecalcCommandPath(), source: BindingSourceView));
            grid.Children.Add(entry);
        }

        private void AddResultLabel(Grid grid, int column, string valuePath)
        {
            var label = new Label();
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, new Binding(valuePath));
            label.Style = FindStyle(Strings.ResultLabelStyleKey());
            grid.Children.Add(label);
        }

        /// <summary>
        /// A style in the view's resources takes precedence over an application-level style with
        /// the same key. A found resource that is not a Style throws InvalidCastException.
        /// </summary>
        private Style FindStyle(string key)
        {
            if (BindingSourceView.Resources.TryGetValue(key, out var local))
            {
                return (Style)local;
            }

            // When there is no current application, the lookup falls through to
            // KeyNotFoundException.
            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out var shared))
            {
                return (Style)shared;
            }

            throw new KeyNotFoundException(key);
        }
    }
}
