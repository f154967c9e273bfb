using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// One row of the Pit Volume Measurement grid on the Pit Volumes page.
/// </summary>
public partial class FenmeRixTankRowVm : ObservableObject
{
    /// <summary>
    /// RowNumber stays zero until assigned; changing it notifies bound views like any other column.
    /// </summary>
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _tank = "";
    [ObservableProperty] private string _fluid = "";
    [ObservableProperty] private string _density = "";
    [ObservableProperty] private string _volume = "";
}
