/*
 * Holds one waste row for display, and each marked field becomes a generated observable property,
 * so setting a value notifies any binding that listens for changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixWasteRowVm : ObservableObject
{
    /// <summary>
    /// An integer row index, while the other fields, including volume, weight and both costs, are
    /// strings, so this type does no numeric checking.
    /// </summary>
    [ObservableProperty]
    private int _rowNumber;

    [ObservableProperty]
    private string _source = "";

    [ObservableProperty]
    private string _handling = "";

    [ObservableProperty]
    private string _facility = "";

    [ObservableProperty]
    private string _volume = "";

    [ObservableProperty]
    private string _density = "";

    [ObservableProperty]
    private string _weight = "";

    [ObservableProperty]
    private string _loads = "";

    [ObservableProperty]
    private string _carrier = "";

    [ObservableProperty]
    private string _transportCost = "";

    [ObservableProperty]
    private string _disposalCost = "";

    [ObservableProperty]
    private string _ticket = "";
}
