/*
 * View model for one row of the solids-control equipment table. EquipmentKey is fixed at
 * construction. Every displayed field, including RowNumber, is a generated property that raises
 * change notifications, so a row can be renumbered or edited in place.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels
{
    public partial class SolidsEquipmentRowVm : ObservableObject
    {
        public string EquipmentKey { get; init; } = "";

        [ObservableProperty] private int _rowNumber;
        [ObservableProperty] private string _equipment = "";
        [ObservableProperty] private string _screen = "";
        [ObservableProperty] private string _underflow = "";
        [ObservableProperty] private string _overflow = "";
        [ObservableProperty] private string _hours = "";
        [ObservableProperty] private string _cumulativeHours = "";
        [ObservableProperty] private string _screensRemaining = "";
    }
}
