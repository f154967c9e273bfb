using System.Collections.Generic;
using System.Threading.Tasks;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

/// <summary>
/// Well selector page: search field, compact list rows and an action footer.
///
/// Stays code-behind-free: rows render <c>WellSelectorRowVm</c>; the filter box
/// binds to <c>FilterText</c>; the list binds to the filtered <c>Wells</c>.
/// </summary>
public partial class WellSelectorPage : IOverlayContentPage
{
    /// <summary>
    /// Never reset; later shows reuse the first load.
    /// </summary>
    private bool _loaded;

    public WellSelectorPage(WellSelectorViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object?>? query = null)
    {
        if (_loaded) return;
        // Set before the await, so a show arriving mid-load skips InitializeAsync instead of
        // loading twice.
        _loaded = true;
        if (BindingContext is WellSelectorViewModel vm)
            await vm.InitializeAsync();
    }
}
