/*
 * Shows pages as a stack of overlay panels inside the shell instead of navigating to them.
 * PushAsync resolves a page from the service provider and passes the query to it and its view
 * model. It then lifts the page's Content into a stack entry and gives the page a hidden
 * placeholder in its place. ApplyTop copies the top entry into the observable properties that the
 * overlay view binds to. PopAsync and CloseAllAsync ask the top page's view model before removing
 * an entry, and clear the panel state once the stack is empty; the page left on top is notified
 * and its title is re-read.
 */
using System.Diagnostics.CodeAnalysis;
using App.Client.Maui.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;

namespace App.Client.Maui.Services;

public partial class ShellOverlayService : ObservableObject, IShellOverlayService
{
    private readonly IServiceProvider services;

    /// <summary>
    /// The top entry is the one displayed; CanGoBack is true only while more than one entry is
    /// stacked.
    /// </summary>
    private readonly Stack<OverlayEntry> stack = new();

    [ObservableProperty] public partial bool IsOpen { get; set; }

    [ObservableProperty]
    [NotNull]
    public partial string? Title { get; set; } = "";

    [ObservableProperty] public partial View? BodyContent { get; set; }

    [ObservableProperty] public partial bool CanGoBack { get; set; }

    /// <summary>
    /// This default and the 560 height match the fallback size in GetPanelSize; ApplyTop overwrites
    /// both from the top entry.
    /// </summary>
    [ObservableProperty] public partial double PanelMaxWidth { get; set; } = 720;

    [ObservableProperty] public partial double PanelMaxHeight { get; set; } = 560;

    public ShellOverlayService(IServiceProvider services)
    {
        this.services = services;
        // Close and Dismiss both unwind the whole stack, while Back removes one level.
        CloseCommand = new AsyncRelayCommand(CloseAllAsync);
        BackCommand = new AsyncRelayCommand(PopAsync);
        DismissCommand = new AsyncRelayCommand(CloseAllAsync);
    }

    public IAsyncRelayCommand CloseCommand { get; }

    public IAsyncRelayCommand BackCommand { get; }

    public IAsyncRelayCommand DismissCommand { get; }

    public async Task PushAsync<T>(IDictionary<string, object> query) where T : ContentPage
    {
        // T must be registered with the service provider, since GetRequiredService throws
        // otherwise.
        var page = services.GetRequiredService<T>();
        CreateAndApplyQueryAttributes(page, query);
        var content = page.Content ?? throw new InvalidOperationException($"{typeof(T).Name} has no Content set in XAML.");
        // Swapping in a hidden zero-size placeholder detaches the original content from the page
        // so it can be hosted as BodyContent.
        page.Content = new BoxView { IsVisible = false, HeightRequest = 0, WidthRequest = 0 };
        var (maxWidth, maxHeight) = GetPanelSize<T>();
        stack.Push(new OverlayEntry
        {
            Page = page,
            Content = content,
            Title = page.Title ?? typeof(T).Name,
            MaxWidth = maxWidth,
            MaxHeight = maxHeight,
            Query = query,
        });
        // Once outside the page, the content no longer inherits its binding context, so the page's
        // view model is set on it directly.
        content.BindingContext = page.BindingContext;
        ApplyTop();
        // The title is refreshed after the open notification, so a title the view model sets while
        // handling it is picked up.
        await NotifyOverlayOpenedAsync(stack.Peek());
        RefreshTopTitle();
    }

    public async Task PopAsync()
    {
        if (stack.Count == 0)
        {
            return;
        }

        // If the top view model refuses, for example over unsaved changes, the stack and panel
        // stay as they are.
        if (!await TryCloseOverlayAsync(stack.Peek().Page))
        {
            return;
        }

        stack.Pop();
        if (stack.Count == 0)
        {
            IsOpen = false;
            BodyContent = null;
            Title = "";
            CanGoBack = false;
            return;
        }

        ApplyTop();
        // A page exposed again after a pop is notified again with the query it was first pushed
        // with.
        await NotifyOverlayOpenedAsync(stack.Peek());
        RefreshTopTitle();
    }

    public async Task CloseAllAsync()
    {
        while (stack.Count > 0)
        {
            var page = stack.Peek().Page;
            if (!await TryCloseOverlayAsync(page))
            {
                // Entries above the refusing one are already popped, so ApplyTop redisplays the
                // refusing entry with its own content and size.
                ApplyTop();
                return;
            }

            stack.Pop();
        }

        IsOpen = false;
        BodyContent = null;
        Title = "";
        CanGoBack = false;
    }

    private void RefreshTopTitle()
    {
        if (stack.Count == 0)
        {
            return;
        }

        var top = stack.Peek();
        // The resolved title is stored back in the entry so later ApplyTop calls reuse it.
        top.Title = ResolvePanelTitle(top.Page);
        Title = top.Title;
    }

    /// <summary>面板栏以子页 ViewModel 的 <c>Title</c> 为准。</summary>
    private static string ResolvePanelTitle(ContentPage page)
    {
        // In the fallback arm, a page of type PageSettingsPage with a blank Title yields
        // "Settings", because Replace strips every "Page" occurrence.
        return page.BindingContext switch
        {
            CalculatorViewModel calculator when !string.IsNullOrWhiteSpace(calculator.Title) => calculator.Title,
            UnsavedChangesViewModel unsaved when !string.IsNullOrWhiteSpace(unsaved.Title) => unsaved.Title,
            UnitConverterViewModel => AppStrings.HeaderUnitConverter,
            _ => string.IsNullOrWhiteSpace(page.Title)
                ? page.GetType().Name.Replace("Page", "", StringComparison.Ordinal)
                : page.Title
        };
    }

    private void ApplyTop()
    {
        // Peek throws on an empty stack; callers reach this only after a push or after checking
        // that entries remain.
        var top = stack.Peek();
        Title = top.Title;
        BodyContent = top.Content;
        PanelMaxWidth = top.MaxWidth;
        PanelMaxHeight = top.MaxHeight;
        CanGoBack = stack.Count > 1;
        IsOpen = true;
    }

    /// <summary>关闭当前顶层覆盖层；子页拒绝时返回 false（由上层决定是否中止）。</summary>
    private static Task<bool> TryCloseOverlayAsync(ContentPage page)
    {
        // View models that don't implement the interface are always closable.
        return page.BindingContext is IOverlayClosingAware guard ? guard.TryCloseAsync() : Task.FromResult(true);
    }

    private static Task NotifyOverlayOpenedAsync(OverlayEntry entry)
    {
        // Unlike closing, which asks the view model, the open notification goes to the page
        // itself.
        return entry.Page is IOverlayContentPage overlay ? overlay.OnOverlayShownAsync(entry.Query) : Task.CompletedTask;
    }

    private static void CreateAndApplyQueryAttributes(ContentPage page, IDictionary<string, object> query)
    {
        if (query == null || query.Count == 0)
        {
            return;
        }

        // Page and view model receive one shared copy, not the caller's dictionary that is kept in
        // the entry.
        var queries = query.ToDictionary(d => d.Key, d => d.Value);
        if (page is IQueryAttributable queryPage)
        {
            queryPage.ApplyQueryAttributes(queries);
        }

        if (page.BindingContext is IQueryAttributable queryVm)
        {
            queryVm.ApplyQueryAttributes(queries);
        }
    }

    private static (double Width, double Height) GetPanelSize<T>() where T : ContentPage
    {
        // Matching is by simple type name, and unlisted pages get 720 × 560.
        var (width, height) = typeof(T).Name switch
        {
            "ShowroomPage" => (720, 520),
            "PageSettingsPage" => (720, 520),
            "ColorPickerPage" => (640, 620),
            "SystemEventsPage" => (920, 680),
            "BatchRejigPage" => (520, 480),
            "HotkeysPage" => (580, 640),
            "LogsPage" => (820, 640),
            "BackupPage" => (1000, 680),
            "RestorePage" => (900, 680),
            "AppInfoPage" => (1080, 680),
            "ClockDisplayPage" => (980, 680),
            "CalculatorPage" => (560, 520),
            "UnitConverterPage" => (520, 480),
            "ConfirmDialogPage" => (440, 156),
            "UnsavedChangesPage" => (480, 280),
            "ColorAssignmentsPage" => (1360, 860),
            "ColorSchedulesPage" => (1080, 780),
            "HolidayRulesPage" => (960, 720),
            "RestDayPage" => (1100, 820),
            "DatePickerPage" => (960, 720),
            "NewScheduleDatePage" => (760, 640),
            "ScheduleColorRangePage" => (720, 640),
            _ => (720, 560),
        };

        return (width, height);
    }

    /// <summary>覆盖层栈帧。</summary>
    private sealed class OverlayEntry
    {
        /// <summary>
        /// The page is kept so its view model stays reachable for closing checks and titles after
        /// its content has moved out.
        /// </summary>
        public required ContentPage Page { get; init; }

        public required View Content { get; init; }

        public string Title { get; set; } = "";

        public double MaxWidth { get; init; }

        public double MaxHeight { get; init; }

        public IDictionary<string, object> Query { get; init; } = new Dictionary<string, object>();
    }
}
