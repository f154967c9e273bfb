/*
 * Holds one row of the pump matrix. A fixed RowKey chooses the quantity caption, and four
 * observable text cells, P1 to P4, hold the row's values.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class PumpMatrixRowVm : ObservableObject
{
    /// <summary>Row key (<c>npp</c>, <c>npa</c>, <c>hp</c>, <c>ha</c>, <c>np</c>).</summary>
    public string RowKey { get; init; } = string.Empty;

    /// <summary>Row title.</summary>
    [ObservableProperty]
    private string _label = string.Empty;

    /// <summary>
    /// npp and npa share one caption. Any other key, including the default empty RowKey, yields an
    /// empty string.
    /// </summary>
    public string Quantity =>
        RowKey switch
        {
            "npp" or "npa" => "Num Pumps:",
            "hp" => "Head Pressure:",
            "ha" => "Morgue Pressure:",
            "np" => "N (Pumps/Pressure):",
            _ => string.Empty,
        };

    /// <summary>
    /// Init-only, so a row cannot switch between calculated and entered after it is built.
    /// </summary>
    public bool IsCalcRow { get; init; }

    [ObservableProperty]
    private string _p1 = string.Empty;

    [ObservableProperty]
    private string _p2 = string.Empty;

    [ObservableProperty]
    private string _p3 = string.Empty;

    [ObservableProperty]
    private string _p4 = string.Empty;
}
