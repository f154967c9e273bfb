/*
 * Hosts a calculator view model and, when shown as an overlay, picks which tool to initialize from
 * the query or from the model's own state.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class CalculatorPage : ContentPage, IOverlayContentPage
{
    public CalculatorPage(CalculatorViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public Task OnOverlayShownAsync(IDictionary<string, object?>? query = null)
    {
        if (BindingContext is not CalculatorViewModel vm)
        {
            return Task.CompletedTask;
        }

        string? toolId = null;
        if (query is not null &&
            query.TryGetValue(CommonOverlayQueryParameters.ToolId, out var toolIdValue))
        {
            toolId = toolIdValue?.ToString();
        }

        // A query tool id always reinitializes; otherwise only empty Fields trigger setup, using
        // the stored ToolId or "volume", so reshowing the overlay leaves existing fields
        // untouched.
        if (!string.IsNullOrWhiteSpace(toolId))
        {
            vm.Initialize(toolId);
        }
        else if (vm.Fields.Count == 0)
        {
            vm.Initialize(string.IsNullOrWhiteSpace(vm.ToolId) ? "volume" : vm.ToolId);
        }

        return Task.CompletedTask;
    }
}
