/*
 * Ties the tab's canvas redraws to theme and display-unit change events while the view is showing,
 * and drops those subscriptions when it disappears.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using VeldaNex.Core.Engineering;

namespace App.Client.Maui.Views.Tabs;

public partial class MudTabView : ContentView
{
    private void OnAppearing(object t, EventArgs u)
    {
        // Removing before adding keeps a single handler per event even when appearing fires twice
        // without a disappearing in between.
        MudAppTheme.Changed -= OnThemeOrUnitsChanged;
        MudAppTheme.Changed += OnThemeOrUnitsChanged;
        DisplayUnits.Changed -= OnThemeOrUnitsChanged;
        DisplayUnits.Changed += OnThemeOrUnitsChanged;
        graphicsView.Invalidate();
    }

    private void OnDisappearing(object t, EventArgs u)
    {
        MudAppTheme.Changed -= OnThemeOrUnitsChanged;
        DisplayUnits.Changed -= OnThemeOrUnitsChanged;
    }

    private void RedrawCanvas()
    {
        graphicsView.Invalidate();
    }
}
