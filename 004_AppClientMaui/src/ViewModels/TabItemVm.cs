namespace App.Client.Maui.ViewModels;

/// <summary>One tab of a tab strip (shell report tabs, FenmeRix sections): its key and shown label.</summary>
public sealed class TabItemVm
{
    public required string Key { get; init; }
    public required string Label { get; init; }
}
