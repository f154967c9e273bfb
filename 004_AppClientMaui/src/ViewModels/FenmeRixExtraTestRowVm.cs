using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// One row of the Additional Tests & Measurements grid.
/// </summary>
public partial class FenmeRixExtraTestRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _label = "";
    [ObservableProperty] private string _unit = "";
    /// <summary>
    /// Value is free text, read together with this row's Label and Unit.
    /// </summary>
    [ObservableProperty] private string _value = "";
}
