/*
 * Forwards an action id to its subscriber and completes at once when there is none.
 */
namespace App.Client.Maui.Services;

public sealed class ShellNavigationBroker
{
    public event Func<string, Task>? ActionRequested;

    public Task RequestAsync(string actionId)
        => ActionRequested?.Invoke(actionId) ?? Task.CompletedTask;
}
