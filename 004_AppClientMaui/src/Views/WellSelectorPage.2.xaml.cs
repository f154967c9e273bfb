/*
 * Binds the injected view model as this page's context and has it initialize itself each time the
 * page is shown as an overlay.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views
{
    public partial class WellSelectorPage : ContentPage, IOverlayContentPage
    {
        public WellSelectorPage(WellSelectorViewModel vm)
        {
            InitializeComponent();

            BindingContext = vm;
        }

        public async Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
        {
            // Initialization is skipped if BindingContext has since been replaced by an object of
            // another type.
            if (BindingContext is WellSelectorViewModel vm)
                await vm.InitializeAsync();
        }
    }
}
