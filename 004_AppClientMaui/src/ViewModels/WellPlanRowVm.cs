/*
 * One interval of a well plan for binding; every field, depths and mud weight included, is text
 * whose generated property notifies on change.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class WellPlanRowVm : ObservableObject
{
    [ObservableProperty] private string _interval = "";
    [ObservableProperty] private string _plannedMdFt = "";
    [ObservableProperty] private string _plannedTvdFt = "";
    [ObservableProperty] private string _mudType = "";
    [ObservableProperty] private string _plannedMwPpg = "";
    [ObservableProperty] private string _remarks = "";
}
