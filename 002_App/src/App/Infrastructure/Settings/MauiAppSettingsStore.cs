using System.Text.Json;
using App.Core.Data;
using App.Core.Settings;
using VeldaNex.Core;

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
                    return settings;
            }
            catch (Exception ex) when (ex is JsonException or IOException)
            {
            }
            // The snapshot's own currency defaults are hidden strings the display settings refuse, so
            // a first run starts from the display presets in force.
            var display = ReportDisplaySettings.Current;
            return new AppSettingsSnapshot { CurrencySymbol = display.CurrencySymbol, CurrencyFormat = display.CurrencyFormat };
        }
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
