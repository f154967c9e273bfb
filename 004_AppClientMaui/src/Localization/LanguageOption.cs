/*
 * A language code paired with the name shown for it.
 */
namespace App.Client.Maui.Localization;

public sealed class LanguageOption
{
    public required string Code { get; init; }
    public required string DisplayName { get; init; }
}
