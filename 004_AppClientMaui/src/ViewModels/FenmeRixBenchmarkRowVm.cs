/*
 * Holds one benchmark row as text, and each marked field becomes a generated public property that
 * raises PropertyChanged when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixBenchmarkRowVm : ObservableObject
{
    [ObservableProperty]
    private string _label = "";

    [ObservableProperty]
    private string _unit = "";

    [ObservableProperty]
    private string _targetMin = "";

    [ObservableProperty]
    private string _targetMax = "";

    [ObservableProperty]
    private string _today = "";

    [ObservableProperty]
    private string _toDate = "";

    [ObservableProperty]
    private string _status = "";

    /// <summary>
    /// Init-only and not observable, so it is fixed once the row is built and raises no change
    /// notification.
    /// </summary>
    public string Key { get; init; } = "";
}
