using App.Core.Data;
using App.Infrastructure.Sync;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

/// <summary>One report save at a time: each RunAsync waits for the one before it.</summary>
public sealed class ReportSaveGate
{
    private readonly SemaphoreSlim _gate = new(1, 1);

    public async Task<bool> RunAsync(Func<Task<bool>> save)
    {
        await _gate.WaitAsync();
        try { return await save(); }
        finally { _gate.Release(); }
    }
}

/// <summary>Runs the last scheduled action once no new one came for the given milliseconds (on a pool thread).</summary>
public sealed class DebouncedWork(int delayMs)
{
    private CancellationTokenSource? _pending;

    public void Run(Action action)
    {
        var cts = new CancellationTokenSource();
        Interlocked.Exchange(ref _pending, cts)?.Cancel();
        _ = Task.Delay(delayMs, cts.Token).ContinueWith(t => { if (!t.IsCanceled) action(); }, TaskScheduler.Default);
    }
}

/// <summary>When a recovery draft is worth offering and how it is restored beside a newer saved report.</summary>
public static class ReportDraftRecovery
{
    /// <summary>A draft of a report never saved, or one that differs from the stored report.</summary>
    public static bool ShouldOfferRecovery(ReportDraftSnapshot draft, DailyReport? existing) =>
        existing is null || ReportChangeFingerprint.HasChanges(draft.Report, ReportChangeFingerprint.From(existing));

    /// <summary>When the stored report was saved after the draft's base, the draft gets its own id so that
    /// restoring it keeps the stored version; true in that case.</summary>
    public static bool PreserveNewerSavedVersion(ReportDraftSnapshot draft, DailyReport? saved)
    {
        if (saved is null || saved.Id != draft.Report.Id || saved.UpdatedAt <= (draft.LastDbUpdatedAtUtc ?? DateTime.MinValue))
            return false;
        draft.Report.Id = Guid.NewGuid();
        return true;
    }
}
