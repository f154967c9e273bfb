/*
 * An immutable key and label pair, both required at initialization.
 */
namespace App.Client.Maui.ViewModels;

public sealed class NavSectionVm
{
    public required string Key { get; init; }
    public required string Label { get; init; }
}
