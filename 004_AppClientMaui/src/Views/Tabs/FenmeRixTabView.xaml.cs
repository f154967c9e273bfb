/*
 * Code-behind that forwards section-tab taps, picker changes and row-delete taps to the
 * FenmeRixTabViewModel held in the view's BindingContext; each handler returns without effect when
 * the context or sender has an unexpected type.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views.Tabs;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FenmeRixTabView : ContentView
{
    public FenmeRixTabView()
    {
        InitializeComponent();
    }

    // ── Section-nav tap routing (shared across every Section.* template) ──
    private void OnSectionTab(object? sender, TappedEventArgs e)
    {
        if (BindingContext is not FenmeRixTabViewModel vm) return;
        if (sender is not BindableObject bo) return;
        if (bo.BindingContext is not TabItemVm item) return;

        // The FieldReportMetadata tab is stored as SectionMeta; every other key passes through
        // unchanged.
        var vmKey = item.Key == TabScreenKeys.FieldReportMetadata
            ? TabScreenKeys.SectionMeta
            : item.Key;

        vm.SelectedSection = vmKey;
    }

    // ── Field Report Metadata → FenmeRixSection Picker handlers ──
    private void OnSectionPickerSelectionChanged(object? sender, EventArgs e)
    {
        if (BindingContext is not FenmeRixTabViewModel vm) return;
        if (sender is not Picker picker) return;
        var idx = picker.SelectedIndex;
        // Skips index -1 (nothing selected) and any index outside the current items.
        if (idx < 0 || idx >= picker.Items.Count) return;
        var label = picker.Items[idx];
        // Only PickSolidsSection goes to the solids handler; any other picker wired here is
        // treated as the job-type picker.
        if (picker == PickSolidsSection)
            vm.OnSolidsSectionChanged(label);
        else
            vm.OnJobTypeChanged(label);
    }

    // ── Solids Control rows ──

    /// <summary>
    /// Remove handler for Section 4 – Solids Control rows.
    /// </summary>
    private void OnDeleteSolidsRowTapped(object? sender, TappedEventArgs e)
    {
        if (BindingContext is not FenmeRixTabViewModel vm) return;
        // Deletion is delegated with the raw tapped sender.
        SolidsRowTransaction.Delete(vm, sender);
    }
}
