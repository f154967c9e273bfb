using Foundation;

namespace App.Client.Maui;

[Register("AppDelegate")]
public class AppDelegate : MauiUIApplicationDelegate
{
    /// <summary>
    /// Startup failures are caught here so a broken host never reaches UIKit; the smoke-test
    /// variable selects a console-only exit instead of the crash log and abort.
    /// </summary>
    protected override MauiApp CreateMauiApp()
    {
        try
        {
            return MauiProgram.CreateMauiApp();
        }
        catch (Exception ex)
        {
            // Private diagnostic path used by the Mac database verification script.
            if (Environment.GetEnvironmentVariable("SOLDEVAN_DATABASE_SMOKE_TEST") == "1")
            {
                Console.Error.WriteLine(ex);
                Environment.ExitCode = 1;
                // Exits at once with code 1 so the verification script sees the failure; nothing
                // after this runs.
                Environment.Exit(1);
            }

            var crashLog = VeldaNex.Data.AppDiagnostics.LogCrash(ex, "maui-startup", writeToConsole: true);
            Environment.ExitCode = 1;
            // Abort before MAUI can silently return into UIKit with an empty host.
            VeldaNex.Data.AppDiagnostics.AbortGracefully(crashLog);
            // Only reached if AbortGracefully returns; the method still has to return an app.
            return MauiProgram.CreateStartupErrorApp(ex);
        }
    }
}
