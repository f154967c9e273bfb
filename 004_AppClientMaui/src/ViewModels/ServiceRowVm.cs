/*
 * Holds one service cost entry row. Its name, unit, price, adjustment, usage and cost are
 * observable strings, so each edit raises a change notification.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Service cost entry row.
/// </summary>
public partial class ServiceRowVm : ObservableObject
{
    /// <summary>
    /// Init-only keys, fixed once the row is built, while the observable Name and Unit texts can
    /// still change.
    /// </summary>
    public string NameKey { get; init; } = string.Empty;
    public string UnitKey { get; init; } = string.Empty;

    [ObservableProperty]
    private string _name = string.Empty;

    [ObservableProperty]
    private string _unit = string.Empty;

    [ObservableProperty]
    private string _price = string.Empty;

    [ObservableProperty]
    private string _adjusted = string.Empty;

    [ObservableProperty]
    private string _usage = string.Empty;

    [ObservableProperty]
    private string _cost = string.Empty;
}
