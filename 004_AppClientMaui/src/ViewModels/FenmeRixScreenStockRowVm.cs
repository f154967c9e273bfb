/*
 * Editable screen stock row holding a row number and six text columns, each exposed as a
 * change-notifying property generated by the toolkit.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixScreenStockRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _screen = "";
    [ObservableProperty] private string _start = "";
    [ObservableProperty] private string _received = "";
    [ObservableProperty] private string _returned = "";
    [ObservableProperty] private string _used = "";
    [ObservableProperty] private string _final = "";
}
