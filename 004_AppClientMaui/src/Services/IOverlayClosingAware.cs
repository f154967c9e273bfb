namespace App.Client.Maui.Services;

public interface IOverlayClosingAware
{
    void OnOverlayClosing();

    /// <summary>
    /// By default, this runs the synchronous hook.
    /// </summary>
    Task OnOverlayClosingAsync()
    {
        OnOverlayClosing();
        return Task.CompletedTask;
    }

    /// <summary>Try to close the hosted page. Return false if the user must resolve something first.</summary>
    async Task<bool> TryCloseAsync()
    {
        // The default always allows closing; an implementer returns false to keep the page open.
        await OnOverlayClosingAsync();
        return true;
    }
}
