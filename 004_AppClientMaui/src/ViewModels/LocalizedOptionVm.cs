/*
 * Immutable pair of a code and its label, both required at initialization.
 */
namespace App.Client.Maui.ViewModels;

public sealed class LocalizedOptionVm
{
    public required string Code { get; init; }
    public required string Label { get; init; }
}
