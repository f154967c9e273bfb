using CommunityToolkit.Mvvm.ComponentModel;
using static App.Core.Localization.Loc;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Screening and stock movement row with screen, start, received, returned, used, and final counts.
/// </summary>
public partial class FenmeRixScreenStockRowVm : ObservableObject
{
    /// <summary>
    /// Counts are kept as display text; each shows the placeholder until assigned.
    /// </summary>
    [ObservableProperty] string _screen = Tr("—");
    [ObservableProperty] string _start = Tr("—");
    [ObservableProperty] string _received = Tr("—");
    [ObservableProperty] string _returned = Tr("—");
    [ObservableProperty] string _used = Tr("—");
    [ObservableProperty] string _final = Tr("—");
    /// <summary>
    /// Stays 0 until set.
    /// </summary>
    [ObservableProperty] int _rowNumber;
}
