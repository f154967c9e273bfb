/*
 * Declares a property-change-notifying contract for an overlay panel: its displayed state, three
 * async commands, and a stack of pages pushed by type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Services;

public interface IShellOverlayService : System.ComponentModel.INotifyPropertyChanged
{
    bool IsOpen { get; }
    string Title { get; }
    View? BodyContent { get; }
    bool CanGoBack { get; }
    double PanelMaxWidth { get; }
    double PanelMaxHeight { get; }

    IAsyncRelayCommand CloseCommand { get; }
    IAsyncRelayCommand BackCommand { get; }
    IAsyncRelayCommand DismissCommand { get; }

    /// <summary>
    /// The page is named by its type rather than an instance, and query defaults to null when left
    /// out.
    /// </summary>
    Task PushAsync<TPage>(IDictionary<string, object>? query = null) where TPage : ContentPage;
    Task PopAsync();
    Task CloseAllAsync();
}

public enum UnsavedChangesChoice
{
    Cancel,
    Save,
    Discard,
}
