namespace App.Client.Maui.Services;

/// <summary>
/// Default folder picker implementation. Always returns null (no-op).
/// </summary>
public sealed class DefaultFolderPickerService : IFolderPickerService
{
	/// <summary>
	/// Callers must treat null as no folder chosen.
	/// </summary>
	public Task<string?> PickFolderAsync() => Task.FromResult<string?>(null);
}
