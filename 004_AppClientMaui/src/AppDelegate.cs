using Foundation;

namespace App.Client.Maui;

[Register("AppDelegate")]
public class AppDelegate : MauiUIApplicationDelegate
{
    /// <summary>
    /// Any exception from building the real app is routed to the startup error app instead.
    /// </summary>
    protected override Microsoft.Maui.Hosting.MauiApp CreateMauiApp()
    {
        try
        {
            return MauiProgram.CreateMauiApp();
        }
        catch (Exception error)
        {
            // A failure here would otherwise produce a blank window; log it and show the
            // diagnostics shell instead.
            return MauiProgram.CreateStartupErrorApp(error);
        }
    }
}
