/*
 * Pump tab code-behind: loads the calculator icon, builds the solids-and-time section, and offers
 * the view model's equipment choices as a flyout menu on the tapped button.
 */
using App.Client.Maui.Ui;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs;

public partial class PumpTabView : ContentView
{
    public PumpTabView()
    {
        InitializeComponent();
        PumpCalc.Source = MauiIconLibrary.Get("CalcBolt");
        SolidsAndTimeHost.Content = CreateSolidsAndTimeSection();
    }

    private void OnAddEquipmentClicked(object? sender, EventArgs e)
    {
        // Does nothing unless a pump view model is bound and editable.
        if (BindingContext is not PumpTabViewModel vm || vm.IsReadOnly)
        {
            return;
        }

        if (sender is not Button btn)
        {
            return;
        }

        var items = vm.EquipmentAddChoices
            .Select(choice => (
                Text: choice.Label,
                Action: (Action)(() =>
                {
                    vm.AddEquipmentOfType(choice.Canonical);
                })))
            .ToList();

        ButtonMenuFlyout.Show(btn, items);
    }
}
