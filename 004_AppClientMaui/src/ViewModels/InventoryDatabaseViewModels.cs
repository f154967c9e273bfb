/*
 * Two row view models back the cased hole and open hole grids. Each property is a
 * toolkit-generated partial that raises change notifications when set. RowNumber is an int, and
 * every measurement field, including Id, is held as text. Nothing here parses or validates those
 * values.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

// ------------------------------------------------------------------
// Row view models for the cased hole / open hole database grids.
// Numeric fields are strings so partial entries type cleanly.
// ------------------------------------------------------------------

public partial class CasedHoleRowVm : ObservableObject
{
    [ObservableProperty]
    public partial int RowNumber { get; set; }

    [ObservableProperty]
    public partial string Description { get; set; } = "";

    [ObservableProperty]
    public partial string Od { get; set; } = "";

    [ObservableProperty]
    public partial string Weight { get; set; } = "";

    /// <summary>
    /// Id is a text measurement field like Od and Weight, not an integer key.
    /// </summary>
    [ObservableProperty]
    public partial string Id { get; set; } = "";

    [ObservableProperty]
    public partial string Top { get; set; } = "";

    [ObservableProperty]
    public partial string Shoe { get; set; } = "";

    [ObservableProperty]
    public partial string Length { get; set; } = "";
}

public partial class OpenHoleRowVm : ObservableObject
{
    [ObservableProperty]
    public partial int RowNumber { get; set; }

    [ObservableProperty]
    public partial string Description { get; set; } = "";

    /// <summary>
    /// Like the cased hole Id, this is text and holds a measurement rather than a key.
    /// </summary>
    [ObservableProperty]
    public partial string Id { get; set; } = "";

    [ObservableProperty]
    public partial string Md { get; set; } = "";

    [ObservableProperty]
    public partial string Washout { get; set; } = "";
}
