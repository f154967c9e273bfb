/*
 * Applies pasted text to the active session's report and well through MudProTextImporter and
 * reports the outcome in StatusMessage. After the import, the session's optional
 * ApplyReportChangesAsync callback runs, and a false result leaves the status unchanged.
 */
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Import;
using VeldaNex.Data;

namespace App.Client.Maui.ViewModels;

public partial class ImportTextViewModel : ObservableObject
{
    private readonly ActiveReportSession _session;
    private readonly IShellOverlayService _overlay;

    [ObservableProperty]
    private string _pastedText = SoldeVanText.EmptyString;

    [ObservableProperty]
    private string _statusMessage = SoldeVanText.EmptyString;

    [ObservableProperty]
    private string _hint = SoldeVanText.ProDataSectionHint;

    public ImportTextViewModel(ActiveReportSession session, IShellOverlayService overlay)
    {
        _session = session;
        _overlay = overlay;
    }

    [RelayCommand]
    private async Task ApplyAsync()
    {
        // With no loaded report, nothing is imported and the status explains why.
        if (_session.Report is null)
        {
            StatusMessage = SoldeVanText.ImportNoReportLoaded;
            return;
        }

        var result = MudProTextImporter.Apply(_session.Report, _session.Well, PastedText);
        // A null callback still lets the status be set. Only an explicit false result stops here.
        if (_session.ApplyReportChangesAsync is { } apply && !await apply())
        {
            return;
        }

        StatusMessage = result.FieldsUpdated > 0
            ? $"{SoldeVanText.ImportUpdatedProDataPrefix}{result.FieldsUpdated}{SoldeVanText.ImportUpdatedProDataSuffix}"
            : SoldeVanText.ImportNoRecognizedProData;

        // At most three warnings are appended. For example, five warnings give the count message
        // followed by the first three, joined by the comma separator.
        if (result.Warnings.Count > 0)
        {
            StatusMessage += SoldeVanText.CommaSeparator + string.Join(SoldeVanText.CommaSeparator, result.Warnings.Take(3));
        }
    }

    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();
}
