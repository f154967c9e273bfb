/*
 * Keeps the active culture code and translates keys for it through LanguageResources. Apply
 * normalizes the code, sets the process and thread cultures, then raises LanguageChanged.
 */
using System.Globalization;
using App.Bootstrap;

namespace App.Client.Maui.Localization;

public sealed class LocalizationService : ILocalizationService
{
    public IReadOnlyList<LanguageOption> Languages => LanguageResources.SupportedLanguages;

    private string _cultureCode = UiLocalizationDictionary.DefaultCulture;

    public string CultureCode => _cultureCode;

    /// <summary>
    /// Right-to-left only for the Arabic code, compared case-insensitively.
    /// </summary>
    public bool IsRightToLeft =>
        _cultureCode.Equals(UiLocalizationDictionary.CultureAr, StringComparison.OrdinalIgnoreCase);

    public event EventHandler? LanguageChanged;

    public string Get(string key) => LanguageResources.Translate(_cultureCode, key);

    public void ApplyFromSettings(string storedLanguage) =>
        Apply(LanguageResources.NormalizeLanguage(storedLanguage));

    public void Apply(string cultureCode)
    {
        _cultureCode = LanguageResources.NormalizeLanguage(cultureCode);
        var info = ResolveCultureInfo(_cultureCode);

        CultureInfo.CurrentCulture = info;
        CultureInfo.CurrentUICulture = info;
        CultureInfo.DefaultThreadCurrentCulture = info;
        CultureInfo.DefaultThreadCurrentUICulture = info;
        Thread.CurrentThread.CurrentCulture = info;
        Thread.CurrentThread.CurrentUICulture = info;

        // Raised after every culture assignment, even when the code is unchanged, so handlers that
        // call Get already see the new translations.
        LanguageChanged?.Invoke(this, EventArgs.Empty);
    }

    private static CultureInfo ResolveCultureInfo(string code)
    {
        try
        {
            // Any exception here, such as CultureNotFoundException for an unknown name, falls back
            // to the default culture. _cultureCode still keeps the normalized code for
            // translation.
            return CultureInfo.GetCultureInfo(code);
        }
        catch
        {
            return CultureInfo.GetCultureInfo(UiLocalizationDictionary.DefaultCulture);
        }
    }
}
