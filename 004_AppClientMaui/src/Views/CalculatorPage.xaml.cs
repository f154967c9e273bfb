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

    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is not CalculatorViewModel vm) return Task.CompletedTask;

        string? toolId = null;
        if (query is not null && query.TryGetValue("toolId", out var raw))
            toolId = raw?.ToString();

        // A toolId in the query always reloads the tool (with the field values the query holds, if any). Without one, existing fields are kept,
        // and an empty screen reopens its last tool or annular velocity.
        if (!string.IsNullOrWhiteSpace(toolId))
            vm.Initialize(toolId, query!.TryGetValue("values", out var values) ? values as IReadOnlyDictionary<string, double> : null);
        else if (vm.Fields.Count == 0)
            vm.Initialize(string.IsNullOrWhiteSpace(vm.ToolId) ? "annular-velocity" : vm.ToolId);

        return Task.CompletedTask;
    }
}
