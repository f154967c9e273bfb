/*
 * Builds one editable row of the package grid in code. The row is a five-column Grid whose
 * controls bind to the row's own binding context for package, unit, price, initial amount and tax.
 * The unit options and the delete command come from the page's binding context instead. Styles are
 * looked up by key, first in the page's resources and then in the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
	private Grid CreatePackageRow()
	{
		// The first column is star-sized and takes whatever width the fixed 110, 64, 52 and 32
		// columns leave, so the package name shrinks first on narrow screens.
		var row = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(110.0, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(64.0, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(52.0, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(32.0, GridUnitType.Absolute))
			},
			ColumnSpacing = 4.0,
			Padding = new Thickness(4.0, 2.0),
			MinimumHeightRequest = 32.0,
			BackgroundColor = Colors.Transparent
		};

		var deleteBehavior = new DeleteRowFlyoutBehavior();
		deleteBehavior.SetValue(DeleteRowFlyoutBehavior.MenuTextProperty, "Delete");
		// The source is the page itself, so the command resolves on the page's binding context,
		// not on the row item the other bindings use.
		deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding("BindingContext.RemovePackageCommand", source: this));
		row.Behaviors.Add(deleteBehavior);

		var packageEntry = new Entry();
		// The automation id follows the package name, so each row's name entry is identified by
		// its current text. The other controls share fixed ids across rows.
		packageEntry.SetBinding(Element.AutomationIdProperty, new Binding("Package"));
		SemanticProperties.SetDescription(packageEntry, "Package name");
		packageEntry.SetBinding(Entry.TextProperty, new Binding("Package"));
		packageEntry.Style = FindPackageRowStyle("MudSheetEntry");
		row.Children.Add(packageEntry);

		var unitPicker = new Picker { AutomationId = "WellEditPkgUnit" };
		Grid.SetColumn(unitPicker, 1);
		unitPicker.SetBinding(SemanticProperties.DescriptionProperty, Localized("Col_Unit"));
		unitPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("BindingContext.ProductUnitOptions", source: this));
		unitPicker.SetBinding(Picker.SelectedItemProperty, new Binding("Unit", BindingMode.TwoWay));
		unitPicker.Style = FindPackageRowStyle("MudSheetPicker");
		row.Children.Add(unitPicker);

		var priceEntry = new Entry { AutomationId = "WellEditPkgPrice", Keyboard = Keyboard.Numeric };
		Grid.SetColumn(priceEntry, 2);
		priceEntry.SetBinding(SemanticProperties.DescriptionProperty, Localized("Col_Price"));
		priceEntry.SetBinding(Entry.TextProperty, new Binding("PriceText"));
		priceEntry.Style = FindPackageRowStyle("MudSheetEntry");
		row.Children.Add(priceEntry);

		var initialEntry = new Entry { AutomationId = "WellEditPkgInitial", Keyboard = Keyboard.Numeric };
		Grid.SetColumn(initialEntry, 3);
		initialEntry.SetBinding(SemanticProperties.DescriptionProperty, Localized("Inv_Initial"));
		initialEntry.SetBinding(Entry.TextProperty, new Binding("InitialText"));
		initialEntry.Style = FindPackageRowStyle("MudSheetEntry");
		row.Children.Add(initialEntry);

		var taxCheck = new SquareCheck { AutomationId = "WellEditPkgTax" };
		Grid.SetColumn(taxCheck, 4);
		SemanticProperties.SetDescription(taxCheck, "Tax");
		taxCheck.SetBinding(SquareCheck.IsCheckedProperty, new Binding("Tax"));
		row.Children.Add(taxCheck);

		return row;
	}

	private Style? FindPackageRowStyle(string key)
	{
		// If the page lookup fails, the application lookup writes into the same value. When
		// Application.Current is null, the comparison with true is false and null is returned.
		if (Resources.TryGetValue(key, out var value) || Application.Current?.Resources.TryGetValue(key, out value) == true)
		{
			// A resource stored under the key that is not a Style also yields null, leaving the
			// control unstyled.
			return value as Style;
		}
		return null;
	}
}
