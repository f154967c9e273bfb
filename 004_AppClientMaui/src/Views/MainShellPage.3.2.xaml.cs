/*
 * Builds and places a submenu flyout for a shell menu entry. State captured when the menu opens is
 * passed down through small context objects. RebuildMenuPopup fills the submenu panel with one
 * button per child of the chosen entry, hooks up tap and load handlers, and places the panel
 * beside the main menu. HideMenuOverlay hides the panel on a pointer dismiss.
 */
using System;
using System.Linq;
using App.Client.Maui.Infra;
using App.Client.Maui.Ui;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class MainShellPage : ContentPage
{
    private sealed class MenuOpenContext
    {
        public MainShellPage Page = null!;
        public ShellMenuOpenEventArgs MenuOpenArgs = null!;
        public EventHandler<PointerEventArgs>? MenuDismissHandler;

        internal void HideMenuOverlay(object? sender, PointerEventArgs e)
        {
            Page.submenuBorder.IsVisible = false;
        }
    }

    private sealed class MenuEntryClosure
    {
        public ShellMenuEntry Entry = null!;
        public MenuOpenContext OverlayClosure = null!;
    }

    private sealed partial class ChildEntryContext
    {
        public Button MenuButton = null!;
        public MenuEntryClosure EntryClosure = null!;
        public Microsoft.UI.Xaml.Input.PointerEventHandler? PointerEnteredHandler;
        public Microsoft.UI.Xaml.Input.KeyEventHandler? KeyPressedHandler;

        internal void RebuildMenuPopup()
        {
            var page = EntryClosure.OverlayClosure.Page;
            // The binding context marks which entry the panel shows, so repeated pointer or key
            // events for the same visible entry return without recreating buttons.
            if (page.submenuBorder.IsVisible && page.submenuItems.BindingContext == (object)EntryClosure.Entry)
                return;

            page.submenuItems.BindingContext = EntryClosure.Entry;
            // Clearing first keeps buttons from a previously shown entry from staying in the
            // panel.
            page.submenuItems.Children.Clear();

            foreach (var action in EntryClosure.Entry.Children)
            {
                var entryHandler = new MenuEntryHandler();
                entryHandler.FocusHandler = this;
                entryHandler.MenuEntry = action;
                var navigation = new ArrowNavigationHandler();
                navigation.Owner = entryHandler;

                var button = new Button
                {
                    Text = action.Title,
                    IsEnabled = action.IsEnabled,
                    Style = (Style)Application.Current!.Resources[UiActionButtonStyles.FlyoutAction],
                    HorizontalOptions = LayoutOptions.Fill,
                    AutomationId = action.ActionId
                };
                navigation.MenuButton = button;

                button.Clicked += entryHandler.OnMenuEntryTapped;
                button.HandlerChanged += navigation.OnButtonLoaded;

                page.submenuItems.Children.Add(button);
            }

            // The right edge treats the menu as at least 220 wide: a margin of 10 and a width of
            // 180 give 230.
            double panelLeft = page.menuBorder.Margin.Left + Math.Max(page.menuBorder.Width, 220);
            // In right-to-left layout, or when a 300-wide panel would overflow the page, it opens
            // left of the menu instead, clamped at 0.
            double left = page.FlowDirection == FlowDirection.RightToLeft || panelLeft + 300 > page.Width
                ? Math.Max(0, page.menuBorder.Margin.Left - 300)
                : panelLeft;
            double top = page.menuBorder.Margin.Top + MenuButton.Y;
            // Top is kept between 28 and Height minus 110: with height 400 and top 350, it becomes
            // 290.
            page.submenuBorder.Margin = new Thickness(left, Math.Max(28, Math.Min(top, page.Height - 110)), 0, 0);
            page.submenuBorder.IsVisible = true;
        }
    }
}
