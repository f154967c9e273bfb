/*
 * Code-behind whose constructor only builds the view's XAML-declared content.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Views.Tabs;

public partial class RemarksTabView
{
	public RemarksTabView()
	{
		// Named XAML elements stay null until this generated call runs.
		this.InitializeComponent();
	}
}
