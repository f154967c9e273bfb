using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// One row of the Spacer Volumes table on the Displacement page.
/// </summary>
public partial class FenmeRixSpacerRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    /// <summary>
    /// Fields start as empty strings, so a new row binds blank cells rather than null.
    /// </summary>
    [ObservableProperty] private string _name = "";
    [ObservableProperty] private string _volume = "";
    [ObservableProperty] private string _density = "";
    [ObservableProperty] private string _composition = "";
    [ObservableProperty] private string _location = "";
}
