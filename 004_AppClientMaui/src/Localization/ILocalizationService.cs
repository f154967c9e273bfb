namespace App.Client.Maui.Localization;

/// <summary>UI 언어. 변경 후 <see cref="LanguageChanged"/> 로 갱신.</summary>
public interface ILocalizationService
{
    /// <summary>
    /// The languages the user can pick from.
    /// </summary>
    IReadOnlyList<LanguageOption> Languages { get; }
    /// <summary>
    /// Raised after Apply finishes switching the language.
    /// </summary>
    event EventHandler? LanguageChanged;

    /// <summary>BCP-47 문화권 코드.</summary>
    string CultureCode { get; }

    /// <summary>
    /// True when the layout should run right-to-left.
    /// </summary>
    bool IsRightToLeft { get; }

    /// <summary>
    /// Returns the text for the key in the current language.
    /// </summary>
    string Get(string key);

    /// <summary>
    /// Takes a language value read from settings and normalises it before applying.
    /// </summary>
    void ApplyFromSettings(string storedLanguage);

    /// <summary>
    /// Switches the language and culture, then raises LanguageChanged.
    /// </summary>
    void Apply(string cultureCode);
}
