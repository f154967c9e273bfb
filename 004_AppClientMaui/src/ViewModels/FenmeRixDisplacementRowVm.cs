using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// One row of the Displacement & Volumes volume-log table on the
/// Displacement page.
/// </summary>
public partial class FenmeRixDisplacementRowVm : ObservableObject
{
    /// <summary>
    /// Each field becomes a generated public property, such as RowNumber, which raises
    /// PropertyChanged whenever its value changes.
    /// </summary>
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _time = "";
    [ObservableProperty] private string _pumped = "";
    [ObservableProperty] private string _ntu = "";
    [ObservableProperty] private string _rate = "";
    [ObservableProperty] private string _pressure = "";
}
