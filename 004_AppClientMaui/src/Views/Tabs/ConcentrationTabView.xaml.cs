/*
 * Sets one shared icon, looked up once, as the source of three named elements in this view.
 */
using Microsoft.Maui.Controls;
using App.Client.Maui.Ui;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views.Tabs;

public partial class ConcentrationTabView : ContentView
{
    public ConcentrationTabView()
    {
        // Must run first, because the named elements below are assigned only here.
        InitializeComponent();
        var bolt = MauiIconLibrary.Get("CalcBolt");
        PremixCalc.Source = bolt;
        SummaryCalc.Source = bolt;
        ProductsCalc.Source = bolt;
    }
}
