using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

/// <summary>
/// Code-behind for the full-page well editor overlay. Binds to a
/// <see cref="WellEditViewModel"/>, whose service, engineering and package
/// rows are edited on this page.
/// </summary>
public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    public WellEditPage(WellEditViewModel viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent so the controls built from XAML bind to this view model.
        BindingContext = viewModel;
    }
}
