/*
 * Keeps the active language code and answers string lookups from MudStringTable for it. Apply
 * normalizes the code, sets the process and thread cultures, and then raises LanguageChanged,
 * which LocalizedLabels listens to.
 */
using System.Globalization;
using VeldaNex.Core.Services;

namespace App.Client.Maui.Localization;

public sealed class LocalizationService : ILocalizationService
{
    string _cultureCode = "en";

    public IReadOnlyList<LanguageOption> Languages => MudStringTable.Languages;
    public string CultureCode => _cultureCode;
    /// <summary>
    /// Only Arabic is treated as right-to-left.
    /// </summary>
    public bool IsRightToLeft => _cultureCode.Equals("ar", StringComparison.OrdinalIgnoreCase);
    public event EventHandler? LanguageChanged;

    public string Get(string key) => MudStringTable.Get(_cultureCode, key);

    public void ApplyFromSettings(string storedLanguage)
    {
        Apply(MudStringTable.NormalizeCode(storedLanguage));
    }

    public void Apply(string cultureCode)
    {
        // Apply normalizes the code itself, so callers may pass raw stored codes.
        _cultureCode = MudStringTable.NormalizeCode(cultureCode);
        var culture = CreateCulture(_cultureCode);
        CultureInfo.CurrentCulture = culture;
        CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        Thread.CurrentThread.CurrentCulture = culture;
        Thread.CurrentThread.CurrentUICulture = culture;
        // Raised after the cultures are set, so handlers already see the new culture.
        LanguageChanged?.Invoke(this, EventArgs.Empty);
    }

    static CultureInfo CreateCulture(string code)
    {
        // A code with no .NET culture falls back to English, while _cultureCode keeps the
        // normalized code.
        try { return CultureInfo.GetCultureInfo(code); }
        catch { return CultureInfo.GetCultureInfo("en"); }
    }
}
