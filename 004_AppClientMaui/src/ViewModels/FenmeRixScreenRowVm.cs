/*
 * Editable screen row whose fields the toolkit generator turns into change-notifying public
 * properties, which is why the class is partial.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixScreenRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    /// <summary>
    /// All values from here on are kept as unparsed text.
    /// </summary>
    [ObservableProperty] private string _shaker = "";
    [ObservableProperty] private string _screen = "";
    [ObservableProperty] private string _panels = "";
    [ObservableProperty] private string _installed = "";
    [ObservableProperty] private string _removed = "";
    [ObservableProperty] private string _hours = "";
}
