using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

/// <summary>
/// Read-only 3D trajectory preview.
/// Export writes JSON; <see cref="Trajectory3DViewModel.PreviewUrl"/> is loaded into the web view.
/// </summary>
public partial class Trajectory3DPage : ContentPage, IOverlayContentPage
{
    public Trajectory3DPage(Trajectory3DViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is not Trajectory3DViewModel vm)
            return;
        // Refresh before reading PreviewUrl, so the web view loads the refreshed value.
        await vm.RefreshAsync();
        // A blank URL leaves whatever Source the web view already had.
        if (!string.IsNullOrWhiteSpace(vm.PreviewUrl))
            TrajectoryWeb.Source = vm.PreviewUrl;
    }
}
