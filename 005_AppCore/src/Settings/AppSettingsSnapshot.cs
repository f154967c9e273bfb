/*
 * Holds the user's application preferences as a mutable settings object whose defaults come from
 * the property initializers. Reading WitsmlServer builds a new WitsmlServerSettings from the four
 * stored WITSML fields each time, so changes made to that returned object are not written back
 * here. UnitCategorySnapshot entries record one unit choice per category.
 */
using VeldaNex.Core.WellFiles;
using VeldaNex.Core.Witsml;

namespace App.Core.Settings;

public sealed class AppSettingsSnapshot
{
    /// <summary>
    /// Has no initializer, so it stays null until assigned; the same holds for BackupDirectory and
    /// the WITSML string fields.
    /// </summary>
    public string DefaultOutputDirectory { get; set; }
    public MeasurementSystem MeasurementSystem { get; set; }
    public string CurrencySymbol { get; set; } = App.Shared.L.aT();
    public string CurrencyFormat { get; set; } = App.Shared.L.at();
    public string Language { get; set; } = App.Shared.L.aU();
    public int DecimalPlaces { get; set; } = 10;
    public bool AutoSaveOnReportSwitch { get; set; } = true;
    public bool EnablePeriodicAutosave { get; set; } = true;
    /// <summary>
    /// Autosave is measured in seconds and backup in minutes, so the defaults mean every 60 seconds
    /// and every 30 minutes.
    /// </summary>
    public int AutosaveIntervalSeconds { get; set; } = 60;
    public bool ShowCalculationWarnings { get; set; } = true;
    public bool ConfirmDeleteReport { get; set; } = true;
    public bool AutoBackupOnExit { get; set; } = true;
    public bool EnablePeriodicBackup { get; set; } = true;
    public int BackupIntervalMinutes { get; set; } = 30;
    public bool EnableCloudSync { get; set; } = true;
    public string BackupDirectory { get; set; }
    public bool CheckForUpdates { get; set; } = true;
    public bool ShowToolTips { get; set; } = true;
    public bool EnableMudAi { get; set; } = true;
    public bool EnableCloudAiEnhancement { get; set; } = true;
    public string ApiBaseUrl { get; set; } = App.Shared.L.au();
    /// <summary>
    /// Null means no well or report has been recorded yet.
    /// </summary>
    public Guid? LastWellId { get; set; }
    public Guid? LastReportId { get; set; }
    public List<UnitCategorySnapshot> UnitCategories { get; set; } = new();
    public string WitsmlServerUrl { get; set; }
    public string WitsmlUsername { get; set; }
    public string WitsmlPassword { get; set; }
    public bool WitsmlAllowHttp { get; set; }

    // Theme & shell density selector — opaque string key the desktop applies.
    public string UiTheme { get; set; } = App.Shared.L.aV();

    /// <summary>
    /// Server connection settings built from the stored WITSML fields.
    /// </summary>
    public WitsmlServerSettings WitsmlServer => new()
    {
        ServerUrl = WitsmlServerUrl,
        Username = WitsmlUsername,
        Password = WitsmlPassword,
        AllowHttp = WitsmlAllowHttp,
    };
}

public sealed class UnitCategorySnapshot
{
    public string Key { get; set; } = App.Shared.L.i();
    public string Name { get; set; } = App.Shared.L.i();
    public string[] UnitOptions { get; set; } = Array.Empty<string>();
    /// <summary>
    /// Indexes into UnitOptions; the default 0 has no matching entry while UnitOptions is still the
    /// empty default array.
    /// </summary>
    public int SelectedIndex { get; set; }
}
