/*
 * Loads the comparison view model's data, whether the page is shown as an overlay or appears
 * normally, and shows any load failure in an alert.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using App.Bootstrap;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views;

namespace App.Client.Maui.Views;

/// <summary>Side-by-side well comparison.</summary>
public partial class WellComparisonPage : ContentPage, IOverlayContentPage
{
    public WellComparisonPage(WellComparisonViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <summary>
    /// The query argument is ignored, and nothing loads if the binding context has been replaced by
    /// another type.
    /// </summary>
    public async Task OnOverlayShownAsync(System.Collections.Generic.IDictionary<string, object?>? query = null)
    {
        if (BindingContext is WellComparisonViewModel vm)
        {
            await vm.InitializeAsync();
        }
    }

    /// <summary>
    /// Because this method is async void, its exceptions cannot reach a caller, so the catch below
    /// must handle them.
    /// </summary>
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            await OnOverlayShownAsync();
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert("WellComparison_Loading", ex.Message, "Common_Close");
        }
    }
}
