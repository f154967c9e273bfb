/*
 * Binds the injected view model, then sets the page content to the view that BuildContent returns.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
    public SettingsPage(SettingsViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
        Content = BuildContent();
    }

    /// <summary>
    /// Ignores the query and returns an already completed task, so showing the overlay does nothing
    /// here.
    /// </summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null) => Task.CompletedTask;
}
