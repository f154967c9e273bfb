/*
 * Holds one product row of a concentration table for binding: identity fields are fixed at
 * construction, and every amount or concentration is kept as text whose generated property raises
 * change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class ConcentrationProductRowVm : ObservableObject
{
    public int Id { get; init; }
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";
    [ObservableProperty] private string _used = "";
    [ObservableProperty] private string _toPremix1 = "";
    [ObservableProperty] private string _toPremix2 = "";
    [ObservableProperty] private string _toPremix3 = "";
    /// <summary>
    /// Always true for every row.
    /// </summary>
    public bool IsPremixCalc => true;
    [ObservableProperty] private string _premix1Conc = "";
    [ObservableProperty] private string _premix2Conc = "";
    [ObservableProperty] private string _premix3Conc = "";
    [ObservableProperty] private string _previousConc = "";
    [ObservableProperty] private string _currentConc = "";
    /// <summary>
    /// Always true, like IsPremixCalc.
    /// </summary>
    public bool IsFinalCalc => true;
    [ObservableProperty] private string _finalConc = "";
}
