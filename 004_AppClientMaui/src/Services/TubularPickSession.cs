using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

/// <summary>Receives a tubular chosen from the picker overlay.</summary>
public sealed class TubularPickSession
{
    public int RowIndex { get; set; }

    /// <summary>Preloaded section filter ("cased", "open", "liner", "drillpipe", …).</summary>
    public string Target { get; set; } = "cased";

    public Action<TubularEntry>? OnPicked { get; set; }

    /// <summary>
    /// The callback runs at most once per assignment; later Complete calls do nothing, and Cancel
    /// drops it without invoking it.
    /// </summary>
    public void Complete(TubularEntry entry)
    {
        OnPicked?.Invoke(entry);
        OnPicked = null;
    }

    public void Cancel()
    {
        OnPicked = null;
    }
}
