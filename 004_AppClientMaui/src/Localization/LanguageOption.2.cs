/*
 * A language choice: a culture code and its display name, both required at creation and fixed
 * afterwards.
 */
namespace App.Client.Maui.Localization;

public sealed class LanguageOption
{
    public required string Code { get; init; }

    public required string DisplayName { get; init; }
}
