/*
 * Loads and saves the application settings synchronously as one snapshot.
 */
namespace App.Core.Settings;

public interface IAppSettingsStore
{
    AppSettingsSnapshot Load();
    void Save(AppSettingsSnapshot settings);
}
