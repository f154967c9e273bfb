using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OutputHubPage : ContentPage, IOverlayContentPage
{
    public OutputHubPage(OutputHubViewModel vm)
    {
        InitializeComponent();
        // The explicit source ties tab bar visibility to the view model, independent of
        // BindingContext.
        this.SetBinding(Shell.TabBarIsVisibleProperty, new Binding(nameof(OutputHubViewModel.IsShellChromeVisible), source: vm));
        BindingContext = vm;
    }
}
