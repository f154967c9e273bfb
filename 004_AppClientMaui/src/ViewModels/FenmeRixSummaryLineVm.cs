/*
 * Holds one summary row as bindable strings, each empty by default; the toolkit generates
 * change-notifying public properties from the underscore fields.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>現場運用サマリー 1 行（本日分・期間累計分）。</summary>
public partial class FenmeRixSummaryLineVm : ObservableObject
{
    /// <summary>
    /// The generated property is named Label.
    /// </summary>
    [ObservableProperty]
    private string _label = "";

    [ObservableProperty]
    private string _today = "";

    [ObservableProperty]
    private string _toDate = "";

    [ObservableProperty]
    private string _unit = "";
}
