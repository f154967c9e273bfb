/*
 * Holds one editable row of shaker, screen, panel, install, removal and hours fields for binding
 * in the MAUI client. The toolkit source generator exposes each field as a public property that
 * raises change notifications, and every text field starts from the matching member of
 * FenmeRixSolidsRow.Default.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using App.Shared.FenmeRix.Models;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixScreenRowVm : ObservableObject
{
    /// <summary>
    /// Has no initializer, so it stays at the int default of 0 until a number is assigned.
    /// </summary>
    [ObservableProperty] private int rowNumber;
    [ObservableProperty] private string shaker = App.Shared.FenmeRix.Models.FenmeRixSolidsRow.Default.Shaker;
    [ObservableProperty] private string screen = App.Shared.FenmeRix.Models.FenmeRixSolidsRow.Default.Screen;
    [ObservableProperty] private string panels = App.Shared.FenmeRix.Models.FenmeRixSolidsRow.Default.Panels;
    [ObservableProperty] private string installed = App.Shared.FenmeRix.Models.FenmeRixSolidsRow.Default.Installed;
    [ObservableProperty] private string removed = App.Shared.FenmeRix.Models.FenmeRixSolidsRow.Default.Removed;
    [ObservableProperty] private string hours = App.Shared.FenmeRix.Models.FenmeRixSolidsRow.Default.Hours;
}
