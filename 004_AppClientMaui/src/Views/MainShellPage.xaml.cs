/*
 * Hosts the main shell page: toolbar, report list, a tab workspace built in code, a dropdown menu
 * layer and a modal overlay layer whose state comes from IShellOverlayService. Overlay property
 * changes pass through OnOverlayPropertyChanged to SyncOverlayChrome, which copies the overlay's
 * visibility, body, title and back-button state onto the overlay views and sizes the panel to fit
 * the page. When the menu control raises MenuOpenRequested, the page rebuilds the dropdown rows
 * from the group's entries. Tapping a row closes the dropdown and then runs the menu command with
 * that entry's action id. OnAppearing binds toolbar commands, reattaches the overlay and lock-icon
 * handlers and then runs view model initialization; OnDisappearing detaches them and closes the
 * menu and overlays.
 */
using System.ComponentModel;
using System.Windows.Input;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using App.Client.Maui.Views.Controls;
using App.Client.Maui.Ui;
using App.Infrastructure.Diagnostics;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.Views;

public partial class MainShellPage : ContentPage
{
    /// <summary>
    /// Its PropertyChanged is subscribed in the constructor and again on each appearance, and
    /// removed on disappearing.
    /// </summary>
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// Remembers which view model holds the lock-icon handler, so the handler can be detached from
    /// that same instance even after BindingContext changes.
    /// </summary>
    private MainShellViewModel? _shellVm;
    /// <summary>
    /// Kept in a field so the exact delegate can later be removed by reference.
    /// </summary>
    private PropertyChangedEventHandler? _lockIconHandler;

    public MainShellPage(MainShellViewModel viewModel, IShellOverlayService overlay)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _overlay = overlay;

        // OnAppearing removes this handler before adding it again, so it ends up attached only
        // once.
        _overlay.PropertyChanged += OnOverlayPropertyChanged;
        SizeChanged += (_, _) =>
        {
            // A closed overlay is not resized here; it is sized again by SyncOverlayChrome when it
            // opens.
            if (_overlay.IsOpen)
                ApplyOverlayPanelSize();
        };
        ApplyToolbarIcons();
        // The update is marshalled to the main thread because it sets image sources on views.
        MudAppTheme.Changed += (_, _) => MainThread.BeginInvokeOnMainThread(ApplyToolbarIcons);

        ShellMenu.MenuOpenRequested += OnMenuOpenRequested;
        ShellMenu.MenuCloseRequested += (_, _) => CloseMenuDropdown();

        // The report list rows and the tab workspace are built in code.
        ReportList.ItemTemplate = new DataTemplate(CreateReportListItem);
        // The converter is looked up once here and handed to the code-built workspace.
        MudTabHost.Content = BuildWorkspaceArea((IValueConverter)FindStaticResource("TabEqualsConverter")!);
    }

    private void WorkspaceScroll_SizeChanged(object? sender, EventArgs e)
    {
        // The width has a floor of 520: with a 400-wide scroll view the grid stays 520 wide and
        // scrolls horizontally, while an 800-wide view gives 800.
        WorkspaceGrid.MinimumWidthRequest = Math.Max(520, WorkspaceScroll.Width);
        // Heights of zero or less, as before layout, are skipped, so no zero height reaches the
        // tab host or the view model.
        if (WorkspaceScroll.Height > 0)
        {
            WorkspaceGrid.MinimumHeightRequest = WorkspaceScroll.Height;
            MudTabHost.HeightRequest = WorkspaceScroll.Height;
            (BindingContext as MainShellViewModel)?.MudTab.SetViewportHeight(WorkspaceScroll.Height);
        }
    }

    private void OnOverlayPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only these properties change the overlay chrome; any other notification is ignored.
        if (e.PropertyName is nameof(IShellOverlayService.IsOpen)
            or nameof(IShellOverlayService.BodyContent)
            or nameof(IShellOverlayService.Title)
            or nameof(IShellOverlayService.CanGoBack)
            or nameof(IShellOverlayService.PanelMaxWidth)
            or nameof(IShellOverlayService.PanelMaxHeight))
        {
            SyncOverlayChrome();
            // Opening the overlay closes any open menu dropdown, so the two layers are never shown
            // together.
            if (e.PropertyName == nameof(IShellOverlayService.IsOpen) && _overlay.IsOpen)
                CloseMenuDropdown();
        }
    }

    private void SyncOverlayChrome()
    {
        ShellOverlayLayer.IsVisible = _overlay.IsOpen;
        ShellOverlayBody.Content = _overlay.BodyContent;
        OverlayTitleLabel.Text = _overlay.Title;
        OverlayBackButton.IsVisible = _overlay.CanGoBack;
        ApplyOverlayPanelSize();
    }

    private void ApplyOverlayPanelSize()
    {
        // With a page at or below 64 units, including before layout, the service maxima are used.
        // Example: page 1000x700 with maxima 1200x500 gives a viewport of 936x636 and a panel of
        // 936x500.
        var viewportWidth = Width > 64 ? Width - 64 : _overlay.PanelMaxWidth;
        var viewportHeight = Height > 64 ? Height - 64 : _overlay.PanelMaxHeight;
        var panelWidth = Math.Min(_overlay.PanelMaxWidth, viewportWidth);
        var panelHeight = Math.Min(_overlay.PanelMaxHeight, viewportHeight);

        // The minimums are capped at the panel size, so they never exceed the maximums set below.
        ShellOverlayPanel.MinimumWidthRequest = Math.Min(panelWidth, 360);
        ShellOverlayPanel.MinimumHeightRequest = Math.Min(panelHeight, 200);
        ShellOverlayPanel.MaximumWidthRequest = panelWidth;
        ShellOverlayPanel.MaximumHeightRequest = panelHeight;
        ShellOverlayPanel.WidthRequest = panelWidth;
        ShellOverlayPanel.HeightRequest = panelHeight;
    }

    private async void OnOverlayBackdropTapped(object? sender, TappedEventArgs e)
    {
        // These handlers are async void, so failures are caught and shown in an alert rather than
        // left to escape the handler.
        try { await _overlay.DismissCommand.ExecuteAsync(null); }
        catch (Exception ex) { await ShellUi.AlertAsync("Error", ex.Message, "OK"); }
    }

    private async void OnOverlayCloseClicked(object? sender, EventArgs e)
    {
        try { await _overlay.CloseCommand.ExecuteAsync(null); }
        catch (Exception ex) { await ShellUi.AlertAsync("Error", ex.Message, "OK"); }
    }

    private async void OnOverlayBackClicked(object? sender, EventArgs e)
    {
        try { await _overlay.BackCommand.ExecuteAsync(null); }
        catch (Exception ex) { await ShellUi.AlertAsync("Error", ex.Message, "OK"); }
    }

    /// <summary>
    /// Runs at construction and on each theme change, and finishes with the lock icon, which also
    /// depends on the view model state.
    /// </summary>
    private void ApplyToolbarIcons()
    {
        BtnNew.Source = MauiIconLibrary.Get("New");
        BtnOpen.Source = MauiIconLibrary.Get("Open");
        BtnSave.Source = MauiIconLibrary.Get("Save");
        BtnOutput.Source = MauiIconLibrary.Get("Output");
        BtnCopy.Source = MauiIconLibrary.Get("Copy");
        BtnPrintPreview.Source = MauiIconLibrary.Get("PrintPreview");
        BtnPrint.Source = MauiIconLibrary.Get("Print");
        UpdateLockIcon();
    }

    private void UpdateLockIcon()
    {
        // Does nothing until a MainShellViewModel is bound. A locked report shows the Unlock icon;
        // an unlocked one shows Lock.
        if (BindingContext is MainShellViewModel vm)
            BtnLock.Source = MauiIconLibrary.Get(vm.IsReportLocked ? "Unlock" : "Lock");
    }

    private void OnMenuOpenRequested(object? sender, ShellMenuOpenEventArgs e)
    {
        // The dropdown is rebuilt from scratch on every open, and any open submenu is hidden.
        MenuDropdownItems.Children.Clear();
        MenuSubmenuPanel.IsVisible = false;

        foreach (var entry in e.Group.Entries)
        {
            if (entry.IsSeparator)
            {
                // A separator becomes a one-unit line in the subtle border colour.
                MenuDropdownItems.Children.Add(new BoxView
                {
                    HeightRequest = 1,
                    Color = (Color)Application.Current!.Resources["MudBorderSubtle"],
                    Margin = new Thickness(10, 4)
                });
                continue;
            }

            var row = new Border { Style = (Style)Application.Current!.Resources["MudMenuDropdownItem"] };

            // An entry with children becomes a button that opens its submenu on hover or on click.
            if (entry.Children.Count > 0)
            {
                // Copied to a local so the lambdas below capture this entry.
                var parent = entry;
                var button = new Button
                {
                    Text = parent.Title + "  >",
                    Style = (Style)Application.Current!.Resources["MudMenuDropdownButton"],
                    HorizontalOptions = LayoutOptions.Fill,
                    AutomationId = "MenuImportExcel",
                    IsEnabled = parent.IsEnabled
                };
                var buttonPointer = new PointerGestureRecognizer();
                buttonPointer.PointerEntered += (_, _) => ShowMenuSubmenu(e, parent, button);
                button.GestureRecognizers.Add(buttonPointer);
                button.Clicked += (_, _) => ShowMenuSubmenu(e, parent, button);
                MenuDropdownItems.Children.Add(button);
            }
            else
            {
                // Disabled entries are dimmed to 0.45 opacity.
                row.Content = new Label
                {
                    Text = entry.Title,
                    Style = (Style)Application.Current!.Resources["MudMenuDropdownLabel"],
                    Opacity = entry.IsEnabled ? 1.0 : 0.45
                };

                // Only enabled entries with an action id get a tap; any other row is display only.
                if (entry.IsEnabled && !string.IsNullOrEmpty(entry.ActionId))
                {
                    // The id and command are captured per row, so each tap runs with its own
                    // entry's id.
                    var actionId = entry.ActionId!;
                    var command = e.MenuCommand;
                    row.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(()
                        => _ = RunMenuActionAsync(command, actionId)) });
                }

                MenuDropdownItems.Children.Add(row);

                // Hovering a plain row hides any submenu opened by a parent entry.
                var rowPointer = new PointerGestureRecognizer();
                rowPointer.PointerEntered += HideMenuSubmenu;
                row.GestureRecognizers.Add(rowPointer);
            }
        }

        // Anchor dropdown below the header that was clicked
        MenuDropdownPanel.Margin = new Thickness(Math.Max(4, e.HeaderX), 28, 0, 0);
        MenuDropdownLayer.IsVisible = true;
    }

    private void OnMenuOverlayDismissed(object? sender, TappedEventArgs e) => CloseMenuDropdown();

    /// <summary>
    /// Clears both panels and tells the menu control it closed so its open state resets. Called on
    /// dismiss, when the overlay opens, before menu actions and on disappearing.
    /// </summary>
    private void CloseMenuDropdown()
    {
        MenuDropdownLayer.IsVisible = false;
        MenuSubmenuPanel.IsVisible = false;
        MenuSubmenuItems.Children.Clear();
        MenuDropdownItems.Children.Clear();
        ShellMenu.NotifyMenuClosed();
    }

    private async Task RunMenuActionAsync(ICommand command, string? actionId)
    {
        // The dropdown is gone before the command runs.
        CloseMenuDropdown();

        // Async commands are awaited with the action id; any other command runs synchronously with
        // it.
        if (command is IAsyncRelayCommand asyncCommand)
            await asyncCommand.ExecuteAsync(actionId);
        else
            command?.Execute(actionId);
    }

    private void WireKeyboardShortcuts()
    {
        // Runs on each appearance and leaves the buttons unbound until a MainShellViewModel is the
        // binding context.
        if (BindingContext is not MainShellViewModel vm)
            return;

        BtnNew.Command = vm.NewReportCommand;
        BtnOpen.Command = vm.OpenWellSelectorCommand;
        BtnSave.Command = vm.SaveReportCommand;
        BtnLock.Command = vm.ToggleLockCommand;
        BtnOutput.Command = vm.GoToOutputCommand;
        BtnCopy.Command = vm.CarryOverCommand;
        BtnPrintPreview.Command = vm.OpenOutputHubCommand;
        BtnPrint.Command = vm.OpenPrintPreviewCommand;
        BtnAi.Command = vm.OpenMudAiHubCommand;
    }

    private void OnReportDeleteClicked(object? sender, EventArgs e)
    {
        if (BindingContext is not MainShellViewModel vm)
            return;

        // The menu item's binding context is the report row it was opened from.
        if (sender is not MenuFlyoutItem item || item.BindingContext is not ReportListItemVm report)
            return;

        // Delete is not run for a locked report.
        if (report.IsLocked)
            return;

        vm.DeleteReportCommand.ExecuteAsync(report);
    }

    private void OnReportExportExcelClicked(object? sender, EventArgs e)
        => ExportListedReport(sender, vm => vm.ExportListedReportExcelCommand);

    private void OnReportExportPdfClicked(object? sender, EventArgs e)
        => ExportListedReport(sender, vm => vm.ExportListedReportPdfCommand);

    private void OnReportExportFileClicked(object? sender, EventArgs e)
        => ExportListedReport(sender, vm => vm.ExportListedReportFileCommand);

    /// <summary>
    /// The selector picks which export command runs, so all three export menu items share the same
    /// guards.
    /// </summary>
    private void ExportListedReport(
        object? sender,
        Func<MainShellViewModel, IAsyncRelayCommand> command)
    {
        if (BindingContext is not MainShellViewModel vm)
            return;

        if (sender is not MenuFlyoutItem item || item.BindingContext is not ReportListItemVm report)
            return;

        command(vm).ExecuteAsync(report);
    }

    protected override async void OnAppearing()
    {
        WireKeyboardShortcuts();
        base.OnAppearing();
        // Remove-then-add keeps one subscription, even though the constructor already added this
        // handler.
        _overlay.PropertyChanged -= OnOverlayPropertyChanged;
        _overlay.PropertyChanged += OnOverlayPropertyChanged;
        // Catches up on overlay changes made while the page was hidden.
        SyncOverlayChrome();

        if (BindingContext is not MainShellViewModel vm)
            return;

        // A new view model instance gets a new handler, with the old one detached first; the same
        // instance gets its handler back after OnDisappearing removed it. Detaching first keeps lock
        // updates from stacking up across appearances.
        if (_shellVm != vm)
        {
            // The handler is detached from the previous view model, so that instance no longer
            // updates the icon.
            if (_shellVm != null && _lockIconHandler != null)
                _shellVm.PropertyChanged -= _lockIconHandler;
            _shellVm = vm;
            _lockIconHandler = (_, args) =>
            {
                if (args.PropertyName == nameof(MainShellViewModel.IsReportLocked))
                    UpdateLockIcon();
            };
            vm.PropertyChanged += _lockIconHandler;
        }
        else if (_lockIconHandler != null)
        {
            // Remove-then-add reattaches the handler to the same instance without doubling it.
            vm.PropertyChanged -= _lockIconHandler;
            vm.PropertyChanged += _lockIconHandler;
        }
        // The icon is refreshed in case the lock state changed while no handler was attached.
        UpdateLockIcon();

        try
        {
            // Initialization failures are logged under "Startup" and shown in an alert; the page
            // stays open.
            await vm.InitializeCommand.ExecuteAsync(null);
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("Startup", ex.Message, ex);
            await ShellUi.AlertAsync("Startup error", ex.Message, "OK");
        }
    }

    protected override void OnDisappearing()
    {
        CloseMenuDropdown();
        // Both handlers are detached so the hidden page no longer reacts to overlay or lock
        // changes.
        _overlay.PropertyChanged -= OnOverlayPropertyChanged;
        if (_shellVm != null && _lockIconHandler != null)
            _shellVm.PropertyChanged -= _lockIconHandler;
        // The overlay close is started without awaiting it before the base call runs.
        _overlay.CloseAllAsync();
        base.OnDisappearing();
    }
}
