using System.ComponentModel;
using System.Runtime.CompilerServices;
using App.Bootstrap;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Localization;

/// <summary>
/// The notifying indexer <c>{l:Loc}</c> binds to. The most recently constructed instance is published
/// through <see cref="Current"/>, which markup sites bind against.
/// </summary>
public sealed class LocalizedLabels : INotifyPropertyChanged
{
    /// <summary>
    /// Replaced by each new construction, so markup created afterwards binds to the newest instance
    /// while earlier bindings keep their old source.
    /// </summary>
    public static LocalizedLabels? Current       { get; private set; }

    private readonly ILocalizationService loc;

    public LocalizedLabels(ILocalizationService loc)
    {
        this.loc = loc;
        Current  = this;

        // Handlers are attached for the lifetime of the static events, so an instance stays
        // subscribed even after Current moves on.
        this.loc.LanguageChanged += (_, _) => RefreshAll();

        // Unit mode / report display settings change what resolves for a key, so they refresh every
        // binding on the same mechanism.
        DisplayUnits.Changed += (_, _) => RefreshAll();
        ReportDisplaySettings.Changed += (_, _) => RefreshAll();
    }

    /// <summary>
    /// The indexer views bind to — <c>{l:Loc Key=...}</c> resolves <paramref name="key"/>.
    /// Getter; no setter, views never write labels.
    /// </summary>
    public string this[string key]
    {
        get
        {
            var value = key switch
            {
                _ when key == StringTable.kq()
                    || key == StringTable.kv()
                    || key == StringTable.kR()  => StringTable.aUo(),
                _ when key == StringTable.kr()  => StringTable.Os(),
                _ when key == StringTable.kU()  => StringTable.tW(),
                _ when key == StringTable.kT()  => StringTable.aUP(),
                _ when key == StringTable.aAK() => StringTable.Os(),
                _ when key == StringTable.lw()  => StringTable.aUp(),
                _ when key == StringTable.Xv()  => StringTable.aUQ(),
                _                               => LanguageResources.Translate(StringTable.aUq(), key),
            };
            // When the resolved unit form equals the value and the value is the plain translation,
            // the key carries no unit-specific caption, so only the text is adapted.
            if (DisplayUnits.Resolve(value) is { } resolved
                && value == resolved.Item1
                && value == LanguageResources.Translate(StringTable.aUq(), key))
            {
                return DisplayUnits.Current.Text(loc.Get(key));
            }

            // The currency placeholder is replaced ordinally, so every occurrence in the caption
            // takes the report currency symbol.
            var text = DisplayUnits.Current.Caption(loc.Get(key), value).Replace(StringTable.Rk(), ReportDisplaySettings.Current.CurrencySymbol, StringComparison.Ordinal);
            // These four keys additionally get the currency symbol appended between the two fixed
            // fragments.
            return key == StringTable.Ld() || key == StringTable.LE()
                   || key == StringTable.Li() || key == StringTable.LJ()
                ? text + StringTable.WU() + ReportDisplaySettings.Current.CurrencySymbol + StringTable.UH()
                : text;
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Fire <c>PropertyChanged</c> for every known resource key, then a final blanket notification
    /// for the indexer.
    /// </summary>
    private void RefreshAll()
    {
        // Each key gets its own notification so that bindings whose path names that key re-read
        // their label.
        foreach (var key in LanguageResources.AllKeys)
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(StringTable.aUR() + key + StringTable.Tl()));
        // The closing notification covers bindings that only listen for the indexer as a whole.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(StringTable.aUr()));
    }

    /// <summary>Resolves a format-string key and renders it with the given args.</summary>
    public string Format(string key, params object[] args) =>
        DisplayUnits.Current.Text(string.Format(loc.Get(key), args));
}
