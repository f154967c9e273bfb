using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Import;

namespace App.Client.Maui.ViewModels;

public partial class ImportTextViewModel(ActiveReportSession session, IShellOverlayService overlay) : ObservableObject
{
    private readonly ActiveReportSession _session = session;
    private readonly IShellOverlayService _overlay = overlay;

    [ObservableProperty]
    private string _pastedText = "";

    [ObservableProperty]
    private string _statusMessage = "";

    [ObservableProperty]
    private string _hint = "Paste field/value lines (tab or comma separated).\nExamples:\nActivity\tDrilling\nMD\t12500\nRemarks\tGood progress";

    [RelayCommand]
    private async Task ApplyAsync()
    {
        // The importer runs only when a daily report is open.
        if (_session.Report is null)
        {
            StatusMessage = "Select a daily report first.";
            return;
        }

        // The tabs' edits are committed before the text is applied, so they don't write their old
        // values over it. A failed commit returns before StatusMessage is set, so the earlier
        // message stays on screen.
        if (_session.ApplyReportChangesAsync is not null && !await _session.ApplyReportChangesAsync())
            return;
        var result = MudProTextImporter.Apply(_session.Report, _session.Well, PastedText);
        // The tabs then show what the text changed.
        if (_session.ReloadReportTabsAsync is not null)
            await _session.ReloadReportTabsAsync();

        StatusMessage = result.FieldsUpdated > 0
            ? $"Updated {result.FieldsUpdated} field(s)."
            : "No fields updated.";
        // Only the first three warnings are appended, joined by spaces. Any further warnings are
        // dropped.
        if (result.Warnings.Count > 0)
            StatusMessage += " " + string.Join(" ", result.Warnings.Take(3));
    }

    [RelayCommand]
    private async Task CloseAsync()
        => await _overlay.PopAsync();
}
