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
        BindingContext = vm;
        RecapTransferHost.Content = BuildRecapAndTransferSection();
    }

    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        (BindingContext as OutputHubViewModel)?.Refresh();
        return Task.CompletedTask;
    }

    private void OnRefreshClicked(object? sender, EventArgs e) => (BindingContext as OutputHubViewModel)?.Refresh();

    private void OnClose(object? sender, EventArgs e) => (BindingContext as OutputHubViewModel)?.CloseCommand.Execute(null);
}
