using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Observable row for the Open Hole survey table.
/// Columns: # | Description | ID | MD | Washout
/// </summary>
public partial class OpenHoleRowVm : ObservableObject
{
    /// <summary>
    /// Measurements are held as text and start empty, so a blank cell binds as an empty string.
    /// </summary>
    [ObservableProperty] private int    _rowNumber;
    [ObservableProperty] private string _description   = string.Empty;
    [ObservableProperty] private string _id            = string.Empty;
    [ObservableProperty] private string _measuredDepth = string.Empty;
    [ObservableProperty] private string _washout       = string.Empty;
}
