/*
 * Immutable key and label pair describing one navigation section.
 */
namespace App.Client.Maui.ViewModels;

public sealed class NavSectionVm
{
    public required string Key { get; init; }
    public required string Label { get; init; }
}
