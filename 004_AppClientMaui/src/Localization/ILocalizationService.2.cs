/*
 * Localization contract covering the offered languages, the active culture code and text
 * direction, key lookup, applying a culture directly or from a stored setting, and a change event.
 */
using System;
using System.Collections.Generic;

namespace App.Client.Maui.Localization
{
    public interface ILocalizationService
    {
        IReadOnlyList<LanguageOption> Languages { get; }

        string CultureCode { get; }

        bool IsRightToLeft { get; }

        string Get(string key);

        void ApplyFromSettings(string storedLanguage);

        void Apply(string cultureCode);

        event EventHandler LanguageChanged;
    }
}
