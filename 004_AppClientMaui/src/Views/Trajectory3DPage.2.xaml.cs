/*
 * Shows a trajectory preview in a web view; each time the page is shown as an overlay, it
 * refreshes its view model and then loads that model's preview URL.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Client.Maui.Views;

public partial class Trajectory3DPage : ContentPage, IOverlayContentPage
{
    public Trajectory3DPage(Trajectory3DViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is Trajectory3DViewModel vm)
        {
            await vm.RefreshAsync();
            // A blank URL skips the assignment, so the web view keeps whatever source it already
            // had.
            if (!string.IsNullOrWhiteSpace(vm.PreviewUrl))
            {
                TrajectoryWeb.Source = vm.PreviewUrl;
            }
        }
    }
}
