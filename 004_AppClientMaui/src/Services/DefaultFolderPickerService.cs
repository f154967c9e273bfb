namespace App.Client.Maui.Services;

/// <summary>
/// Default <see cref="IFolderPickerService"/> implementation.
/// Returns null to indicate "use the default folder".
/// </summary>
public sealed class DefaultFolderPickerService : IFolderPickerService
{
    /// <summary>
    /// Returns null, signalling the exporter to use its configured default folder.
    /// </summary>
    public Task<string?> PickFolderAsync() =>
        Task.FromResult<string?>(null);
}
