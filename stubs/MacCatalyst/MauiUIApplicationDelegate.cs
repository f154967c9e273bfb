// Stand-in for the Mac Catalyst platform layer: Microsoft.Maui's UIKit application and scene delegates. With no screen,
// FinishedLaunching does the platform's part of a launch: it builds the MauiApp, opens the application's first window,
// gives the application, the window and the pages shown stand-in handlers (so MauiContext services, Quit, alerts and
// prompts work), raises the window's Created and Activated (OnStart, Appearing) and prints "PAGE: <type>" whenever the
// page shown changes. Quitting (Application.Quit, or standard input closing) deactivates, stops and destroys the window.
using System.Reflection;
using MacCatalyst;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;
using UIKit;

namespace Microsoft.Maui
{
    public abstract class MauiUIApplicationDelegate : IPlatformApplication
    {
        readonly List<(IWindow Window, IServiceScope Scope)> _windows = new();
        readonly HashSet<Shell> _shells = new();
        MainLoop _loop = null!;
        Page? _shown;
        bool _terminated;

        public IServiceProvider Services { get; private set; } = null!;
        public IApplication Application { get; private set; } = null!;

        protected abstract MauiApp CreateMauiApp();

        internal void FinishedLaunching(UIApplication uiApplication, MainLoop loop)
        {
            _loop = loop;
            IPlatformApplication.Current = this;
            Services = CreateMauiApp().Services;
            Application = Services.GetRequiredService<IApplication>();
            var commands = new CommandMapper<IElement, IElementHandler> { [StandIn.TerminateCommand] = (_, _, _) => loop.Post(() => Terminate(loop)) };
            StandIn.Attach(Application, new ElementStandIn(commands), new MauiContext(Services));

            var scope = Services.CreateScope();
            var context = new MauiContext(new WindowServices(scope.ServiceProvider));
            var window = Application.CreateWindow(new ActivationState(context));
            _windows.Add((window, scope));
            StandIn.Attach(window, new ElementStandIn(), context);
            uiApplication.Connect(new UIWindowScene { Windows = [new UIWindow { IsKeyWindow = true, RootViewController = new UIViewController() }] });
            if (window is Window shownWindow)
            {
                void Changed() => loop.Post(() => ShowPage(shownWindow, context));
                shownWindow.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(Window.Page)) Changed(); };
                shownWindow.ModalPushed += (_, _) => Changed();
                shownWindow.ModalPopped += (_, _) => Changed();
                ShowPage(shownWindow, context);
            }
            window.Created();
            window.Activated();
        }

        /// <summary>Gives the pages from the window down to the one shown handlers, creates the Shell's current content and prints the page.</summary>
        void ShowPage(Window window, IMauiContext context)
        {
            if (window.Page is not { } page) return;
            page = window.Navigation.ModalStack.LastOrDefault() ?? page;
            while (true)
            {
                if (page.Handler is null) StandIn.Attach(page, new ViewStandIn(), context);
                if (page is Shell shell)
                {
                    // Shell raises Navigated only once the platform has created the new content, so follow its state.
                    if (_shells.Add(shell))
                        shell.PropertyChanged += (_, e) => { if (e.PropertyName is nameof(Shell.CurrentItem) or nameof(Shell.CurrentState)) _loop.Post(() => ShowPage(window, context)); };
                    (shell.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent();
                }
                if (page is not IPageContainer<Page> { CurrentPage: { } inner } || inner == page) break;
                page = inner;
            }
            if (page == _shown) return;
            _shown = page;
            Console.WriteLine("PAGE: " + page.GetType().FullName);
        }

        internal void Terminate(MainLoop loop)
        {
            if (_terminated) return;
            _terminated = true;
            foreach (var (window, scope) in _windows)
            {
                window.Deactivated();
                window.Stopped();
                window.Destroying();
                scope.Dispose();
            }
            loop.Quit();
        }
    }

    /// <summary>
    /// Subclassed by the client for a scene manifest, which the client does not ship; as UIKit does without one, the
    /// application delegate opens the window.
    /// </summary>
    public class MauiUISceneDelegate { }
}

namespace MacCatalyst
{
    static class StandIn
    {
        public static readonly string TerminateCommand = (string)typeof(ApplicationHandler).GetField("TerminateCommandKey", BindingFlags.Static | BindingFlags.NonPublic)!.GetValue(null)!;

        public static void Attach(IElement element, IElementHandler handler, IMauiContext context)
        {
            handler.SetMauiContext(context);
            element.Handler = handler;
        }
    }

    /// <summary>The handler of the application and the window: no platform view, no property mapping; commands as given.</summary>
    sealed class ElementStandIn(CommandMapper? commands = null)
        : ElementHandler<IElement, object>(new PropertyMapper<IElement, IElementHandler>(), commands)
    {
        protected override object CreatePlatformElement() => new();
    }

    /// <summary>The handler of a page shown: no platform view, so nothing to map or lay out.</summary>
    sealed class ViewStandIn()
        : ViewHandler<IView, object>(new PropertyMapper<IView, IViewHandler>(), new CommandMapper<IView, IViewHandler>())
    {
        protected override object CreatePlatformView() => new();
    }

    /// <summary>The window's services, plus the alert and prompt delegates MAUI's AlertManager looks up by key.</summary>
    sealed class WindowServices(IServiceProvider services) : IKeyedServiceProvider
    {
        static readonly Type AlertManager = typeof(Window).Assembly.GetType("Microsoft.Maui.Controls.Platform.AlertManager")!;
        static readonly object AlertKey = Key("DisplayAlertServiceKey"), PromptKey = Key("DisplayPromptServiceKey");

        static object Key(string name) => AlertManager.GetField(name, BindingFlags.Static | BindingFlags.NonPublic)!.GetValue(null)!;

        public object? GetService(Type serviceType) => services.GetService(serviceType);

        public object? GetKeyedService(Type serviceType, object? serviceKey)
            => Equals(serviceKey, AlertKey) && serviceType == typeof(Func<Page, AlertArguments, Task<bool>>) ? (Func<Page, AlertArguments, Task<bool>>)ConsoleDialogs.AlertAsync
             : Equals(serviceKey, PromptKey) && serviceType == typeof(Func<Page, PromptArguments, Task<string?>>) ? (Func<Page, PromptArguments, Task<string?>>)ConsoleDialogs.PromptAsync
             : (services as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey);

        public object GetRequiredKeyedService(Type serviceType, object? serviceKey)
            => GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service for type '{serviceType}' has been registered.");
    }
}
