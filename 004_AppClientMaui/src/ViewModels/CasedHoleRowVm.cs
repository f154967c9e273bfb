using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Observable row for the Cased Hole survey table. Columns:
/// # | Description | OD | Weight | ID | Top | Shoe | L
/// </summary>
public partial class CasedHoleRowVm : ObservableObject
{
    /// <summary>
    /// Only the row number is numeric. Measurement cells are text, so they hold input exactly as
    /// typed and start empty, never null.
    /// </summary>
    [ObservableProperty] private int    _rowNumber;
    [ObservableProperty] private string _description   = string.Empty;
    [ObservableProperty] private string _outerDiameter = string.Empty;
    [ObservableProperty] private string _weight        = string.Empty;
    [ObservableProperty] private string _id            = string.Empty;
    [ObservableProperty] private string _top           = string.Empty;
    [ObservableProperty] private string _shoe          = string.Empty;
    [ObservableProperty] private string _length        = string.Empty;
}
