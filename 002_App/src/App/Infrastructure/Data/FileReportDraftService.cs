using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using App.Core.Data;
using App.Infrastructure.Sync;

namespace App.Infrastructure.Data;

/// <summary>
/// Crash-recovery copy of the open report (one draft file) and the session marker that tells a clean
/// exit from a crash: the marker is written at start and removed at a clean end.
/// </summary>
public sealed class FileReportDraftService : IReportDraftService
{
    // The well and report are written without their Well/Reports navigations, which point at each other.
    private static readonly JsonTypeInfo Envelope = new JsonSerializerOptions
    {
        TypeInfoResolver = FileReportDraftJsonContext.Default.WithAddedModifier(ReportJsonSerializer.DropNavigations),
    }.GetTypeInfo(typeof(ReportDraftEnvelope));

    private readonly string _draftFile;
    private readonly string _sessionMarker;

    public FileReportDraftService(IDataPathProvider paths)
    {
        _draftFile = Path.Combine(paths.DataDirectory, "report-draft.json");
        _sessionMarker = Path.Combine(paths.DataDirectory, "session.active");
        // Read before this session writes its own marker.
        HasUncleanShutdown = File.Exists(_sessionMarker);
    }

    public bool HasUncleanShutdown { get; }

    public ReportDraftSnapshot? TryLoadDraft()
    {
        try
        {
            if (!File.Exists(_draftFile))
                return null;
            var envelope = (ReportDraftEnvelope?)JsonSerializer.Deserialize(File.ReadAllText(_draftFile), Envelope);
            if (envelope?.Well is null || envelope.Report is null)
                return null;
            return new ReportDraftSnapshot
            {
                SavedAtUtc = envelope.SavedAtUtc,
                WellId = envelope.WellId,
                ReportId = envelope.ReportId,
                SelectedTab = envelope.SelectedTab ?? "",
                LastDbUpdatedAtUtc = envelope.LastDbUpdatedAtUtc,
                Well = envelope.Well,
                Report = envelope.Report,
            };
        }
        catch (Exception)
        {
            // An unreadable draft is treated as no draft.
            return null;
        }
    }

    public async Task SaveDraftAsync(ReportDraftSnapshot snapshot, CancellationToken cancellationToken = default)
    {
        var envelope = new ReportDraftEnvelope
        {
            SavedAtUtc = snapshot.SavedAtUtc,
            WellId = snapshot.WellId,
            ReportId = snapshot.ReportId,
            SelectedTab = snapshot.SelectedTab,
            LastDbUpdatedAtUtc = snapshot.LastDbUpdatedAtUtc,
            Well = snapshot.Well,
            Report = snapshot.Report,
        };
        var json = JsonSerializer.Serialize(envelope, Envelope);
        Directory.CreateDirectory(Path.GetDirectoryName(_draftFile)!);
        // Written beside and then moved over the draft, so a crash mid-write keeps the previous draft.
        var temp = _draftFile + ".tmp";
        await File.WriteAllTextAsync(temp, json, cancellationToken);
        File.Move(temp, _draftFile, overwrite: true);
    }

    public Task ClearDraftAsync(CancellationToken cancellationToken = default)
    {
        File.Delete(_draftFile);
        return Task.CompletedTask;
    }

    public void MarkSessionStarted()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_sessionMarker)!);
        File.WriteAllText(_sessionMarker, DateTime.UtcNow.ToString("O"));
    }

    public void MarkSessionEnded() => File.Delete(_sessionMarker);
}
