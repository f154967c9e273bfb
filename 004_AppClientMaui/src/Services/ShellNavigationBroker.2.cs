/*
 * Forwards action ids to subscribers; with several handlers, only the last handler's Task is
 * returned.
 */
namespace App.Client.Maui.Services;

public sealed class ShellNavigationBroker
{
    public event Func<string, Task>? ActionRequested;

    public Task RequestAsync(string actionId) => ActionRequested?.Invoke(actionId) ?? Task.CompletedTask;
}
