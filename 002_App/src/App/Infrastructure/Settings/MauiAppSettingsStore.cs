using System.Text.Json;
using System.Xml.Linq;
using App.Core.Data;
using App.Core.Settings;
using VeldaNex.Core;
using VeldaNex.Core.WellFiles;

namespace App.Infrastructure.Settings;

/// <summary>
/// Settings as settings.json in the data folder; a missing or unreadable file gives the defaults.
/// </summary>
public sealed class MauiAppSettingsStore(IDataPathProvider paths) : IAppSettingsStore
{
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };
    private readonly object _gate = new();

    private string FilePath => Path.Combine(paths.DataDirectory, "settings.json");

    public AppSettingsSnapshot Load()
    {
        lock (_gate)
        {
            try
            {
                if (File.Exists(FilePath) && JsonSerializer.Deserialize<AppSettingsSnapshot>(File.ReadAllText(FilePath), Options) is { } settings)
                    return WithUnitCategories(settings);
            }
            catch (Exception ex) when (ex is JsonException or IOException)
            {
            }
            // The snapshot's own currency defaults are hidden strings the display settings refuse, so
            // a first run starts from the display presets in force.
            var display = ReportDisplaySettings.Current;
            return WithUnitCategories(new AppSettingsSnapshot { CurrencySymbol = display.CurrencySymbol, CurrencyFormat = display.CurrencyFormat });
        }
    }

    /// <summary>Settings that hold no unit categories get the display-unit categories of the shipped UnitSetting.xml.</summary>
    private static AppSettingsSnapshot WithUnitCategories(AppSettingsSnapshot settings)
    {
        var file = VeldaNexResourceLibrary.Resolve("UnitSetting.xml");
        if (settings.UnitCategories is { Count: > 0 } || !File.Exists(file))
            return settings;
        settings.UnitCategories = XDocument.Load(file).Root!.Elements("Category").Select(c => new UnitCategorySnapshot
        {
            Key = (string?)c.Attribute("Key") ?? "",
            Name = (string?)c.Attribute("Name") ?? "",
            UnitOptions = c.Elements("Unit").Select(u => u.Value).ToArray(),
            SelectedIndex = (int?)c.Attribute("SelectedIndex") ?? 0,
        }).ToList();
        return settings;
    }

    public void Save(AppSettingsSnapshot settings)
    {
        lock (_gate)
        {
            Directory.CreateDirectory(paths.DataDirectory);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(settings, Options));
        }
    }
}
