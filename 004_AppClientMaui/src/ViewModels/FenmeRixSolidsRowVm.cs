/*
 * Editable solids row; the toolkit generator exposes each field as a change-notifying property,
 * and every value except RowNumber is held as an unparsed string.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixSolidsRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _equipment = "";
    /// <summary>
    /// New rows default to Full charge and one unit.
    /// </summary>
    [ObservableProperty] private string _charge = "Full";
    [ObservableProperty] private string _units = "1";
    [ObservableProperty] private string _dayRate = "";
    [ObservableProperty] private string _standbyRate = "";
    [ObservableProperty] private string _feedGpm = "";
    [ObservableProperty] private string _dischargeGpm = "";
    [ObservableProperty] private string _comments = "";
    [ObservableProperty] private string _hours = "";
    [ObservableProperty] private string _solidsRemovedBbl = "";
    [ObservableProperty] private string _cost = "";
}
