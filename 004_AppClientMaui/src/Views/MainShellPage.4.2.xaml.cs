/*
 * Wires pointer and keyboard handling for the page's menu buttons and submenu on the WinUI
 * platform. Hovering over a top-level menu button, or pressing Down or the forward arrow on it,
 * rebuilds the submenu popup, and the keyboard path also focuses the submenu's first button.
 * Inside the submenu, Up and Down cycle focus among enabled buttons, and the back arrow hides the
 * submenu and returns focus to the parent button. Tapping an entry, or running a CommandInvoker,
 * sends a command to the page's ExecuteCommandAsync. Native handlers are attached only once the
 * MAUI button's platform view exists.
 */
using System.Windows.Input;
using App.Client.Maui.Ui;
using KeyEventHandler = Microsoft.UI.Xaml.Input.KeyEventHandler;
using KeyRoutedEventArgs = Microsoft.UI.Xaml.Input.KeyRoutedEventArgs;
using PointerEventHandler = Microsoft.UI.Xaml.Input.PointerEventHandler;
using PointerRoutedEventArgs = Microsoft.UI.Xaml.Input.PointerRoutedEventArgs;
using VirtualKey = Windows.System.VirtualKey;
using WinrtButton = Microsoft.UI.Xaml.Controls.Button;
using WinrtHorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment;

namespace App.Client.Maui.Views;

public partial class MainShellPage
{
    private sealed partial class ChildEntryContext
    {
        internal void OnPointerEntered(object sender, PointerEventArgs e)
        {
            RebuildMenuPopup();
        }

        internal void FocusFirstMenuItem(object sender, EventArgs e)
        {
            // The popup is rebuilt first so that submenuItems holds the current buttons before the
            // first one is focused; if it has none, nothing is focused.
            RebuildMenuPopup();
            (EntryClosure.OverlayClosure.Page.submenuItems.Children.FirstOrDefault() as Microsoft.Maui.Controls.Button)?.Focus();
        }

        internal void OnMenuButtonLoaded(object sender, EventArgs e)
        {
            if (MenuButton.Handler?.PlatformView is WinrtButton platformButton)
            {
                // Content alignment follows the page's flow direction, so labels start on the
                // reading side.
                platformButton.HorizontalContentAlignment = EntryClosure.OverlayClosure.Page.FlowDirection == FlowDirection.RightToLeft
                    ? WinrtHorizontalAlignment.Right
                    : WinrtHorizontalAlignment.Left;
                // The delegate is created on first load and kept in the field, so later loads
                // reuse the same instance.
                platformButton.PointerEntered += PointerEnteredHandler ??= new PointerEventHandler(OnNativePointerEntered);
                platformButton.KeyDown += KeyPressedHandler ??= new KeyEventHandler(OnMenuKeyDown);
            }
        }

        internal void OnNativePointerEntered(object sender, PointerRoutedEventArgs e)
        {
            RebuildMenuPopup();
        }

        internal void OnMenuKeyDown(object sender, KeyRoutedEventArgs e)
        {
            var page = EntryClosure.OverlayClosure.Page;
            // The forward arrow is mirrored in right-to-left layouts, so it opens the submenu from
            // that side.
            var forwardKey = page.FlowDirection == FlowDirection.RightToLeft ? VirtualKey.Left : VirtualKey.Right;
            if (e.Key == VirtualKey.Down || e.Key == forwardKey)
            {
                RebuildMenuPopup();
                (page.submenuItems.Children.FirstOrDefault() as Microsoft.Maui.Controls.Button)?.Focus();
                // Marking the key handled keeps the native button from processing the same arrow
                // press.
                e.Handled = true;
            }
        }
    }

    private sealed class MenuEntryHandler
    {
        public ShellMenuEntry MenuEntry = null!;
        public ChildEntryContext FocusHandler = null!;

        internal async void OnMenuEntryTapped(object sender, EventArgs e)
        {
            var context = FocusHandler.EntryClosure.OverlayClosure;
            // When the entry has no ActionId, the string from StringTable.fk() is passed as the
            // command parameter.
            await context.Page.ExecuteCommandAsync(context.MenuOpenArgs.MenuCommand, MenuEntry.ActionId ?? global::Resources.StringTable.fk());
        }
    }

    private sealed class ArrowNavigationHandler
    {
        public Microsoft.Maui.Controls.Button MenuButton = null!;
        public MenuEntryHandler Owner = null!;
        public KeyEventHandler? keyDownHandler;

        internal void OnButtonLoaded(object sender, EventArgs e)
        {
            if (MenuButton.Handler?.PlatformView is WinrtButton platformButton)
            {
                platformButton.HorizontalContentAlignment = Owner.FocusHandler.EntryClosure.OverlayClosure.Page.FlowDirection == FlowDirection.RightToLeft
                    ? WinrtHorizontalAlignment.Right
                    : WinrtHorizontalAlignment.Left;
                platformButton.KeyDown += keyDownHandler ??= new KeyEventHandler(OnArrowKeyNavigate);
            }
        }

        internal void OnArrowKeyNavigate(object sender, KeyRoutedEventArgs e)
        {
            var page = Owner.FocusHandler.EntryClosure.OverlayClosure.Page;
            var buttons = page.submenuItems.Children
                .OfType<Microsoft.Maui.Controls.Button>()
                .Where(button => button.IsEnabled)
                .ToList();
            // Gives -1 if this button is disabled or missing from the submenu.
            var index = buttons.IndexOf(MenuButton);
            var isVertical = e.Key is VirtualKey.Up or VirtualKey.Down;
            if (isVertical && buttons.Count > 0)
            {
                // Adding Count - 1 steps back one place without going negative. With 3 buttons, Up
                // from index 0 gives (0 + 2) % 3 = 2, the last button, and Down from index 2 gives
                // 3 % 3 = 0.
                buttons[(index + (e.Key == VirtualKey.Down ? 1 : buttons.Count - 1)) % buttons.Count].Focus();
                e.Handled = true;
                return;
            }

            // The back key is the opposite of the forward key used in OnMenuKeyDown, so it also
            // flips for right-to-left.
            var backKey = page.FlowDirection == FlowDirection.RightToLeft ? VirtualKey.Right : VirtualKey.Left;
            if (e.Key == backKey)
            {
                // Focus moves to the top-level button that opened the submenu after the submenu is
                // hidden.
                page.submenuBorder.IsVisible = false;
                Owner.FocusHandler.MenuButton.Focus();
                e.Handled = true;
            }
        }
    }

    private sealed class CommandInvoker
    {
        public ICommand Command = null!;
        public string CommandParameter = null!;
        public MenuEntryClosure Owner = null!;

        internal void ExecuteCommand()
        {
            // The returned task is discarded, so this returns without waiting for the command to
            // finish.
            _ = Owner.OverlayClosure.Page.ExecuteCommandAsync(Command, CommandParameter);
        }
    }
}
