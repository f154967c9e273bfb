/*
 * Code-behind for a floating overlay page that binds its view model, fills a host with a
 * recap-and-transfer section, refreshes on each showing, and lets the user drag or close the
 * window.
 */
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
        // Must follow InitializeComponent, which creates RecapTransferHost from the XAML.
        RecapTransferHost.Content = BuildRecapAndTransferSection();
    }

    /// <summary>
    /// The query is ignored.
    /// </summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        (BindingContext as OutputHubViewModel)?.Refresh();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Translation saved at drag start; TotalX and TotalY are cumulative, so start 10 plus TotalX
    /// 25 places the window at 35.
    /// </summary>
    private double _panStartX, _panStartY;

    /// <summary>Dragging the floating window moves it by the pan's offset from where the drag started.</summary>
    private void OnOuterContainerPanUpdated(object? sender, PanUpdatedEventArgs e)
    {
        switch (e.StatusType)
        {
            case GestureStatus.Started:
                _panStartX = OuterContainer.TranslationX;
                _panStartY = OuterContainer.TranslationY;
                break;
            case GestureStatus.Running:
                OuterContainer.TranslationX = _panStartX + e.TotalX;
                OuterContainer.TranslationY = _panStartY + e.TotalY;
                break;
        }
    }

    private void OnClose(object? sender, EventArgs e) => (BindingContext as OutputHubViewModel)?.CloseCommand.Execute(null);
}
