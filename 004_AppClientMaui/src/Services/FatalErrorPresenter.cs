/*
 * Shows at most one crash alert per process. The first caller wins an atomic flag swap, writes a
 * crash log and shows a message that includes the log path; later callers return without logging.
 * When called off the main thread, the alert is dispatched to it.
 */
using App.Client.Maui.Ui;
using App.Infrastructure.Diagnostics;

namespace App.Client.Maui.Services;

internal static class FatalErrorPresenter
{
    private static int _shown;

    public static void TryPresent(Exception ex, string source)
    {
        if (Interlocked.Exchange(ref _shown, 1) == 1)
            return;

        var logPath = AppDiagnostics.LogCrash(ex, source, true);
        var location = logPath ?? "the logs folder";
        var message =
            "VeldaNex ran into an unexpected problem.\n\n" +
            ex.Message +
            "\n\nA diagnostic report was written to:\n" +
            location;

        if (MainThread.IsMainThread)
        {
            _ = ShellUi.AlertAsync("Unexpected error", message, "OK");
            return;
        }

        MainThread.BeginInvokeOnMainThread(() => _ = ShellUi.AlertAsync("Unexpected error", message, "OK"));
    }
}
