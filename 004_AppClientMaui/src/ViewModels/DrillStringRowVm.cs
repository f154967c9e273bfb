using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Observable row for the Drill String survey table. Columns:
/// # | Description | OD | Weight | ID | L
/// </summary>
public partial class DrillStringRowVm : ObservableObject
{
    /// <summary>
    /// Each field generates a public property that notifies on set. Numeric columns stay text, so
    /// partial entries are kept as typed.
    /// </summary>
    [ObservableProperty] private int    _rowNumber;
    [ObservableProperty] private string _description   = string.Empty;
    [ObservableProperty] private string _outerDiameter = string.Empty;
    [ObservableProperty] private string _weight        = string.Empty;
    [ObservableProperty] private string _id            = string.Empty;
    [ObservableProperty] private string _length        = string.Empty;
}
