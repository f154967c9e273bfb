using Microsoft.Maui;

namespace App.Client.Maui.Ui;

/// <summary>
/// Thin wrappers around <see cref="Shell.Current"/> UI calls that no-op when there
/// is no current Shell (e.g. before navigation, or during shutdown), so callers
/// need no null guard of their own.
/// </summary>
internal static class ShellUi
{
    /// <summary>
    /// Without a Shell an alert completes at once and nothing is shown.
    /// </summary>
    public static Task AlertAsync(string title, string message, string cancel = "OK")
        => Shell.Current is { } page
            ? page.DisplayAlertAsync(title, message, cancel)
            : Task.CompletedTask;

    /// <summary>
    /// With no Shell this answers false, so callers read it as a cancel.
    /// </summary>
    public static Task<bool> ConfirmAsync(string title, string message, string accept = "OK", string cancel = "Cancel")
        => Shell.Current is { } page
            ? page.DisplayAlertAsync(title, message, accept, cancel)
            : Task.FromResult(false);

    /// <summary>
    /// With no Shell this returns null, the same value as a dismissed prompt.
    /// </summary>
    public static Task<string?> PromptAsync(
        string title, string message, string accept = "OK", string cancel = "Cancel",
        string? placeholder = null, int maxLength = -1,
        Keyboard? keyboard = null, string initialValue = "")
        => Shell.Current is { } page
            ? page.DisplayPromptAsync(title, message, accept, cancel, placeholder, maxLength, keyboard, initialValue)
            : Task.FromResult<string?>(null);

    public static Task GoToAsync(string route, bool animate = true)
        => Shell.Current is { } s
            ? s.GoToAsync(route, animate)
            : Task.CompletedTask;
}
