/*
 * A page that receives its view model through the constructor and, each time it is shown as an
 * overlay, starts that view model's load command.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class DashboardPage : ContentPage, IOverlayContentPage
{
    public DashboardPage(DashboardViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <inheritdoc />
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is DashboardViewModel vm)
            _ = vm.LoadCommand.ExecuteAsync(null);
        return Task.CompletedTask;
    }
}
