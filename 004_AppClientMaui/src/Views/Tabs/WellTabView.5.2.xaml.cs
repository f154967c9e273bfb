using App.Client.Maui.Localization;
using App.Client.Maui.ViewModels.Tabs;
namespace App.Client.Maui.Views.Tabs;

public partial class WellTabView : ContentView
{
	/// <summary>
	/// Row bindings read the item; lock state and options come from Root's BindingContext.
	/// </summary>
	public WellTabView()
	{
		InitializeComponent();
	}
}
