/*
 * Builds the 3D path preview for the session's active report. RefreshAsync writes a Plotly HTML
 * page of the survey stations into the cache folder and publishes its file URI for the web view.
 * The export command writes the same stations as JSON to a path the user picks. Both read through
 * Stations(), so each sees the filtered, depth-ordered list as it stands at the time of the call.
 */
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using VeldaNex.Core.Survey;

namespace App.Client.Maui.ViewModels;

/// <summary>3D path preview of the active report's survey (Trajectory3DPage): a Plotly page in the cache
/// folder for the web view, and a JSON export.</summary>
public partial class Trajectory3DViewModel(ActiveReportSession session) : ObservableObject
{
    [ObservableProperty] public partial string PreviewUrl { get; set; } = "";
    [ObservableProperty] public partial bool HasPreview { get; set; }
    [ObservableProperty] public partial string StatusText { get; set; } = "";

    /// <summary>
    /// Stations with no measured depth are dropped and the rest are sorted by depth. A missing
    /// report or well sheet gives an empty list, not null.
    /// </summary>
    private List<SurveyStation> Stations() =>
        session.Report?.WellSheet?.Survey.Where(s => s.MdFt is not null).OrderBy(s => s.MdFt).ToList() ?? [];

    public Task RefreshAsync()
    {
        var stations = Stations();
        // The preview is cleared before the checks, so a refresh that fails never leaves the
        // previous report's page on show.
        HasPreview = false;
        PreviewUrl = "";
        if (session.Well is not { } well || session.Report is null)
            StatusText = "Select an active daily report first.";
        else if (stations.Count == 0)
            StatusText = "The report's survey has no stations.";
        else
        {
            // There is one file per report id (format N, so no hyphens), and refreshing the same
            // report overwrites its page.
            var path = Path.Combine(FileSystem.CacheDirectory, $"trajectory3d-{session.Report.Id:N}.html");
            Trajectory3DExporter.ExportPlotlyHtml(well, stations, path);
            PreviewUrl = new Uri(path).AbsoluteUri;
            HasPreview = true;
            StatusText = $"{well.Name} · report #{session.Report.ReportNumber} · {stations.Count} stations";
        }
        return Task.CompletedTask;
    }

    [RelayCommand]
    private async Task ExportJsonAsync()
    {
        var stations = Stations();
        if (session.Well is not { } well || stations.Count == 0)
        {
            StatusText = "No survey stations to export.";
            return;
        }
        var path = await FileExportHelper.PromptSavePathAsync($"{well.Name}_trajectory.json", "Export 3D path");
        if (string.IsNullOrWhiteSpace(path)) return;
        Trajectory3DExporter.ExportJson(well, stations, path);
        StatusText = "Exported " + path;
        ReportOutputPaths.RevealFile(path);
    }
}
