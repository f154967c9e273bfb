/*
 * Builds, in code, a section of two lists: solids-control equipment rows and time-distribution
 * rows. CreateSolidsAndTimeSection stacks two CollectionViews bound to the view model's SolidsRows
 * and TimeRows. Each list's template calls a row factory that lays out an equal-width grid,
 * filling it with Entry fields through AddEntry. The whole section is disabled while IsReadOnly is
 * true.
 */
using App.Client.Maui.ViewModels;
using App.Client.Maui.Converters;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views.Tabs;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PumpTabView : ContentView
{
	internal static View CreateSolidsAndTimeSection()
	{
		var section = new VerticalStackLayout { Spacing = 8 };
		// IsEnabled takes the inverse of IsReadOnly, so true makes the section, and the entries
		// inside it, uneditable.
		section.SetBinding(VisualElement.IsEnabledProperty,
			new Binding(nameof(PumpTabViewModel.IsReadOnly), converter: new InvertedBoolConverter()));

		var solidsList = new CollectionView
		{
			ItemTemplate = new DataTemplate(CreateSolidsRow)
		};
		solidsList.SetBinding(ItemsView.ItemsSourceProperty, nameof(PumpTabViewModel.SolidsRows));
		section.Add(solidsList);

		var timeList = new CollectionView
		{
			ItemTemplate = new DataTemplate(CreateTimeRow)
		};
		timeList.SetBinding(ItemsView.ItemsSourceProperty, nameof(PumpTabViewModel.TimeRows));
		section.Add(timeList);

		return section;
	}

	private static View CreateSolidsRow()
	{
		var grid = new Grid { ColumnSpacing = 4 };
		// Nine equal star columns: 0 row number, 1–4 entries, 5 equipment key label, 6–8 entries.
		for (var i = 0; i < 9; i++)
			grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

		var rowNumber = new Label { VerticalOptions = LayoutOptions.Center };
		rowNumber.SetBinding(Label.TextProperty, nameof(SolidsEquipmentRowVm.RowNumber));
		grid.Add(rowNumber, 0);

		AddEntry(grid, nameof(SolidsEquipmentRowVm.Equipment), 1);
		AddEntry(grid, nameof(SolidsEquipmentRowVm.Screen), 2);
		AddEntry(grid, nameof(SolidsEquipmentRowVm.Hours), 3);
		AddEntry(grid, nameof(SolidsEquipmentRowVm.CumulativeHours), 4);

		var equipmentKey = new Label { VerticalOptions = LayoutOptions.Center };
		equipmentKey.SetBinding(Label.TextProperty,
			new Binding(nameof(SolidsEquipmentRowVm.EquipmentKey), stringFormat: "{0}"));
		grid.Add(equipmentKey, 5);

		AddEntry(grid, nameof(SolidsEquipmentRowVm.ScreensRemaining), 6);
		AddEntry(grid, nameof(SolidsEquipmentRowVm.Underflow), 7);
		AddEntry(grid, nameof(SolidsEquipmentRowVm.Overflow), 8);

		return grid;
	}

	/// <summary>
	/// Two equal columns: operation in column 0, hours in column 1.
	/// </summary>
	private static View CreateTimeRow()
	{
		var grid = new Grid { ColumnSpacing = 4 };
		grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
		grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

		AddEntry(grid, nameof(TimeDistributionRowVm.Operation), 0);
		AddEntry(grid, nameof(TimeDistributionRowVm.Hours), 1);

		return grid;
	}

	/// <summary>
	/// Entry.Text binds two-way by default, so typing writes back to the row property named by
	/// path.
	/// </summary>
	private static void AddEntry(Grid grid, string path, int column)
	{
		var entry = new Entry();
		entry.SetBinding(Entry.TextProperty, path);
		grid.Add(entry, column);
	}
}
