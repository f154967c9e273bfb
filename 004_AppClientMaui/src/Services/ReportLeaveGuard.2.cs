/*
 * Holds one leave-confirmation callback; with none registered, leaving is allowed, and Unregister
 * clears only the same delegate.
 */
namespace App.Client.Maui.Services;

public sealed class ReportLeaveGuard
{
    private Func<Task<bool>>? _confirm;

    public void Register(Func<Task<bool>>? confirm) => _confirm = confirm;

    public void Unregister(Func<Task<bool>>? confirm)
    {
        if (ReferenceEquals(_confirm, confirm))
            _confirm = null;
    }

    public Task<bool> ConfirmLeaveAsync() => _confirm?.Invoke() ?? Task.FromResult(true);
}
