/*
 * Holds a numbered row's text value, each field raising change notifications when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class NozzleRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _value = "";
}
