using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class OutputHubViewModel : ObservableObject
{
}
