/*
 * Shows the unit converter screen, binding it to the view model passed into its constructor.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class UnitConverterPage : ContentPage, IOverlayContentPage
{
    public UnitConverterPage(UnitConverterViewModel vm)
    {
        InitializeComponent();
        // Set after InitializeComponent so the XAML bindings resolve against this view model.
        BindingContext = vm;
    }

    /// <summary>
    /// Completes at once and ignores any query values.
    /// </summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null) => Task.CompletedTask;
}
