/*
 * One labelled row of a three-column premix matrix, with label and cells notifying on change.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class PremixMatrixRowVm : ObservableObject
{
    /// <summary>
    /// Init-only, so fixed after construction.
    /// </summary>
    public string RowKey { get; init; } = "";
    public bool IsCalcRow { get; init; }

    [ObservableProperty] private string _label = "";
    [ObservableProperty] private string _pm1 = "";
    [ObservableProperty] private string _pm2 = "";
    [ObservableProperty] private string _pm3 = "";
}
