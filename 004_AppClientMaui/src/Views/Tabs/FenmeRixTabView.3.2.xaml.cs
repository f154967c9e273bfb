/*
 * Builds, in code, one detail row of the tab's sheet as a twelve-column grid. Each cell's value
 * binds to the row's own binding context, while option lists, commands and IsActiveTab bind to
 * BindingSourceView. BuildGrid2 creates the cells in column order. It passes every SheetEntry and
 * UnitEntry through BindSheetEntry so they share the same read-only and recalc bindings. It
 * resolves styles and the picker's converter by key through LookupResource.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Views.Tabs
{
	public partial class FenmeRixTabView : ContentView
	{
		private sealed partial class ContentBuilder
		{
			/// <summary>
			/// Creates a fresh Grid with fresh controls and behaviors on each call, so no two rows
			/// share control instances.
			/// </summary>
			internal object BuildGrid2()
			{
				var rowGrid = new Grid();
				rowGrid.SetValue(VisualElement.StyleProperty, LookupResource("AppBg"));
				// The first column is fixed at 28 units; the other eleven split the remaining
				// width by their star weights, which sum to 16.1. For example, on an 834-unit-wide
				// grid, 806 units remain and column 1 gets 806 × 2.4 / 16.1 ≈ 120.
				rowGrid.ColumnDefinitions = new ColumnDefinitionCollection(
					new ColumnDefinition(new GridLength(28, GridUnitType.Absolute)),
					new ColumnDefinition(new GridLength(2.4, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1.7, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1.3, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1.3, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1.3, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1.5, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(0.9, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1.3, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1.2, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(2.4, GridUnitType.Star)));

				// No Grid.Column is set, so the label takes the default column 0, the fixed
				// 28-unit column.
				var nameLabel = new Label();
				nameLabel.SetBinding(Label.TextProperty, new Binding("ItemName"));
				nameLabel.SetValue(VisualElement.StyleProperty, LookupResource("DataCell"));
				// The flyout's menu text comes from the localization key "Del", obtained by
				// calling ProvideValue with no service provider. Its command binds to
				// BindingSourceView, not to the row item.
				var deleteBehavior = new DeleteRowFlyoutBehavior();
				var menuText = new LocExtension();
				menuText.Key = "Del";
				deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, ((IMarkupExtension<BindingBase>)menuText).ProvideValue(null));
				deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding("DeleteDetailRowCommand", source: BindingSourceView));
				nameLabel.Behaviors.Add(deleteBehavior);
				rowGrid.Children.Add(nameLabel);

				var designationEntry = new SheetEntry();
				designationEntry.SetValue(Grid.ColumnProperty, 1);
				// TwoWay binding writes each edit back to the row item's Designation property.
				designationEntry.SetBinding(Entry.TextProperty, new Binding("Designation", BindingMode.TwoWay));
				designationEntry.SetValue(VisualElement.StyleProperty, LookupResource("SheetEntry"));
				BindSheetEntry(designationEntry);
				rowGrid.Children.Add(designationEntry);

				var groupPicker = new Picker();
				groupPicker.SetValue(Grid.ColumnProperty, 2);
				// The option list comes from BindingSourceView and is shared by all rows, while
				// the selection is stored TwoWay on the row's own DetailGroup.
				groupPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("DetailGroupOptions", source: BindingSourceView));
				groupPicker.SetBinding(Picker.SelectedItemProperty, new Binding("DetailGroup", BindingMode.TwoWay));
				groupPicker.SetValue(VisualElement.StyleProperty, LookupResource("SheetPicker"));
				groupPicker.SetValue(Picker.FontSizeProperty, 11d);
				// If the converter key is not found, LookupResource returns null. The cast then
				// gives a null converter, and IsActiveTab reaches IsEnabled unconverted.
				groupPicker.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsActiveTab", converter: (IValueConverter)LookupResource("GetProperty_Value_Converter"), source: BindingSourceView));
				rowGrid.Children.Add(groupPicker);

				var serialEntry = new SheetEntry();
				serialEntry.SetValue(Grid.ColumnProperty, 3);
				serialEntry.SetBinding(Entry.TextProperty, new Binding("SerialAssetNo", BindingMode.TwoWay));
				serialEntry.Keyboard = Keyboard.Default;
				serialEntry.SetValue(VisualElement.StyleProperty, LookupResource("SheetEntry"));
				BindSheetEntry(serialEntry);
				rowGrid.Children.Add(serialEntry);

				var serviceTagEntry = new SheetEntry();
				serviceTagEntry.SetValue(Grid.ColumnProperty, 4);
				serviceTagEntry.SetBinding(Entry.TextProperty, new Binding("ServiceTag", BindingMode.TwoWay));
				serviceTagEntry.Keyboard = Keyboard.Default;
				serviceTagEntry.SetValue(VisualElement.StyleProperty, LookupResource("SheetEntry"));
				BindSheetEntry(serviceTagEntry);
				rowGrid.Children.Add(serviceTagEntry);

				var serviceNumberEntry = new SheetEntry();
				serviceNumberEntry.SetValue(Grid.ColumnProperty, 5);
				serviceNumberEntry.SetBinding(Entry.TextProperty, new Binding("ServiceEightDigit", BindingMode.TwoWay));
				serviceNumberEntry.Keyboard = Keyboard.Default;
				serviceNumberEntry.SetValue(VisualElement.StyleProperty, LookupResource("SheetEntry"));
				BindSheetEntry(serviceNumberEntry);
				rowGrid.Children.Add(serviceNumberEntry);

				// UnitEntry binds BaseText rather than Entry.Text. Its Quantity is set to the
				// literal string "Unit", so the value is not bound.
				var amountEntry = new UnitEntry();
				amountEntry.SetValue(Grid.ColumnProperty, 6);
				amountEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding("DecimalAmount", BindingMode.TwoWay));
				amountEntry.Keyboard = Keyboard.Default;
				amountEntry.SetValue(VisualElement.StyleProperty, LookupResource("SheetEntry"));
				BindSheetEntry(amountEntry);
				amountEntry.SetValue(UnitEntry.QuantityProperty, "Unit");
				rowGrid.Children.Add(amountEntry);

				var valueEntry = new UnitEntry();
				valueEntry.SetValue(Grid.ColumnProperty, 7);
				valueEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding("DetailValue", BindingMode.TwoWay));
				valueEntry.Keyboard = Keyboard.Default;
				valueEntry.SetValue(VisualElement.StyleProperty, LookupResource("SheetEntry"));
				BindSheetEntry(valueEntry);
				valueEntry.SetValue(UnitEntry.QuantityProperty, "Unit");
				rowGrid.Children.Add(valueEntry);

				// Uses the default binding mode, so DetailQuantity is only shown and never edited
				// from this cell.
				var quantityLabel = new Label();
				quantityLabel.SetValue(Grid.ColumnProperty, 8);
				quantityLabel.SetBinding(Label.TextProperty, new Binding("DetailQuantity"));
				quantityLabel.SetValue(VisualElement.StyleProperty, LookupResource("DataCellMoney"));
				rowGrid.Children.Add(quantityLabel);

				// Quantity is set to the literal "Lv" here, unlike the "Unit" used on the two
				// entries.
				var unitPriceLabel = new UnitLabel();
				unitPriceLabel.SetValue(Grid.ColumnProperty, 9);
				unitPriceLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("DetailUnitPrice"));
				unitPriceLabel.SetValue(VisualElement.StyleProperty, LookupResource("DataCellMoney"));
				unitPriceLabel.SetValue(UnitLabel.QuantityProperty, "Lv");
				rowGrid.Children.Add(unitPriceLabel);

				var totalLabel = new UnitLabel();
				totalLabel.SetValue(Grid.ColumnProperty, 10);
				totalLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("DetailAmount"));
				totalLabel.SetValue(VisualElement.StyleProperty, LookupResource("DataCellMoney"));
				// IsMoney is set only on this cell; the unit price cell leaves it at its default.
				totalLabel.SetValue(UnitLabel.IsMoneyProperty, true);
				rowGrid.Children.Add(totalLabel);

				var descriptionEntry = new SheetEntry();
				descriptionEntry.SetValue(Grid.ColumnProperty, 11);
				descriptionEntry.SetBinding(Entry.TextProperty, new Binding("DetailDescription", BindingMode.TwoWay));
				descriptionEntry.SetValue(VisualElement.StyleProperty, LookupResource("SheetEntry"));
				BindSheetEntry(descriptionEntry);
				rowGrid.Children.Add(descriptionEntry);

				return rowGrid;
			}

			/// <summary>
			/// Typed as BindableObject, so it serves both SheetEntry and UnitEntry. IsReadOnly
			/// follows IsActiveTab directly with no converter, unlike the picker's IsEnabled.
			/// </summary>
			private void BindSheetEntry(BindableObject entry)
			{
				entry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsActiveTab", source: BindingSourceView));
				entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("RecalcDetailCommand", source: BindingSourceView));
			}

			/// <summary>
			/// Keys defined in BindingSourceView's resources take precedence over the
			/// application's. Application.Current is checked for null before its resources are
			/// read.
			/// </summary>
			private object LookupResource(string key)
			{
				if (BindingSourceView.Resources.TryGetValue(key, out var value))
					return value;
				if (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out value))
					return value;
				// Returns null when neither resource set has the key, so callers may apply a null
				// style or converter.
				return null;
			}
		}
	}
}
