/*
 * One pit row for binding: a number plus name, volume, mud weight and mud type as text, all
 * notifying on change.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class PitRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _name = "";
    [ObservableProperty] private string _volume = "";
    [ObservableProperty] private string _mudWeight = "";
    [ObservableProperty] private string _mudType = "";
}
