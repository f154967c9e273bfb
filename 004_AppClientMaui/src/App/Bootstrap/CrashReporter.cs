/*
 * Shows a crash alert at most once per process run. The first caller flips the flag and logs the
 * exception. It then shows the alert on the UI thread, either directly or by queuing it there.
 */
namespace App.Bootstrap;

internal static class CrashReporter
{
    private static int s_crashHandling;

    public static void ReportCrash(Exception ex, string context)
    {
        // Avoid re-entrancy if a second fault is raised while showing the dialog.
        if (Interlocked.Exchange(ref s_crashHandling, 1) == 1)
        {
            return;
        }

        // LogCrash can return null, which means no log location is known. In that case a fixed
        // string-table text stands in for the path in the message.
        var logPath = App.Infrastructure.Diagnostics.AppDiagnostics.LogCrash(ex, context, isCrash: true) ?? global::Resources.StringTable.us();
        var message = global::Resources.StringTable.uT() + ex.Message + global::Resources.StringTable.ut() + logPath;

        // Alerts must run on the main thread. From a background thread the alert is queued, and
        // this method returns without waiting for it.
        if (MainThread.IsMainThread)
        {
            ShellDialogs.ShowAlert(global::Resources.StringTable.uU(), message, global::Resources.StringTable.uu());
            return;
        }

        MainThread.BeginInvokeOnMainThread(() =>
            ShellDialogs.ShowAlert(global::Resources.StringTable.uU(), message, global::Resources.StringTable.uu()));
    }
}
