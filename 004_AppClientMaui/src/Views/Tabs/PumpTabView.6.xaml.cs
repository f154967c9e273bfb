/*
 * Builds the pump tab's layout and icon, and on an equipment-menu click shows a flyout of add
 * choices, each running the view model's add command.
 */
using System;
using App.Client.Maui.Ui;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System.Linq;

namespace App.Client.Maui.Views.Tabs;

public partial class PumpTabView : ContentView
{
    private ContentView contentHost;
    private ImageButton iconButton;
    private Button equipmentMenuButton;

    public PumpTabView()
    {
        BuildLayout();
        // BuildLayout must have set iconButton before this line.
        iconButton.Source = MauiIconLibrary.Get(UiIconKind.File);
    }
        private void OnAddEquipmentMenuClicked(object sender, EventArgs e)
        {
            if (BindingContext is not PumpTabViewModel vm || vm.IsReadOnly)
            {
                return;
            }

            if (sender is not Button button)
            {
                return;
            }

            // Each entry captures its own choice, so picking it adds that choice's Family.
            ButtonMenuFlyout.Show(
                button,
                vm.EquipmentAddChoices.Select(choice =>
                    (choice.Label, new Action(() => vm.AddEquipmentCommand.Execute(choice.Family)))).ToList());
        }
}
