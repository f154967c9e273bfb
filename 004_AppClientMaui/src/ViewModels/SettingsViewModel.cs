/*
 * Backs the options dialog. The constructor loads the settings snapshot once and copies its values
 * into bindable properties. The dialog binds to and edits those properties, never the snapshot
 * itself. The three measurement flags act as a radio group, and the Customized flag also decides
 * whether the unit rows can be edited. Save first validates the number display values. It writes
 * into the snapshot only after that validation passes, then stores the snapshot and only then
 * applies the display settings, units and language to the running app. OK closes the dialog only
 * when Save succeeds; Cancel closes it without calling Save.
 */
using System.Collections.ObjectModel;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Core.Data;
using App.Core.Settings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Witsml;
using VeldaNex.Core.WellFiles;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Options dialog (SettingsPage): edits a copy of the stored AppSettingsSnapshot; OK saves it and makes
/// units, number display and language current, Cancel closes without saving.
/// </summary>
public partial class SettingsViewModel : ObservableObject
{
    private readonly IAppSettingsStore _settings;
    private readonly ILocalizationService _loc;
    private readonly IShellOverlayService _overlay;
    private readonly IFolderPickerService _folderPicker;
    private readonly IDataBackupService _backup;
    /// <summary>
    /// The one snapshot instance loaded at construction. Save writes the edited values into this
    /// same object before storing it.
    /// </summary>
    private readonly AppSettingsSnapshot _snap;

    public SettingsViewModel(IAppSettingsStore settings, ILocalizationService loc, IShellOverlayService overlay,
        IFolderPickerService folderPicker, IDataBackupService backup)
    {
        _settings = settings;
        _loc = loc;
        _overlay = overlay;
        _folderPicker = folderPicker;
        _backup = backup;
        _snap = settings.Load();
        // Each pair is a section key and a localization key. Labels are resolved once here, so
        // they stay in the language that was current when the dialog opened.
        NavSections = new[] { ("units", "Opt_Nav_Unit"), ("report", "Opt_Nav_Report"), ("language", "Opt_Nav_Language"), ("witsml", "Opt_Nav_Witsml"), ("backup", "Opt_Nav_Backup"), ("other", "Opt_Nav_Other") }
            .Select(s => new NavSectionVm { Key = s.Item1, Label = loc.Get(s.Item2) }).ToList();
        // Rows begin as editable only when the stored system is Customized.
        foreach (var c in _snap.UnitCategories)
            UnitRows.Add(UnitOptionRowVm.FromSnapshot(c, _snap.MeasurementSystem == MeasurementSystem.Customized));
        // Before these assignments all three flags are false. The toolkit calls an On…Changed
        // handler only when a value actually changes, so only the flag that becomes true runs its
        // handler here.
        MeasurementUs = _snap.MeasurementSystem == MeasurementSystem.UsOilField;
        MeasurementSi = _snap.MeasurementSystem == MeasurementSystem.Si;
        MeasurementCustom = _snap.MeasurementSystem == MeasurementSystem.Customized;
        CurrencySymbol = _snap.CurrencySymbol;
        CurrencyFormat = _snap.CurrencyFormat;
        // Kept as text so that any input can be typed; Save parses it.
        DecimalPlacesText = _snap.DecimalPlaces.ToString();
        AutoSaveOnReportSwitch = _snap.AutoSaveOnReportSwitch;
        EnablePeriodicAutosave = _snap.EnablePeriodicAutosave;
        ShowCalculationWarnings = _snap.ShowCalculationWarnings;
        // Missing stored strings become "" for binding. Save then stores "" rather than null for
        // these fields.
        DefaultOutputDirectory = _snap.DefaultOutputDirectory ?? "";
        LanguageOptions = loc.Languages.Select(l => l.DisplayName).ToList();
        // Null when no listed language has the current culture code. In that case Save leaves the
        // stored language unchanged.
        SelectedLanguage = loc.Languages.FirstOrDefault(l => l.Code == loc.CultureCode)?.DisplayName;
        WitsmlServerUrl = _snap.WitsmlServerUrl ?? "";
        WitsmlUsername = _snap.WitsmlUsername ?? "";
        WitsmlPassword = _snap.WitsmlPassword ?? "";
        WitsmlAllowHttp = _snap.WitsmlAllowHttp;
        EnablePeriodicBackup = _snap.EnablePeriodicBackup;
        EnableCloudSync = _snap.EnableCloudSync;
    }

    public string DialogTitle => _loc.Get("Opt_Title");
    public FlowDirection UiFlowDirection => _loc.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
    public IReadOnlyList<NavSectionVm> NavSections { get; }
    /// <summary>
    /// The default matches the first NavSections key, so the dialog opens on the units section.
    /// </summary>
    [ObservableProperty] public partial string SelectedSection { get; set; } = "units";

    // Units
    public ObservableCollection<UnitOptionRowVm> UnitRows { get; } = [];
    [ObservableProperty] public partial bool MeasurementUs { get; set; }
    [ObservableProperty] public partial bool MeasurementSi { get; set; }
    [ObservableProperty] public partial bool MeasurementCustom { get; set; }
    /// <summary>The presets ReportDisplaySettings accepts.</summary>
    public IReadOnlyList<string> CurrencySymbols => ReportDisplaySettings.CurrencySymbols;
    public IReadOnlyList<string> CurrencyFormats => ReportDisplaySettings.CurrencyFormats;
    [ObservableProperty] public partial string CurrencySymbol { get; set; } = "";
    [ObservableProperty] public partial string CurrencyFormat { get; set; } = "";
    public string LblUsOilField => _loc.Get("Opt_USOilField");
    public string LblSi => _loc.Get("Opt_SI");
    public string LblCustomized => _loc.Get("Opt_Customized");
    public string LblParameters => _loc.Get("Opt_Parameters");
    public string LblUnit => _loc.Get("Opt_Unit");
    public string LblCurrencySymbol => _loc.Get("Opt_CurrencySymbol");
    public string LblCurrencyFormat => _loc.Get("Opt_CurrencyFormat");

    /// <summary>
    /// Setting one flag true clears the other two. Setting a flag false does nothing, so all three
    /// can end up false; Save then treats that state as UsOilField.
    /// </summary>
    partial void OnMeasurementUsChanged(bool value) { if (value) { MeasurementSi = MeasurementCustom = false; } }
    partial void OnMeasurementSiChanged(bool value) { if (value) { MeasurementUs = MeasurementCustom = false; } }
    partial void OnMeasurementCustomChanged(bool value)
    {
        if (value) MeasurementUs = MeasurementSi = false;
        // This runs on every change of the flag, whether true or false, so clearing Customized by
        // choosing another system also locks the rows.
        foreach (var row in UnitRows) row.IsEditable = value;
    }

    // Report
    [ObservableProperty] public partial bool AutoSaveOnReportSwitch { get; set; }
    [ObservableProperty] public partial bool EnablePeriodicAutosave { get; set; }
    [ObservableProperty] public partial bool ShowCalculationWarnings { get; set; }
    [ObservableProperty] public partial string DefaultOutputDirectory { get; set; } = "";
    [ObservableProperty] public partial string DecimalPlacesText { get; set; } = "";
    public string LblAutoSave => _loc.Get("Opt_AutoSave");
    public string LblPeriodicAutosave => _loc.Get("Opt_PeriodicAutosave");
    public string LblWarnings => _loc.Get("Opt_Warnings");
    public string LblOutputFolder => _loc.Get("Opt_OutputFolder");
    public string LblDecimalPlaces => _loc.Get("Opt_DecimalPlaces");
    public string BtnBrowse => _loc.Get("Btn_Browse");

    // Language
    public IReadOnlyList<string> LanguageOptions { get; }
    [ObservableProperty] public partial string? SelectedLanguage { get; set; }
    public string LblDisplayLanguage => _loc.Get("Opt_DisplayLanguage");
    public string LblLanguageHint => _loc.Get("Opt_LanguageRestartHint");

    // WITSML
    [ObservableProperty] public partial string WitsmlServerUrl { get; set; } = "";
    [ObservableProperty] public partial string WitsmlUsername { get; set; } = "";
    [ObservableProperty] public partial string WitsmlPassword { get; set; } = "";
    [ObservableProperty] public partial bool WitsmlAllowHttp { get; set; }
    public string LblWitsmlHint => _loc.Get("Opt_WitsmlHint");
    public string LblWitsmlServer => _loc.Get("Opt_WitsmlServer");
    public string LblWitsmlUsername => _loc.Get("Opt_WitsmlUsername");
    public string LblWitsmlPassword => _loc.Get("Opt_WitsmlPassword");
    public string LblWitsmlAllowHttp => _loc.Get("Opt_WitsmlAllowHttp");
    public string BtnTestWitsml => _loc.Get("Opt_WitsmlTest");

    // Backup and sync
    [ObservableProperty] public partial bool EnablePeriodicBackup { get; set; }
    [ObservableProperty] public partial bool EnableCloudSync { get; set; }
    /// <summary>
    /// Shared by the WITSML test, backup, restore and Save validation. Each action overwrites the
    /// previous message.
    /// </summary>
    [ObservableProperty] public partial string StatusMessage { get; set; } = "";
    public string LblPeriodicBackup => _loc.Get("Opt_PeriodicBackup");
    public string LblBackupNow => _loc.Get("Opt_BackupNow");
    public string LblRestore => _loc.Get("Opt_Restore");
    public string LblEnableCloudSync => _loc.Get("Opt_EnableCloudSync");
    public string LblCloudSyncHint => _loc.Get("Opt_CloudSyncHint");
    public string BtnOk => _loc.Get("Btn_OK");
    public string BtnCancel => _loc.Get("Btn_Cancel");

    [RelayCommand]
    private async Task PickOutputFolderAsync()
    {
        // Same validation as the shell's Set output folder; a cancelled or rejected pick changes nothing.
        var root = await ExportPathHelper.ValidatePickedFolderAsync(await _folderPicker.PickFolderAsync());
        if (!string.IsNullOrWhiteSpace(root))
            DefaultOutputDirectory = root;
    }

    [RelayCommand]
    private async Task TestWitsmlAsync()
    {
        // Shown while the connection test is running. The test uses the current field values,
        // which need not be saved yet.
        StatusMessage = "…";
        var r = await WitsmlRemoteClient.TestConnectionAsync(new WitsmlRemoteClient.ConnectionSettings(WitsmlServerUrl, WitsmlUsername, WitsmlPassword, WitsmlAllowHttp));
        StatusMessage = r.Success ? "WITSML: OK" : "WITSML: " + r.Error;
    }

    [RelayCommand]
    private async Task BackupNowAsync()
    {
        var r = await _backup.CreateBackupAsync();
        // On success shows the backup file path, otherwise the error text. A null path or error
        // shows as an empty message.
        StatusMessage = r.Success ? r.FilePath ?? "" : r.Error ?? "";
    }

    [RelayCommand]
    private async Task RestoreBackupAsync()
    {
        var picked = await FilePicker.Default.PickAsync(new PickOptions { PickerTitle = LblRestore });
        // A cancelled picker returns null, and the restore is then skipped.
        if (picked is null) return;
        var r = await _backup.RestoreAsync(picked.FullPath);
        StatusMessage = r.Success ? r.FilePath ?? "" : r.Error ?? "";
    }

    [RelayCommand]
    private async Task OkAsync()
    {
        // A failed validation keeps the dialog open, with the reason shown in StatusMessage.
        if (Save())
            await _overlay.PopAsync();
    }

    [RelayCommand]
    private Task CancelAsync() => _overlay.PopAsync();

    /// <summary>Checks the number display values, then writes the edited values into the snapshot, stores it and
    /// applies it to the running app; a value the display settings refuse shows its message and stores nothing.</summary>
    public bool Save()
    {
        var s = _snap;
        var places = s.DecimalPlaces;
        // Text that is not an integer keeps the stored count. For example, "abc" keeps the stored
        // value, while "3" gives 3. Range checks are left to Validate.
        if (int.TryParse(DecimalPlacesText, out var typed)) places = typed;
        // ShowToolTips is not edited in this dialog, so the stored value is passed through
        // unchanged.
        var display = new ReportDisplaySettings(CurrencySymbol, CurrencyFormat, places, s.ShowToolTips, ShowCalculationWarnings);
        try
        {
            display.Validate();
        }
        catch (ArgumentException ex)
        {
            StatusMessage = ex.Message;
            // Returns before any snapshot field is assigned, so a refused value leaves the
            // snapshot untouched.
            return false;
        }
        // Customized is checked first, then Si, and anything else becomes UsOilField, including
        // the case where no flag is set.
        s.MeasurementSystem = MeasurementCustom ? MeasurementSystem.Customized : MeasurementSi ? MeasurementSystem.Si : MeasurementSystem.UsOilField;
        var units = UnitRows.Select(r => r.ToCategory()).ToList();
        if (s.MeasurementSystem != MeasurementSystem.Customized)
            VeldaNexUnitCatalog.ApplyPreset(units, s.MeasurementSystem);
        s.UnitCategories = units.Select(u => new UnitCategorySnapshot { Key = u.Key, Name = u.Name, UnitOptions = u.UnitOptions, SelectedIndex = u.SelectedIndex }).ToList();
        s.CurrencySymbol = CurrencySymbol;
        s.CurrencyFormat = CurrencyFormat;
        s.DecimalPlaces = places;
        s.AutoSaveOnReportSwitch = AutoSaveOnReportSwitch;
        s.EnablePeriodicAutosave = EnablePeriodicAutosave;
        s.ShowCalculationWarnings = ShowCalculationWarnings;
        s.DefaultOutputDirectory = DefaultOutputDirectory;
        var language = _loc.Languages.FirstOrDefault(l => l.DisplayName == SelectedLanguage);
        // The match is by display name. When nothing matches, the stored language code is kept.
        if (language is not null) s.Language = language.Code;
        s.WitsmlServerUrl = WitsmlServerUrl;
        s.WitsmlUsername = WitsmlUsername;
        s.WitsmlPassword = WitsmlPassword;
        s.WitsmlAllowHttp = WitsmlAllowHttp;
        s.EnablePeriodicBackup = EnablePeriodicBackup;
        s.EnableCloudSync = EnableCloudSync;
        // The snapshot is stored before any setting is applied. Configure runs only after a
        // successful validation, so the running app never receives a refused display value.
        _settings.Save(s);

        // The same steps as at startup (App.xaml.cs).
        ReportDisplaySettings.Configure(display);
        DisplayUnits.Configure(units);
        // The language is applied only when the chosen code differs from the current culture code,
        // so saving without a language change does not re-apply it.
        if (language is not null && language.Code != _loc.CultureCode)
            _loc.Apply(language.Code);
        return true;
    }
}
