namespace VeldaNex.Core.Runtime;

/// <summary>
/// Outcome of RuntimeFilesLibrary.EnsurePresentAsync: whether the
/// portable runtime is ready and the human-readable progress messages.
/// </summary>
public sealed record RuntimeFilesSyncResult(bool Ready, IReadOnlyList<string> Messages);
