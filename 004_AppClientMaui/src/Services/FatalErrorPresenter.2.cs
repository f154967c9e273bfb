/*
 * Shows at most one fatal-error alert per process. The first call writes a crash log and builds a
 * message holding the exception text and the log path, or a fallback phrase when no path was
 * returned. It then raises the alert on the main thread.
 */
using App.Client.Maui.Ui;
using App.Infrastructure.Diagnostics;

namespace App.Client.Maui.Services;

internal static class FatalErrorPresenter
{
    private static int _shown;

    public static void TryPresent(Exception ex, string source)
    {
        // The atomic swap lets only the first caller, on any thread, log and alert; every later
        // call returns at once.
        if (Interlocked.Exchange(ref _shown, 1) == 1)
            return;

        var logPath = AppDiagnostics.LogCrash(ex, source, writeToConsole: true);
        var message = "VeldaNex ran into an unexpected problem.\n\n" + ex.Message +
                      "\n\nA diagnostic report was written to:\n" + (logPath ?? "the logs folder");

        if (MainThread.IsMainThread)
        {
            _ = ShellUi.AlertAsync("Unexpected error", message);
            return;
        }

        MainThread.BeginInvokeOnMainThread(() => _ = ShellUi.AlertAsync("Unexpected error", message));
    }
}
