/*
 * Scrolls the product list to a newly added inventory product so the row becomes visible.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
	private async void OnInventoryProductAdded(InventoryProductRow product)
	{
		// The scroll runs through the page's dispatcher, which places the UI work on its thread.
		await Dispatcher.DispatchAsync(() =>
			productList.ScrollTo(product, position: ScrollToPosition.MakeVisible, animate: true));
	}
}
