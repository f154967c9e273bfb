/*
 * Wraps the current Shell's alert, prompt and navigation calls so callers need no null check on
 * Shell.Current. Without a Shell, alerts and navigation complete at once, confirmations resolve to
 * false and prompts resolve to null.
 */
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Ui;

/// <summary>
/// Dialog and navigation helpers tied to the current Shell; they do nothing when no Shell is present.
/// </summary>
internal static class ShellUi
{
    public static Task AlertAsync(string title, string message, string cancel = "OK")
        => Shell.Current is { } shell
            ? shell.DisplayAlertAsync(title, message, cancel)
            : Task.CompletedTask;

    /// <summary>
    /// accept and cancel are button captions; the task yields true only when the accept button is
    /// chosen.
    /// </summary>
    public static Task<bool> ConfirmAsync(string title, string message, string accept = "OK", string cancel = "Cancel")
        => Shell.Current is { } shell
            ? shell.DisplayAlertAsync(title, message, accept, cancel)
            : Task.FromResult(false);

    public static Task<string?> PromptAsync(string title, string message,
                                            string accept = "OK", string cancel = "Cancel",
                                            string? placeholder = null, int maxLength = -1,
                                            Keyboard? keyboard = null, string initialValue = "")
        => Shell.Current is { } shell
            ? shell.DisplayPromptAsync(title, message, accept, cancel, placeholder, maxLength, keyboard, initialValue)
            : Task.FromResult<string?>(null);

    public static Task GoToAsync(string route, bool animate = true)
        => Shell.Current is { } shell
            ? shell.GoToAsync(route, animate)
            : Task.CompletedTask;
}
