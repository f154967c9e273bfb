/*
 * Builds in code the row and tab views this workspace uses to show output data. Two static
 * factories return detail-row grids whose cells bind to properties of whatever object becomes each
 * row's binding context. The instance factory returns a tab-strip item whose look and tap command
 * read this view's BindingContext, so it needs the view instance. Styles and converters come
 * through FindStaticResource, which throws if a key is missing.
 */
namespace App.Client.Maui.Views {
	using System.Collections.Generic;
	using Microsoft.Maui;
	using Microsoft.Maui.Controls;
	using App.Client.Maui.Controls;

	public partial class OutputWorkspaceView : ContentView {

		/// <summary>
		/// Five columns: the star name column takes what is left after the fixed 56, 64, 64 and 72
		/// units. For example, at 400 wide, minus 8 for horizontal padding, the name gets 392 - 256
		/// = 136.
		/// </summary>
		private static object CreateTransientDetailRow() {
			var grid = new Grid();
			grid.ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(56, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(64, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(64, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(72, GridUnitType.Absolute)));
			grid.Padding = new Thickness(4, 2);

			// No column is set, so the name sits in column 0. Tail truncation keeps long names on
			// one line inside the star column.
			var nameLabel = new Label();
			nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
			nameLabel.FontSize = 11;
			// A dynamic resource, unlike a one-time lookup, lets the color follow later changes to
			// the theme resource.
			nameLabel.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
			nameLabel.LineBreakMode = LineBreakMode.TailTruncation;
			grid.Children.Add(nameLabel);

			var unitLabel = new Label();
			Grid.SetColumn(unitLabel, 1);
			unitLabel.SetBinding(Label.TextProperty, new Binding("Unit"));
			unitLabel.FontSize = 11;
			unitLabel.SetDynamicResource(Label.TextColorProperty, "MudTextSecondary");
			grid.Children.Add(unitLabel);

			var usageLabel = new Label();
			Grid.SetColumn(usageLabel, 2);
			usageLabel.SetBinding(Label.TextProperty, new Binding("Usage"));
			usageLabel.FontSize = 11;
			usageLabel.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
			usageLabel.HorizontalTextAlignment = TextAlignment.End;
			grid.Children.Add(usageLabel);

			// Price and cost use UnitLabel bound through BaseTextProperty instead of Text, with
			// IsMoneyProperty set to true. Usage and unit stay plain Labels.
			var priceLabel = new UnitLabel();
			Grid.SetColumn(priceLabel, 3);
			priceLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("Price"));
			priceLabel.FontSize = 11;
			priceLabel.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
			priceLabel.HorizontalTextAlignment = TextAlignment.End;
			priceLabel.SetValue(UnitLabel.IsMoneyProperty, true);
			grid.Children.Add(priceLabel);

			var costLabel = new UnitLabel();
			Grid.SetColumn(costLabel, 4);
			costLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("Cost"));
			costLabel.FontSize = 11;
			costLabel.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
			costLabel.HorizontalTextAlignment = TextAlignment.End;
			costLabel.SetValue(UnitLabel.IsMoneyProperty, true);
			grid.Children.Add(costLabel);

			return grid;
		}

		/// <summary>
		/// Four columns: the star group column, then fixed 84, 84 and 76 units (244 in total) for
		/// daily cost, cumulative and percent.
		/// </summary>
		private static object CreateGroupedDetailRow() {
			var grid = new Grid();
			grid.ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(84, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(84, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(76, GridUnitType.Absolute)));
			grid.Padding = new Thickness(4, 2);

			// Unlike the name cell in the other row, the group label sets no truncation mode.
			var groupLabel = new Label();
			groupLabel.SetBinding(Label.TextProperty, new Binding("Group"));
			groupLabel.FontSize = 11;
			groupLabel.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
			grid.Children.Add(groupLabel);

			var dailyCostLabel = new UnitLabel();
			Grid.SetColumn(dailyCostLabel, 1);
			dailyCostLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("DailyCost"));
			dailyCostLabel.FontSize = 11;
			dailyCostLabel.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
			dailyCostLabel.HorizontalTextAlignment = TextAlignment.End;
			dailyCostLabel.SetValue(UnitLabel.IsMoneyProperty, true);
			grid.Children.Add(dailyCostLabel);

			var cumulativeLabel = new UnitLabel();
			Grid.SetColumn(cumulativeLabel, 2);
			cumulativeLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("Cumulative"));
			cumulativeLabel.FontSize = 11;
			cumulativeLabel.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
			cumulativeLabel.HorizontalTextAlignment = TextAlignment.End;
			cumulativeLabel.SetValue(UnitLabel.IsMoneyProperty, true);
			grid.Children.Add(cumulativeLabel);

			// Percent is a plain Label bound to Text, not a UnitLabel, so no money flag applies.
			var percentLabel = new Label();
			Grid.SetColumn(percentLabel, 3);
			percentLabel.SetBinding(Label.TextProperty, new Binding("Percent"));
			percentLabel.FontSize = 11;
			percentLabel.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
			percentLabel.HorizontalTextAlignment = TextAlignment.End;
			grid.Children.Add(percentLabel);

			return grid;
		}

		private object CreateOutputTabItem() {
			var border = new Border();
			// The cast and the lookup fail with an exception if the key is absent or holds
			// something other than a Style.
			border.Style = (Style)FindStaticResource("MudTabStripItem");
			// Source this makes the first binding read the view's BindingContext rather than the
			// tab item's own. The converter gets the selected tab and this item's Code, with the
			// parameter choosing the background or foreground result.
			border.SetBinding(VisualElement.BackgroundColorProperty, new MultiBinding {
				Converter = (IMultiValueConverter)FindStaticResource("TabStripAppearanceConverter"),
				ConverterParameter = "background",
				Bindings = { new Binding("BindingContext.SelectedOutputTab", source: this), new Binding("Code") }
			});

			var tapGesture = new TapGestureRecognizer();
			// The command comes from the view's context, and the tapped item's Code is passed as
			// its parameter.
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectOutputTabCommand", source: this));
			tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("Code"));
			border.GestureRecognizers.Add(tapGesture);

			var tabLabel = new Label();
			tabLabel.SetBinding(Label.TextProperty, new Binding("Label"));
			tabLabel.FontSize = 12;
			tabLabel.HorizontalOptions = LayoutOptions.Center;
			tabLabel.VerticalOptions = LayoutOptions.Center;
			// This uses the same two inputs as the background binding, so text color and
			// background stay in step when the selection changes.
			tabLabel.SetBinding(Label.TextColorProperty, new MultiBinding {
				Converter = (IMultiValueConverter)FindStaticResource("TabStripAppearanceConverter"),
				ConverterParameter = "foreground",
				Bindings = { new Binding("BindingContext.SelectedOutputTab", source: this), new Binding("Code") }
			});

			border.Content = tabLabel;
			return border;
		}

		/// <summary>
		/// Only this view's own dictionary and then the application's are searched. Resources on
		/// parent pages or layouts are not consulted.
		/// </summary>
		private object FindStaticResource(string key) {
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
