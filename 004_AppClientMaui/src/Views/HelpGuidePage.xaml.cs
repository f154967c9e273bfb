/*
 * Shows a help guide page bound to an injected view model, needing no work when shown as an
 * overlay.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using System.Collections.Generic;

namespace App.Client.Maui.Views;

public partial class HelpGuidePage : ContentPage, IOverlayContentPage
{
    public HelpGuidePage(HelpGuideViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <summary>
    /// Ignores any query and completes at once, since showing the page needs no setup.
    /// </summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
        => Task.CompletedTask;
}
