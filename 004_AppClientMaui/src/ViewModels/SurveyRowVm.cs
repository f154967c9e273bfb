using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Observable row for the Hole Survey table. Columns: # | MD | Inc | Azi | TVD
/// </summary>
public partial class SurveyRowVm : ObservableObject
{
    /// <summary>
    /// TVD is stored like the other columns; nothing here derives it from MD, Inc or Azi.
    /// </summary>
    [ObservableProperty] private int    _rowNumber;
    [ObservableProperty] private string _measuredDepth     = string.Empty;
    [ObservableProperty] private string _inc               = string.Empty;
    [ObservableProperty] private string _azimuth           = string.Empty;
    [ObservableProperty] private string _trueVerticalDepth = string.Empty;
}
