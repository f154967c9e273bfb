/*
 * Binds an injected option picker view model to the page and initializes it each time the overlay
 * shows the page.
 */
using App.Client.Maui.Services;

namespace App.Client.Maui.Views;

public partial class OptionPickerPage : IOverlayContentPage
{
    public OptionPickerPage(ViewModels.OptionPickerViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <summary>
    /// The query argument is ignored, and any other binding context is skipped without error.
    /// </summary>
    public Task OnOverlayShownAsync(System.Collections.Generic.IDictionary<System.String, Object?>? query = null)
    {
        (BindingContext as ViewModels.OptionPickerViewModel)?.Initialize();
        return Task.CompletedTask;
    }
}
