using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

/// <summary>
/// Holds the target picker row + pick action while the user chooses a tubular entry.
/// </summary>
public sealed class TubularPickSession
{
    public string Target { get; set; } = string.Empty;
    public int RowIndex { get; set; }
    public Action<TubularEntry>? OnPicked { get; set; }

    public void Complete(TubularEntry entry)
    {
        OnPicked?.Invoke(entry);
        // Cleared after invoking, so each callback fires at most once per pick.
        OnPicked = null;
    }

    public void Cancel() => OnPicked = null;
}
