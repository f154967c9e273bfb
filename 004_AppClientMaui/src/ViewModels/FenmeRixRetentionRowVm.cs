/*
 * Holds one retention row for display, and the toolkit generator turns each marked field into a
 * public property that raises PropertyChanged, which is why the class must be partial.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixRetentionRowVm : ObservableObject
{
    /// <summary>
    /// The only numeric field here, while every measurement below is stored as a string.
    /// </summary>
    [ObservableProperty]
    private int _rowNumber;

    [ObservableProperty]
    private string _time = "";

    [ObservableProperty]
    private string _depth = "";

    [ObservableProperty]
    private string _wetMass = "";

    [ObservableProperty]
    private string _dryMass = "";

    [ObservableProperty]
    private string _oilMl = "";

    [ObservableProperty]
    private string _waterMl = "";

    [ObservableProperty]
    private string _oilPercent = "";

    [ObservableProperty]
    private string _oilPerKg = "";
}
