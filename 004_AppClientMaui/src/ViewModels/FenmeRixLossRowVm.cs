/*
 * Editable loss row whose fields the toolkit generator turns into change-notifying properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixLossRowVm : ObservableObject
{
    [ObservableProperty] private string _label = "";
    /// <summary>
    /// New rows start as Surface.
    /// </summary>
    [ObservableProperty] private string _type = "Surface";
    [ObservableProperty] private string _bbl = "";
}
