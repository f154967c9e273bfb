namespace App.Client.Maui.Services;

/// <summary>Open report form registers an async confirm (save-on-leave) for Reports ↔ other shell tabs.</summary>
public sealed class ReportLeaveGuard
{
    private Func<Task<bool>>? _confirm;

    /// <summary>
    /// With nothing registered, leaving is always allowed.
    /// </summary>
    public void Register(Func<Task<bool>> confirm) => _confirm = confirm;

    public void Unregister(Func<Task<bool>> confirm)
    {
        // The reference check stops a closing form from removing a newer form's confirm.
        if (ReferenceEquals(_confirm, confirm))
            _confirm = null;
    }

    /// <summary>True to proceed with tab switch; false keeps user on current tab.</summary>
    public Task<bool> ConfirmLeaveAsync() => _confirm?.Invoke() ?? Task.FromResult(true);
}
