/*
 * Serves as the main shell page. It binds a view model's commands to toolbar buttons, maps
 * keyboard shortcuts to those commands, builds a pop-up menu from the menu bar's entries, and
 * copies an overlay service's state into an overlay panel. The constructor subscribes to overlay,
 * size and menu-bar events. OnAppearing binds commands, attaches the key hook once, resubscribes
 * to overlay changes and starts tracking the view model's lock flag. OnDisappearing hides the
 * menu, detaches those handlers and closes every overlay. Opening an overlay also hides the menu,
 * so the two are not shown together.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Input;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views.Controls;
using App.Client.Maui.Ui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Windows.System;
using WinKeyStates = Windows.UI.Core.CoreVirtualKeyStates;
using WinUIElement = Microsoft.UI.Xaml.FrameworkElement;
using WinInput = Microsoft.UI.Input;

namespace App.Client.Maui.Views;

public partial class MainShellPage : ContentPage
{
    /// <summary>
    /// Source of the overlay's open state, title, body and size limits. RefreshOverlay and
    /// LayoutOverlayPanel read it, and its PropertyChanged subscription is toggled as the page
    /// appears and disappears.
    /// </summary>
    private readonly IShellOverlayService shellOverlay;
    /// <summary>
    /// Set once KeyDown is attached to the native view, so repeated OnAppearing calls don't add a
    /// second handler that would run every shortcut twice.
    /// </summary>
    private bool keyHookAttached;
    /// <summary>
    /// Captured in OnAppearing so OnDisappearing detaches from the same instance the handler was
    /// added to.
    /// </summary>
    private MainShellViewModel? viewModel;
    /// <summary>
    /// Kept because a lambda handler can only be removed through the same delegate reference.
    /// </summary>
    private PropertyChangedEventHandler? viewModelChangedHandler;

    public MainShellPage(MainShellViewModel viewModel, IShellOverlayService overlay)
    {
        InitializeComponent();
        // BindingContext is set before ApplyIconSources, so UpdateLockIcon can already read
        // IsReportLocked.
        BindingContext = viewModel;
        shellOverlay = overlay;
        shellOverlay.PropertyChanged += OnOverlayPropertyChanged;
        SizeChanged += UpdateContentSize;
        ApplyIconSources();
        MudAppTheme.Changed += OnPageLoaded;
        menuBar.MenuOpenRequested += ShowMenu;
        menuBar.MenuCloseRequested += OnRefreshRequested;
    }

    /// <summary>
    /// Keeps the menu content at least 520 wide, so a 400-wide scroll view scrolls horizontally
    /// instead of squeezing it. Heights are applied only once the scroll view has a measured
    /// height, and that height is also passed on as the MudTab viewport.
    /// </summary>
    private void UpdateContentSize(object? sender, EventArgs e)
    {
        menuContent.MinimumWidthRequest = Math.Max(520, menuScroll.Width);
        if (menuScroll.Height > 0)
        {
            menuContent.MinimumHeightRequest = menuScroll.Height;
            menuHost.HeightRequest = menuScroll.Height;
            if (BindingContext is MainShellViewModel vm)
                vm.MudTab.SetViewportHeight(menuScroll.Height);
        }
    }

    private void HookKeyDown()
    {
        if (keyHookAttached)
        {
            return;
        }

        // Before the handler exists there is no native element, so the method returns with the
        // flag still false and a later OnAppearing can try again.
        if (Handler?.PlatformView is not WinUIElement platformView)
        {
            return;
        }

        keyHookAttached = true;
        platformView.KeyDown += OnKeyDown;
    }

    /// <summary>
    /// Checks run in a fixed order: Escape closes an open menu first, then F5 opens output when a
    /// report is selected, then the Ctrl combinations. Keys that match nothing leave Handled false,
    /// so they keep routing to other handlers.
    /// </summary>
    private void OnKeyDown(object? _, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
    {
        if (menuOverlay.IsVisible && e.Key == VirtualKey.Escape)
        {
            HideMenu();
            e.Handled = true;
            return;
        }

        if (BindingContext is MainShellViewModel escVm && e.Key == VirtualKey.F5 && escVm.HasReportSelected)
        {
            // Async commands are discarded rather than awaited, so Handled is set before the
            // handler returns.
            _ = escVm.GoToOutputCommand.ExecuteAsync(null);
            e.Handled = true;
            return;
        }

        // Modifier state is read for the current thread at the moment the key event arrives.
        bool ctrl = WinInput.InputKeyboardSource.GetKeyStateForCurrentThread(VirtualKey.Control)
            .HasFlag(WinKeyStates.Down);
        bool shift = WinInput.InputKeyboardSource.GetKeyStateForCurrentThread(VirtualKey.Shift)
            .HasFlag(WinKeyStates.Down);
        if (!ctrl || BindingContext is not MainShellViewModel vm)
        {
            return;
        }

        // Ctrl alone gives S to save and N for a new report. P, PageUp and PageDown act only when
        // a report is selected.
        if (!shift)
        {
            if (e.Key == VirtualKey.S)
            {
                _ = vm.SaveReportCommand.ExecuteAsync(null);
                e.Handled = true;
                return;
            }

            if (e.Key == VirtualKey.N)
            {
                _ = vm.NewReportCommand.ExecuteAsync(null);
                e.Handled = true;
                return;
            }

            if (e.Key == VirtualKey.P && vm.HasReportSelected)
            {
                _ = vm.OpenPrintPreviewCommand.ExecuteAsync(null);
                e.Handled = true;
                return;
            }

            if (e.Key == VirtualKey.PageUp && vm.HasReportSelected)
            {
                vm.GoToPreviousReportCommand.Execute(null);
                e.Handled = true;
                return;
            }

            if (e.Key == VirtualKey.PageDown && vm.HasReportSelected)
            {
                vm.GoToNextReportCommand.Execute(null);
                e.Handled = true;
            }
        }
        else
        {
            if (e.Key == VirtualKey.O)
            {
                _ = vm.GoToOutputCommand.ExecuteAsync(null);
                e.Handled = true;
                return;
            }

            if (e.Key == VirtualKey.I)
            {
                vm.GoToInputCommand.Execute(null);
                e.Handled = true;
                return;
            }

            if (e.Key == VirtualKey.A && vm.MudAiEnabled && vm.HasReportSelected)
            {
                _ = vm.OpenMudAiHubCommand.ExecuteAsync(null);
                e.Handled = true;
            }
        }
    }

    private void OnOverlayPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only these six properties trigger a refresh. When IsOpen turns true, the pop-up menu is
        // closed so it doesn't sit on top of the overlay.
        if (e.PropertyName is nameof(IShellOverlayService.IsOpen)
            or nameof(IShellOverlayService.BodyContent)
            or nameof(IShellOverlayService.Title)
            or nameof(IShellOverlayService.CanGoBack)
            or nameof(IShellOverlayService.PanelMaxWidth)
            or nameof(IShellOverlayService.PanelMaxHeight))
        {
            RefreshOverlay();
            if (e.PropertyName == nameof(IShellOverlayService.IsOpen) && shellOverlay.IsOpen)
                HideMenu();
        }
    }

    /// <summary>
    /// Copies every overlay property at once, so after any single change the panel matches the
    /// service's whole state.
    /// </summary>
    private void RefreshOverlay()
    {
        overlayHost.IsVisible = shellOverlay.IsOpen;
        bodyContent.Content = shellOverlay.BodyContent;
        titleLabel.Text = shellOverlay.Title;
        backButton.IsVisible = shellOverlay.CanGoBack;
        LayoutOverlayPanel();
    }

    private void LayoutOverlayPanel()
    {
        // Leaves a 32-unit margin on each side. For a 1000x700 page with panel limits of 800x900,
        // the available area is 936x636 and the result is maxW 800, maxH 636. At a size of 64 or
        // less, such as 0 before layout, the panel limits are used as they are.
        double availW = Width > 64 ? Width - 64 : shellOverlay.PanelMaxWidth;
        double availH = Height > 64 ? Height - 64 : shellOverlay.PanelMaxHeight;
        double maxW = Math.Min(shellOverlay.PanelMaxWidth, availW);
        double maxH = Math.Min(shellOverlay.PanelMaxHeight, availH);
        // The minimums are capped by the maximums, so a small page never demands more than it can
        // show. Width and height are then fixed at the maximum so the panel fills it.
        panelBorder.MinimumWidthRequest = Math.Min(maxW, 360);
        panelBorder.MinimumHeightRequest = Math.Min(maxH, 200);
        panelBorder.MaximumWidthRequest = maxW;
        panelBorder.MaximumHeightRequest = maxH;
        panelBorder.WidthRequest = maxW;
        panelBorder.HeightRequest = maxH;
    }

    /// <summary>
    /// Tapping the overlay background closes every open overlay. The handler is async void because
    /// event handlers must return void.
    /// </summary>
    private async void OnOverlayTappedAsync(object? sender, TappedEventArgs e)
    {
        await shellOverlay.CloseAllAsync();
    }

    /// <summary>
    /// Window state changes and activation close every overlay in the same way as a background tap.
    /// </summary>
    private async void OnStateChangedAsync(object? sender, EventArgs e)
    {
        await shellOverlay.CloseAllAsync();
    }

    private async void OnActivatedAsync(object? sender, EventArgs e)
    {
        await shellOverlay.CloseAllAsync();
    }

    /// <summary>
    /// Toolbar icons are set once. The lock icon depends on view model state, so UpdateLockIcon is
    /// called again whenever IsReportLocked changes.
    /// </summary>
    private void ApplyIconSources()
    {
        newReportButton.Source = MauiIconLibrary.Get(IconRegistry.Navbar.CreateReport);
        wellSelectorButton.Source = MauiIconLibrary.Get(IconRegistry.Navbar.SelectWell);
        saveReportButton.Source = MauiIconLibrary.Get(IconRegistry.Navbar.Save);
        carryOverButton.Source = MauiIconLibrary.Get(IconRegistry.Navbar.CarryOver);
        outputButton.Source = MauiIconLibrary.Get(IconRegistry.Navbar.Output);
        outputHubButton.Source = MauiIconLibrary.Get(IconRegistry.Navbar.OutputHub);
        printPreviewButton.Source = MauiIconLibrary.Get(IconRegistry.Navbar.Print);
        UpdateLockIcon();
    }

    private void UpdateLockIcon()
    {
        if (BindingContext is MainShellViewModel vm)
        {
            lockButton.Source = MauiIconLibrary.Get(
                vm.IsReportLocked ? IconRegistry.Navbar.LockReport : IconRegistry.Navbar.UnlockReport);
        }
    }

    /// <summary>
    /// Rebuilds every row each time the menu opens. Separators become 1-unit lines, entries with
    /// children become chevron buttons, and the rest become label rows. Disabled rows are dimmed to
    /// 0.45 opacity and get no tap command.
    /// </summary>
    private void ShowMenu(object? sender, ShellMenuOpenEventArgs e)
    {
        menuItems.Children.Clear();
        submenuBorder.IsVisible = false;

        foreach (var entry in e.Group.Entries)
        {
            if (entry.IsSeparator)
            {
                menuItems.Children.Add(new BoxView
                {
                    HeightRequest = 1,
                    Color = (Microsoft.Maui.Graphics.Color)Application.Current!.Resources["MudBorder"],
                    Margin = new Thickness(10, 4)
                });
                continue;
            }

            var row = new Border { Style = (Style)Application.Current!.Resources["ShellMenuRowChrome"] };

            if (entry.Children.Count > 0)
            {
                var submenuTitle = entry.Title;
                var submenuBtn = new Button
                {
                    Text = submenuTitle + MbugsLocalStrings.ShellMenuSubmenuChevron,
                    Style = (Style)Application.Current!.Resources["ShellMenuChevronButton"],
                    HorizontalOptions = LayoutOptions.Fill,
                    AutomationId = MbugsLocalStrings.ShellMenuSubmenuAutomationId,
                    IsEnabled = entry.IsEnabled
                };

                var submenuPointer = new PointerGestureRecognizer();
                submenuPointer.PointerEntered += OnRowPointerEntered;
                submenuBtn.GestureRecognizers.Add(submenuPointer);
                submenuBtn.Clicked += OnSubmenuButtonClicked;

                // The native control exists only after the handler is created, so padding and
                // alignment are applied there.
                submenuBtn.HandlerChanged += (_, _) =>
                {
                    if (submenuBtn.Handler?.PlatformView is Microsoft.UI.Xaml.Controls.Control ctrl)
                    {
                        ctrl.Padding = new Microsoft.UI.Xaml.Thickness(14, 7, 10, 7);
                        ctrl.HorizontalContentAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Left;
                    }
                };

                menuItems.Children.Add(submenuBtn);
                continue;
            }

            row.Content = new Label
            {
                Text = entry.Title,
                Style = (Style)Application.Current!.Resources["LabelMenuItem"],
                Opacity = entry.IsEnabled ? 1.0 : 0.45
            };

            if (entry.IsEnabled && !string.IsNullOrEmpty(entry.ActionId))
            {
                // Copied into locals so each row's closure captures its own action id and this
                // event's command.
                var actionId = entry.ActionId!;
                var cmd = e.MenuCommand;
                row.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Microsoft.Maui.Controls.Command(() => ExecuteCommandAsync(cmd, actionId))
                });
            }

            menuItems.Children.Add(row);

            var rowPointer = new PointerGestureRecognizer();
            rowPointer.PointerEntered += OnRowPointerEntered;
            row.GestureRecognizers.Add(rowPointer);
        }

        // The menu sits 28 units down at the header's X position, kept at least 4 from the left
        // edge; a HeaderX of -10 gives 4.
        menuBorder.Margin = new Thickness(Math.Max(4, e.HeaderX), 28, 0, 0);
        menuOverlay.IsVisible = true;
    }

    private void OnBackdropTapped(object? sender, TappedEventArgs e)
    {
        HideMenu();
    }

    /// <summary>
    /// Clears both the menu and the submenu and notifies the menu bar. It does this even when the
    /// menu is already closed.
    /// </summary>
    private void HideMenu()
    {
        menuOverlay.IsVisible = false;
        submenuBorder.IsVisible = false;
        submenuItems.Children.Clear();
        menuItems.Children.Clear();
        menuBar.NotifyMenuClosed();
    }

    /// <summary>
    /// The menu closes before anything runs. The action id goes to the menu's command when
    /// CanExecute allows it. For the four ids listed below, the matching view model command also
    /// runs; other ids go through the menu command only.
    /// </summary>
    private async Task ExecuteCommandAsync(ICommand command, string actionId)
    {
        HideMenu();
        if (command.CanExecute(actionId))
        {
            command.Execute(actionId);
        }

        if (BindingContext is MainShellViewModel vm)
        {
            switch (actionId)
            {
                case ShellMenuActionIds.CreateReport:
                    await vm.NewReportCommand.ExecuteAsync(null);
                    break;
                case ShellMenuActionIds.SelectWell:
                    await vm.OpenWellSelectorCommand.ExecuteAsync(null);
                    break;
                case ShellMenuActionIds.About:
                    await vm.OpenAboutCommand.ExecuteAsync(null);
                    break;
                case ShellMenuActionIds.Exit:
                    Microsoft.Maui.Controls.Application.Current?.Quit();
                    break;
            }
        }
    }

    /// <summary>
    /// Wires the buttons in code. It runs on each appearing and does nothing while BindingContext
    /// is not the shell view model.
    /// </summary>
    private void BindCommands()
    {
        if (BindingContext is not MainShellViewModel vm)
        {
            return;
        }

        newReportButton.Command = vm.NewReportCommand;
        wellSelectorButton.Command = vm.OpenWellSelectorCommand;
        saveReportButton.Command = vm.SaveReportCommand;
        lockButton.Command = vm.ToggleLockCommand;
        outputButton.Command = vm.GoToOutputCommand;
        carryOverButton.Command = vm.CarryOverCommand;
        outputHubButton.Command = vm.OpenOutputHubCommand;
        printPreviewButton.Command = vm.OpenPrintPreviewCommand;
        mudAiButton.Command = vm.OpenMudAiHubCommand;
    }

    private void OnDeleteReportClicked(object? sender, EventArgs e)
    {
        if (BindingContext is not MainShellViewModel vm)
        {
            return;
        }

        // The report comes from the flyout item's BindingContext. Locked reports are ignored, and
        // deletion is started without awaiting.
        if (sender is MenuFlyoutItem { BindingContext: ReportListItemVm item })
        {
            if (item.IsLocked)
            {
                return;
            }

            _ = vm.DeleteReportCommand.ExecuteAsync(item);
        }
    }

    protected override async void OnAppearing()
    {
        BindCommands();
        HookKeyDown();
        // Removing before adding keeps exactly one subscription, since the constructor already
        // subscribed and OnDisappearing may have unsubscribed.
        shellOverlay.PropertyChanged -= OnOverlayPropertyChanged;
        shellOverlay.PropertyChanged += OnOverlayPropertyChanged;
        RefreshOverlay();
        // Fixes the menu content's measured height as its requested height.
        if (menuContent.Height > 0)
            menuContent.HeightRequest = menuContent.Height;

        if (BindingContext is MainShellViewModel vm)
        {
            viewModel = vm;
            // Refreshes the lock icon only for IsReportLocked changes. OnDisappearing removes this
            // handler.
            viewModelChangedHandler = (_, e) =>
            {
                if (e.PropertyName is "IsReportLocked")
                    UpdateLockIcon();
            };
            vm.PropertyChanged += viewModelChangedHandler;
            UpdateLockIcon();
            // Off Windows, the viewport height is pushed here. It uses the scroll view's height,
            // or the page height minus 92 when the scroll view is not yet measured; an 800-high
            // page gives 708.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                var height = menuScroll.Height;
                if (height <= 0 && this.Height > 0)
                    height = this.Height - 92;
                if (height > 0)
                    vm.MudTab.SetViewportHeight(height);
            }
        }

        // Yielding lets a layout pass run first, so LayoutOverlayPanel sees the page's real Width
        // and Height.
        await Task.Yield();
        LayoutOverlayPanel();
    }

    protected override void OnDisappearing()
    {
        HideMenu();
        shellOverlay.PropertyChanged -= OnOverlayPropertyChanged;
        if (viewModel is not null && viewModelChangedHandler is not null)
        {
            viewModel.PropertyChanged -= viewModelChangedHandler;
        }

        // Every overlay is closed as the page leaves, without waiting for the close to finish.
        _ = shellOverlay.CloseAllAsync();
        base.OnDisappearing();
    }
}
