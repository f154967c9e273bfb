using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Media;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using App.Core.Data;
using App.Infrastructure.Data;
using App.Infrastructure.Diagnostics;
using App.Client.Maui.Views;
using System.Text.Json;
using VeldaNex.Core;
using static VeldaNex.Core.Services.WellboreSimulator;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
#if MAINSHELL_REPEATED_FIELDS // Repeats fields of MainShellViewModel.cs/.Initialization.cs; not compiled.
    [ObservableProperty] private IReadOnlyList<Segment> _schematicSegments = [];
    [ObservableProperty] private decimal _outputMaxMdFt;
    [ObservableProperty] private decimal _outputCurrentMdFt;
    [ObservableProperty] private string _reportSearchText = string.Empty;
    [ObservableProperty] private bool _hasNoReportMatches;
#endif

#if MAINSHELL_REPEATED_FIELDS // Repeats fields of MainShellViewModel.cs/.Initialization.cs; not compiled.
    [ObservableProperty] private WellListItem? _selectedWellItem;
#endif
    partial void OnHasReportSelectedChanged(bool value)
    {
        OnPropertyChanged(nameof(IsReportEditable));
        RefreshMenuGroups();
    }

#if MAINSHELL_REPEATED_FIELDS // Repeats fields of MainShellViewModel.cs/.Initialization.cs; not compiled.
    [ObservableProperty]
    private string _exportStatus = "Ready";

    [ObservableProperty]
    private string _outputAiInsight = "Enable MudAI and open Output to get a native summary.";

    [ObservableProperty]
    private bool _showOutputAiInsight = true;
#endif

#if MAINSHELL_REPEATED_FIELDS // Repeats fields of MainShellViewModel.cs/.Initialization.cs; not compiled.
    [ObservableProperty] private ReportListItemVm? _selectedReportItem;
#endif

    partial void OnReportSearchTextChanged(string value)
    {
        ApplyReportSearch();
    }

    partial void OnSelectedReportItemChanged(ReportListItemVm? value)
    {
        OnPropertyChanged(nameof(SelectedReportId));
        // Raised before the guard so the bound id stays current even when the selection is set
        // programmatically under suppression.
        if (_suppressReportSelection) return;
        _ = SelectReportAsync(value);
    }

    partial void OnSelectedTabChanged(string value)
    {
        // No tab refresh without an active report or while a report switch is in progress.
        if (_activeReport is null || _reportSwitching) return;
        try
        {
            switch (value)
            {
                case "Volume":
                    VolumeTab.RefreshFromOtherTabs();
                    break;
                case "Concentration":
                    ConcentrationTab.RefreshFromOtherTabs();
                    break;
                case "FenmeRix":
                    FenmeRixTab.RefreshFromOtherTabs();
                    break;
            }
        }
        catch (Exception ex)
        {
            // A failed refresh is only logged; the tab switch still completes.
            AppDiagnostics.Warn("Tabs", $"Refreshing {value} from other tabs failed: {ex.Message}", ex);
        }
    }

#if MAINSHELL_REPEATED_FIELDS // Repeats fields of MainShellViewModel.cs/.Initialization.cs; not compiled.
    [ObservableProperty] private bool _mudAiEnabled;
#endif

    partial void OnMetaDateChanged(string? value)
    {
        // Validation is not done here; an unparseable date is simply ignored and the well tab
        // keeps its previous date.
        if (_syncingShellMeta) return;
        if (!DateOnly.TryParse(value, out var d)) return;
        WellTab.SyncReportDate(d);
    }

    partial void OnMetaReportNoChanged(string? value)
    {
        // Blank is allowed; only non-blank text that is not a positive integer is flagged, so "0",
        // "-3" and "abc" are invalid.
        MetaReportNoInvalid = !string.IsNullOrWhiteSpace(value)
                              && (!int.TryParse(value!.Trim(), out var n) || n <= 0);
    }

    partial void OnMetaMdChanged(string? value)
    {
        // Validity is computed before the sync guard so the flag stays correct while the shell
        // fields are being filled.
        var valid = string.IsNullOrWhiteSpace(value)
                    || (NumberDisplay.ParseText(value) is { } md && md >= 0);
        MetaMdInvalid = !valid;

        if (_syncingShellMeta) return;
        if (NumberDisplay.ParseText(value) is not { } mdDec) return;
        WellTab.SyncMeasuredDepth(mdDec);
    }

    partial void OnIsReportLockedChanged(bool value)
    {
        OnPropertyChanged(nameof(IsReportEditable));
        ApplyReadOnlyToTabs();
        RefreshMenuGroups();
    }

    partial void OnIsShowingOutputChanged(bool value)
    {
        RefreshMenuGroups();
    }
}
