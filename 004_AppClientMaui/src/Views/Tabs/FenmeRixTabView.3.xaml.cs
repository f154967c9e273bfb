using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using App.Client.Maui.Services.Abstractions;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
}
