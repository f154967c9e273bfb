/*
 * Holds one editable Filtration grid row as observable state. The CommunityToolkit generator turns
 * each private field into a public property that raises change notifications. All columns are
 * strings, so entries are stored as typed, without parsing.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// One row of the Filtration grid on the Filtration page.
/// </summary>
public partial class FenmeRixFiltrationRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    /// <summary>
    /// String fields start as empty strings rather than null, so bound controls show blank text.
    /// </summary>
    [ObservableProperty] private string _unit = "";
    [ObservableProperty] private string _media = "";
    [ObservableProperty] private string _micron = "";
    [ObservableProperty] private string _cartridges = "";
    [ObservableProperty] private string _hours = "";
    [ObservableProperty] private string _filtered = "";
    [ObservableProperty] private string _ntuIn = "";
    [ObservableProperty] private string _ntuOut = "";
    [ObservableProperty] private string _efficiency = "";
}
