namespace App.Client.Maui.Views;

/// <summary>
/// MudPro-style tool launcher — lists engineering tools by category.
/// </summary>
public partial class ToolsHubPage : Microsoft.Maui.Controls.ContentPage,
    global::App.Client.Maui.Services.IOverlayContentPage
{
    /// <summary>
    /// Initializes the page and binds it to its view model.
    /// </summary>
    public ToolsHubPage(global::App.Client.Maui.ViewModels.ToolsHubViewModel vm)
    {
        InitializeComponent();
        // Card Open buttons reach OpenToolCommand through HubHost's inherited binding context.
        BindingContext = vm;
    }

    /// <inheritdoc />
    public System.Threading.Tasks.Task OnOverlayShownAsync(System.Collections.Generic.IDictionary<string, object>? query = null)
    {
        // OnShown runs only while the binding context is the tools view model; otherwise nothing
        // happens.
        if (BindingContext is global::App.Client.Maui.ViewModels.ToolsHubViewModel vm)
        {
            vm.OnShown();
        }
        return System.Threading.Tasks.Task.CompletedTask;
    }
}
