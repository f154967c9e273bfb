using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Inventory cost entry row. <see cref="Id"/> is the product id;
/// <see cref="RowNumber"/> is the display index.
/// </summary>
public partial class InventoryProductRowVm : ObservableObject
{
    /// <summary>Stable product id.</summary>
    public int Id { get; init; }

    /// <summary>Display row number, used for the leading row-label cell.</summary>
    public int RowNumber { get; init; }

    /// <summary>
    /// Init-only and not observable, so it stays fixed for the row's lifetime.
    /// </summary>
    public string Reference { get; init; } = string.Empty;

    /// <summary>Display name of the product.</summary>
    public string Product { get; init; } = string.Empty;

    public string Unit { get; init; } = string.Empty;

    /// <summary>
    /// Cost fields hold the text as entered, with no parsing here. Each raises PropertyChanged so
    /// the grid stays in sync.
    /// </summary>
    [ObservableProperty]
    private string _price = string.Empty;

    [ObservableProperty]
    private string _initial = string.Empty;

    [ObservableProperty]
    private string _received = string.Empty;

    [ObservableProperty]
    private string _returned = string.Empty;

    [ObservableProperty]
    private string _adjusted = string.Empty;

    [ObservableProperty]
    private string _used = string.Empty;

    [ObservableProperty]
    private string _final = string.Empty;

    /// <summary>
    /// Observable like the inputs, so a value set after construction reaches the grid.
    /// </summary>
    [ObservableProperty]
    private string _cost = string.Empty;
}
