/*
 * Code-behind that binds the view model passed to its constructor and, when shown as an overlay,
 * calls that view model's OnShown, ignoring any query values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class ToolsHubPage : ContentPage, IOverlayContentPage
{
    public ToolsHubPage(ToolsHubViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // If BindingContext has since been replaced by another type, OnShown is skipped.
        if (BindingContext is ToolsHubViewModel viewModel)
        {
            viewModel.OnShown();
        }

        return Task.CompletedTask;
    }
}
