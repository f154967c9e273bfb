using CommunityToolkit.Mvvm.ComponentModel;
using static App.Core.Localization.Loc;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Treatment loss row with a label, a loss type, and a note.
/// </summary>
public partial class FenmeRixLossRowVm : ObservableObject
{
    [ObservableProperty] string _label = Tr("—");
    /// <summary>
    /// New rows default to the Shrinkage type rather than the placeholder.
    /// </summary>
    [ObservableProperty] string _type = Tr("Shrinkage");
    [ObservableProperty] string _note = Tr("—");
}
