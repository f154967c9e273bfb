using System.Collections.Generic;

namespace App.Client.Maui.Ui;

/// <summary>A titled menu bar group ("Job", "Report", …).</summary>
public sealed class ShellMenuGroup
{
    public string Title { get; init; } = "";
    /// <summary>
    /// Entries defaults to an empty list, so a group built without entries simply has none.
    /// </summary>
    public IList<ShellMenuEntry> Entries { get; init; } = new List<ShellMenuEntry>();
}

/// <summary>
/// One entry in a menu bar group: an action or a separator.
/// </summary>
public sealed class ShellMenuEntry
{
    public string Title { get; init; } = "";
    public string? ActionId { get; init; }
    public bool IsEnabled { get; init; } = true;
    public bool IsSeparator { get; init; }
    /// <summary>
    /// Children defaults to an empty list, so a plain entry carries no nested entries.
    /// </summary>
    public IList<ShellMenuEntry> Children { get; init; } = new List<ShellMenuEntry>();
}
