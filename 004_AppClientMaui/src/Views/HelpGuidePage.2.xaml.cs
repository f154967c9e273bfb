/*
 * Shows the help guide page bound to its injected view model, with no extra work when shown as an
 * overlay.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class HelpGuidePage : ContentPage, IOverlayContentPage
{
    public HelpGuidePage(HelpGuideViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <summary>
    /// Returns a completed task and ignores any query passed in.
    /// </summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
        => Task.CompletedTask;
}
