/*
 * Holds one editable well-plan row as text fields; the toolkit's source generator turns each
 * marked field into a public property that raises change notifications, which requires the class
 * to be partial.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// 单条钻井计划行：区间（文本）、计划井段 MD/TVD、井浆型泥浆、计划井浆 MW、备注注；无「已开展工程」开关。
/// </summary>
public partial class WellPlanRowVm : ObservableObject
{
    [ObservableProperty]
    private string _interval = string.Empty;

    /// <summary>
    /// Depths stay unparsed strings starting empty; nothing here checks that they are numeric.
    /// </summary>
    [ObservableProperty]
    private string _plannedMdFt = string.Empty;

    [ObservableProperty]
    private string _plannedTvdFt = string.Empty;

    /// <summary>井浆类型（文本，与区间等一致手填，不做下拉枚举）。</summary>
    [ObservableProperty]
    private string _mudType = string.Empty;

    /// <summary>
    /// Also kept as unchecked text, like the depths.
    /// </summary>
    [ObservableProperty]
    private string _plannedMwPpg = string.Empty;

    [ObservableProperty]
    private string _remarks = string.Empty;
}
