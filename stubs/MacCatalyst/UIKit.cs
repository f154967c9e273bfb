// Stand-in for the Mac Catalyst platform layer (UIKit): the members the MAUI client calls. There is no screen:
// UIApplication.Main runs the main loop on this thread and the app delegate opens the app's window headless
// (see MauiUIApplicationDelegate); the document picker asks for a path on the console.
using System.Security.Cryptography;
using System.Text;
using Foundation;
using MacCatalyst;
using Microsoft.Maui;

namespace UIKit;

public class UIApplication
{
    readonly List<UIScene> _scenes = new();

    public static UIApplication SharedApplication { get; } = new();

    public IEnumerable<UIScene> ConnectedScenes => _scenes;

    internal void Connect(UIScene scene) => _scenes.Add(scene);

    /// <summary>
    /// Runs the app: installs the main-thread dispatcher and this machine's Essentials, creates the app delegate,
    /// lets it finish launching and runs the main loop until the app quits or standard input closes.
    /// </summary>
    public static void Main(string[]? args, Type? principalClass, Type? delegateClass)
    {
        var loop = new MainLoop();
        Essentials.Install(loop);
        var appDelegate = (MauiUIApplicationDelegate)Activator.CreateInstance(delegateClass!)!;
        ConsoleDialogs.EndOfInput = () => appDelegate.Terminate(loop);
        loop.Post(() => appDelegate.FinishedLaunching(SharedApplication, loop));
        ConsoleDialogs.StartReading(loop);
        loop.Run();
        Environment.Exit(Environment.ExitCode);
    }
}

public class UIScene { }

public class UIWindowScene : UIScene
{
    public UIWindow[] Windows { get; internal init; } = [];
}

public class UIWindow
{
    public bool IsKeyWindow { get; internal init; }

    public UIViewController? RootViewController { get; internal init; }
}

public class UIViewController
{
    public UIViewController? PresentedViewController { get; private set; }

    public void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action? completionHandler)
    {
        PresentedViewController = viewControllerToPresent;
        completionHandler?.Invoke();
        viewControllerToPresent.Shown(() => PresentedViewController = null);
    }

    /// <summary>Runs while the controller is presented; calls dismiss when it goes away.</summary>
    internal virtual void Shown(Action dismiss) { }
}

public enum UIDocumentPickerMode
{
    Open = 1,
}

public class UIDocumentPickerViewController : UIViewController
{
    readonly string[] _allowedUtis;

    public UIDocumentPickerViewController(string[] allowedUTIs, UIDocumentPickerMode mode) => _allowedUtis = allowedUTIs;

    public bool AllowsMultipleSelection { get; set; }

    public UIDocumentPickerDelegate? Delegate { get; set; }

    internal override async void Shown(Action dismiss)
    {
        var folder = _allowedUtis.Contains(UniformTypeIdentifiers.UTTypes.Folder.Identifier);
        var path = await ConsoleDialogs.PickPathAsync(string.Join(", ", _allowedUtis), folder, []);
        dismiss();
        if (path is null)
            Delegate?.WasCancelled(this);
        else
            Delegate?.DidPickDocument(this, [NSUrl.FromFilename(path)]);
    }
}

public class UIDocumentPickerDelegate
{
    public virtual void DidPickDocument(UIDocumentPickerViewController controller, NSUrl[] urls) { }

    public virtual void WasCancelled(UIDocumentPickerViewController controller) { }
}

public class UIDevice
{
    public static UIDevice CurrentDevice { get; } = new();

    /// <summary>A stable id for this machine (from /etc/machine-id); null where the machine has none.</summary>
    public NSUuid? IdentifierForVendor
        => File.Exists("/etc/machine-id")
            ? new NSUuid(new Guid(SHA256.HashData(Encoding.UTF8.GetBytes(File.ReadAllText("/etc/machine-id").Trim()))[..16]))
            : null;

    public string SystemVersion => Environment.OSVersion.Version.ToString();
}
