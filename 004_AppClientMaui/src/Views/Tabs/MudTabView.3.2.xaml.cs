/*
 * Runs when the view gets a MudTabViewModel as its binding context. If the spec or calculation
 * picker's selected index is unset or past the end of that view model's options, it is reset to
 * the first item. A shared _sync flag makes each step return early while another step is running.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System.Linq;

namespace App.Client.Maui.Views.Tabs;

public partial class MudTabView : ContentView
{
    private bool _sync;

    public MudTabView()
    {
        InitializeComponent();

        BindingContextChanged += (_, _) =>
        {
            if (BindingContext is MudTabViewModel vm)
                BootstrapSync(vm);
        };
    }

    private void BootstrapSync(MudTabViewModel vm)
    {
        SyncSpecPicker(vm);
        SyncCalculationPicker(vm);
    }

    private void SyncSpecPicker(MudTabViewModel vm)
    {
        // Re-entry guard, in case setting SelectedIndex leads back into a sync step.
        if (_sync) return;
        _sync = true;
        var keys = vm.SpecPickerOptions.Select(x => x.Key).ToList();
        // Example: with three keys, an index of -1 or 3 becomes 0. With no keys the index is left
        // unchanged.
        if (keys.Count > 0 && (SpecPicker.SelectedIndex < 0 || SpecPicker.SelectedIndex >= keys.Count))
            SpecPicker.SelectedIndex = 0;
        _sync = false;
    }

    private void SyncCalculationPicker(MudTabViewModel vm)
    {
        if (_sync) return;
        _sync = true;
        if (vm.CalculationSampleOptions.Count > 0
            && (CalculationSamplePicker.SelectedIndex < 0 || CalculationSamplePicker.SelectedIndex >= vm.CalculationSampleOptions.Count))
            CalculationSamplePicker.SelectedIndex = 0;
        _sync = false;
    }
}
