/*
 * Subscribes the page's OnThemeChanged handler to theme and display-unit change events without
 * stacking duplicates, can remove it from both, and repaints the graphics view.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views;

public partial class RecapPage : ContentPage, IOverlayContentPage
{
    private void OnThemeOrUnitsChanged(object sender, EventArgs e)
    {
        // Removing before adding means repeated calls leave one subscription per event instead of
        // piling up handlers.
        MudAppTheme.Changed -= OnThemeChanged;
        MudAppTheme.Changed += OnThemeChanged;
        VeldaNex.Core.Engineering.DisplayUnits.Changed -= OnThemeChanged;
        VeldaNex.Core.Engineering.DisplayUnits.Changed += OnThemeChanged;
        graphicsView.Invalidate();
    }

    private void DetachThemeAndUnitsHandlers(object sender, EventArgs e)
    {
        MudAppTheme.Changed -= OnThemeChanged;
        VeldaNex.Core.Engineering.DisplayUnits.Changed -= OnThemeChanged;
    }

    private void RedrawCanvas() => graphicsView.Invalidate();
}
