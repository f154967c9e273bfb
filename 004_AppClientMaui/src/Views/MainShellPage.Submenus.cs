/*
 * Builds a submenu panel of buttons for a menu entry's children, places it beside the dropdown
 * panel, and hides it on pointer events. Clicking a child button runs its action through
 * RunMenuActionAsync with the menu command.
 */
using System.Windows.Input;
using App.Client.Maui.Ui;
using App.Client.Maui.Views.Controls;
namespace App.Client.Maui.Views;

public partial class MainShellPage // Menu Design System integration
{
    private void HideMenuSubmenu(object? sender, PointerEventArgs e)
    {
        MenuSubmenuPanel.IsVisible = false;
    }

    private void ShowMenuSubmenu(ShellMenuOpenEventArgs args, ShellMenuEntry entry, Button button)
    {
        // The entry held in BindingContext marks which submenu is showing, so reopening the
        // visible one skips rebuilding.
        if (MenuSubmenuPanel.IsVisible && ReferenceEquals(MenuSubmenuItems.BindingContext, entry))
        {
            return;
        }

        MenuSubmenuItems.BindingContext = entry;
        MenuSubmenuItems.Children.Clear();

        foreach (var child in entry.Children)
        {
            var childButton = new Button
            {
                Text = child.Title,
                IsEnabled = child.IsEnabled
            };
            childButton.Style = (Style)Application.Current!.Resources["MudMenuDropdownButton"];
            childButton.HorizontalOptions = LayoutOptions.Fill;
            childButton.AutomationId = child.ActionId;
            // A null ActionId is passed as an empty string.
            childButton.Clicked += async (_, _) => await RunMenuActionAsync(args.MenuCommand, child.ActionId ?? "");
            MenuSubmenuItems.Children.Add(childButton);
        }

        var right = MenuDropdownPanel.Margin.Left + Math.Max(MenuDropdownPanel.Width, 220d);
        // Example: dropdown margin 100, width 180 gives right = 320; in a 600-wide page, 620 >
        // 600, so left = max(0, −200) = 0.
        var left = FlowDirection == FlowDirection.RightToLeft || right + 300d > Width
            ? Math.Max(0d, MenuDropdownPanel.Margin.Left - 300d)
            : right;
        var top = MenuDropdownPanel.Margin.Top + button.Y;
        // Max applies last, so top is 28 when Height − 110 falls below 28.
        MenuSubmenuPanel.Margin = new Thickness(left, Math.Max(28d, Math.Min(top, Height - 110d)), 0d, 0d);
        MenuSubmenuPanel.IsVisible = true;
    }

    private void ShowMenuSubmenuAndFocus(ShellMenuOpenEventArgs args, ShellMenuEntry entry, Button button)
    {
        ShowMenuSubmenu(args, entry, button);
        (MenuSubmenuItems.Children.FirstOrDefault() as Button)?.Focus();
    }

    private void RunMenuAction(ICommand command, string actionId)
    {
        // Starts the action without awaiting it and discards the task.
        _ = RunMenuActionAsync(command, actionId);
    }
}
