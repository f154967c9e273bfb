/*
 * Shows a stack of ContentPages one at a time in a single overlay panel, which binds to the
 * observable properties generated here. PushAsync resolves the page from the service provider and
 * applies the query. It then moves the page's content into a stack entry, shows it, runs the
 * page's shown hook, and resolves the title. The title is resolved last so that a view-model title
 * set during the hook is picked up. PopAsync and CloseAllAsync ask the top page's view model for
 * permission before removing it. Once the stack is empty, the panel properties are reset to closed
 * and blank.
 */
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Extensions.DependencyInjection;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Services;

/// <summary>
/// Hosts a stack of ContentPages in an overlay panel.
/// Pages open in order and close step by step.
/// </summary>
public partial class ShellOverlayService : CommunityToolkit.Mvvm.ComponentModel.ObservableObject, IShellOverlayService
{
    /// <summary>
    /// The entry keeps the detached content and the panel size chosen at push time, so revealing a
    /// page again needs no new lookup. Title stays settable because RefreshTopTitle rewrites it.
    /// </summary>
    private sealed class OverlayEntry
    {
        public required ContentPage Page { get; init; }
        public required View Content { get; init; }
        public string Title { get; set; } = "";
        public double MaxWidth { get; init; }
        public double MaxHeight { get; init; }
        /// <summary>
        /// The original query is kept so the shown hook receives it again when this page is
        /// revealed after a pop.
        /// </summary>
        public IDictionary<string, object>? Query { get; init; }
    }

    private readonly IServiceProvider _services;
    private readonly Stack<OverlayEntry> _stack = new();

    /// <summary>
    /// Each [ObservableProperty] field generates a public property that raises change
    /// notifications, such as IsOpen, Title, BodyContent, CanGoBack, PanelMaxWidth and
    /// PanelMaxHeight.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private bool _isOpen;

    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _title = "";

    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private View? _bodyContent;

    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private bool _canGoBack;

    /// <summary>
    /// The 720 by 560 starting size equals the default arm of OverlaySizeFor. ShowTop overwrites it
    /// on every show.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private double _panelMaxWidth = 720d;

    [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private double _panelMaxHeight = 560d;

    public CommunityToolkit.Mvvm.Input.IAsyncRelayCommand CloseCommand { get; }
    public CommunityToolkit.Mvvm.Input.IAsyncRelayCommand BackCommand { get; }
    public CommunityToolkit.Mvvm.Input.IAsyncRelayCommand DismissCommand { get; }

    public ShellOverlayService(IServiceProvider services)
    {
        _services = services;
        // Close and Dismiss both empty the whole stack, while Back removes one page. By default,
        // AsyncRelayCommand will not start again while a previous run of the same command is still
        // pending.
        CloseCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(CloseAllAsync);
        BackCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(PopAsync);
        DismissCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(CloseAllAsync);
    }

    /// <summary>
    /// An empty stack is a no-op. A veto from the top page leaves the stack and panel exactly as
    /// they were.
    /// </summary>
    public async Task PopAsync()
    {
        if (_stack.Count == 0)
        {
            return;
        }

        var top = _stack.Peek();
        if (!await NotifyClosingAsync(top.Page))
        {
            return;
        }

        // The removed page's content stays detached from it and is simply dropped with the entry.
        _stack.Pop();
        if (_stack.Count == 0)
        {
            IsOpen = false;
            BodyContent = null;
            Title = "";
            CanGoBack = false;
            return;
        }

        // The page underneath is shown again and its shown hook runs a second time with the query
        // it was opened with.
        ShowTop();
        await PreparePageAsync(_stack.Peek());
        RefreshTopTitle();
    }

    /// <summary>
    /// Pages are removed from the top down, each asked in turn. For example, with A, B and C
    /// stacked, if C agrees but B refuses, C is gone and B is shown over A with CanGoBack true.
    /// ShowTop is needed there because the panel may still hold content from a page that was
    /// already removed.
    /// </summary>
    public async Task CloseAllAsync()
    {
        while (_stack.Count > 0)
        {
            var top = _stack.Peek();
            if (!await NotifyClosingAsync(top.Page))
            {
                ShowTop();
                return;
            }

            _stack.Pop();
        }

        IsOpen = false;
        BodyContent = null;
        Title = "";
        CanGoBack = false;
    }

    /// <summary>
    /// GetRequiredService throws if TPage is not registered. In that case, and when the page has no
    /// content, nothing is pushed and the panel is untouched.
    /// </summary>
    public async Task PushAsync<TPage>(IDictionary<string, object>? query = null) where TPage : ContentPage
    {
        var page = _services.GetRequiredService<TPage>();
        // The query reaches the page and its view model before the content is detached and before
        // the shown hook runs.
        ApplyQuery(page, query);

        var content = page.Content
            ?? throw new InvalidOperationException($"{typeof(TPage).Name} has no content.");

        // The detached content no longer inherits the page's binding context, so it is assigned
        // explicitly, before detaching, so its bindings never see a null context (a picker would
        // write its cleared selection back to the view model).
        content.BindingContext = page.BindingContext;
        // Assigning new content releases the original view from the page so the overlay panel can
        // host it. The hidden zero-size BoxView leaves nothing visible in the page itself.
        page.Content = new BoxView
        {
            IsVisible = false,
            HeightRequest = 0,
            WidthRequest = 0,
        };

        // The size is chosen per page type at push time and stored in the entry, so going back
        // restores each page's own size.
        var (maxW, maxH) = OverlaySizeFor<TPage>();
        _stack.Push(new OverlayEntry
        {
            Page = page,
            Content = content,
            Title = page.Title ?? typeof(TPage).Name,
            MaxWidth = maxW,
            MaxHeight = maxH,
            Query = query,
        });

        ShowTop();
        await PreparePageAsync(_stack.Peek());
        RefreshTopTitle();
    }

    /// <summary>
    /// The stored entry title is updated as well as the panel title, so a later ShowTop after a pop
    /// shows the resolved text.
    /// </summary>
    private void RefreshTopTitle()
    {
        if (_stack.Count == 0)
        {
            return;
        }

        var top = _stack.Peek();
        top.Title = ResolveTitle(top.Page);
        Title = top.Title;
    }

    /// <summary>
    /// The checks run in order: a non-blank calculator title, then a non-blank unsaved-changes
    /// title, then a fixed text for the unit converter, then the page title. If all are blank, the
    /// class name is used with every "Page" removed. For example, an untitled ToolsHubPage shows
    /// "ToolsHub".
    /// </summary>
    private static string ResolveTitle(ContentPage page)
    {
        if (page.BindingContext is CalculatorViewModel calculator
            && !string.IsNullOrWhiteSpace(calculator.Title))
        {
            return calculator.Title;
        }

        if (page.BindingContext is UnsavedChangesViewModel unsaved
            && !string.IsNullOrWhiteSpace(unsaved.Title))
        {
            return unsaved.Title;
        }

        if (page.BindingContext is UnitConverterViewModel)
        {
            return "Unit conversion";
        }

        return string.IsNullOrWhiteSpace(page.Title)
            ? page.GetType().Name.Replace("Page", "", StringComparison.Ordinal)
            : page.Title;
    }

    /// <summary>
    /// The stack must be non-empty here, since Stack.Peek throws on an empty stack. Back is enabled
    /// only when a page sits underneath.
    /// </summary>
    private void ShowTop()
    {
        var top = _stack.Peek();
        Title = top.Title;
        BodyContent = top.Content;
        PanelMaxWidth = top.MaxWidth;
        PanelMaxHeight = top.MaxHeight;
        CanGoBack = _stack.Count > 1;
        IsOpen = true;
    }

    /// <summary>
    /// A page whose view model does not implement IOverlayClosingAware always closes.
    /// </summary>
    private static Task<bool> NotifyClosingAsync(ContentPage page)
    {
        if (page.BindingContext is IOverlayClosingAware closing)
        {
            return closing.TryCloseAsync();
        }

        return Task.FromResult(true);
    }

    /// <summary>
    /// Only pages implementing IOverlayContentPage get the hook. Others are shown with no extra
    /// step.
    /// </summary>
    private static async Task PreparePageAsync(OverlayEntry entry)
    {
        if (entry.Page is IOverlayContentPage overlay)
        {
            await overlay.OnOverlayShownAsync(entry.Query);
        }
    }

    /// <summary>
    /// A null or empty query changes nothing. Otherwise the page and its view model each receive
    /// the same new Dictionary, separate from the caller's object.
    /// </summary>
    private static void ApplyQuery(ContentPage page, IDictionary<string, object>? query)
    {
        if (query is null || query.Count == 0)
        {
            return;
        }

        var copy = query.ToDictionary(kv => kv.Key, kv => kv.Value);
        if (page is IQueryAttributable pageQuery)
        {
            pageQuery.ApplyQueryAttributes(copy);
        }

        if (page.BindingContext is IQueryAttributable modelQuery)
        {
            modelQuery.ApplyQueryAttributes(copy);
        }
    }

    /// <summary>
    /// The match is on the simple type name, so a same-named class in another namespace gets the
    /// same size. Unlisted pages fall back to 720 by 560.
    /// </summary>
    private static (double MaxWidth, double MaxHeight) OverlaySizeFor<TPage>() where TPage : ContentPage
    {
        return typeof(TPage).Name switch
        {
            nameof(global::App.Client.Maui.Views.SettingsPage) => (720, 520),
            nameof(global::App.Client.Maui.Views.ProductAdditionPage) => (720, 520),
            nameof(global::App.Client.Maui.Views.CalculatorPage) => (640, 620),
            nameof(global::App.Client.Maui.Views.ToolsHubPage) => (920, 680),
            nameof(global::App.Client.Maui.Views.UnitConverterPage) => (520, 480),
            nameof(global::App.Client.Maui.Views.OutputHubPage) => (580, 640),
            nameof(global::App.Client.Maui.Views.MudAiHubPage) => (820, 640),
            nameof(global::App.Client.Maui.Views.FluidDatabasePage) => (1000, 680),
            nameof(global::App.Client.Maui.Views.SaltTablePage) => (900, 680),
            nameof(global::App.Client.Maui.Views.TubularDatabasePage) => (1080, 680),
            nameof(global::App.Client.Maui.Views.TubularPickerPage) => (980, 680),
            nameof(global::App.Client.Maui.Views.WellSelectorPage) => (640, 560),
            nameof(global::App.Client.Maui.Views.OptionPickerPage) => (520, 480),
            nameof(global::App.Client.Maui.Views.UnsavedChangesPage) => (440, 156),
            nameof(global::App.Client.Maui.Views.ImportConflictPage) => (480, 280),
            nameof(global::App.Client.Maui.Views.WellEditPage) => (1360, 860),
            nameof(global::App.Client.Maui.Views.RecapPage) => (1080, 780),
            nameof(global::App.Client.Maui.Views.WellComparisonPage) => (960, 720),
            nameof(global::App.Client.Maui.Views.PrintPreviewPage) => (1100, 820),
            nameof(global::App.Client.Maui.Views.Trajectory3DPage) => (960, 720),
            nameof(global::App.Client.Maui.Views.DashboardPage) => (760, 640),
            nameof(global::App.Client.Maui.Views.HelpGuidePage) => (720, 640),
            _ => (720, 560),
        };
    }
}
