/*
 * Holds one benchmark row's target and actual values as display strings, and raises change
 * notifications when the generated property for each underscored field changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using static App.Core.Localization.Loc;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Targets vs actuals for one benchmark line.
/// </summary>
public partial class FenmeRixBenchmarkRowVm : ObservableObject
{
    /// <summary>
    /// Key is init-only, so it is fixed when the row is created and raises no change notification.
    /// </summary>
    public string Key { get; init; } = Tr("—");

    [ObservableProperty] string _label = Tr("—");
    [ObservableProperty] string _unit = Tr("—");
    [ObservableProperty] string _targetMin = Tr("—");
    [ObservableProperty] string _targetMax = Tr("—");
    [ObservableProperty] string _today = Tr("—");
    [ObservableProperty] string _toDate = Tr("—");
    [ObservableProperty] string _status = Tr("—");
}
