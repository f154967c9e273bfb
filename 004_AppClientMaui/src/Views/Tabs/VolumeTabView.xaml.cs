/*
 * Builds this tab's content view by loading its XAML-defined layout.
 */
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs;
public partial class VolumeTabView : ContentView
{
    public VolumeTabView()
    {
        InitializeComponent();
    }
}
