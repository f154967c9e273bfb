/*
 * Holds one pending option prompt for an overlay page; Complete or Cancel resolves the waiting
 * caller and then clears the completion source, so later calls do nothing.
 */
namespace App.Client.Maui.Services;

public sealed class OptionPickSession
{
    public string Title { get; set; } = "";
    public string? Subtitle { get; set; }
    public IReadOnlyList<string> Options { get; set; } = Array.Empty<string>();
    public TaskCompletionSource<string?>? Completion { get; set; }

    public void Complete(string option)
    {
        Completion?.TrySetResult(option);
        Completion = null;
    }

    public void Cancel()
    {
        Completion?.TrySetResult(null);
        Completion = null;
    }
}
