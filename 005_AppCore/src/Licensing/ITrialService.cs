/*
 * Reports, starts and checks the trial; the TrialDays constant fixes the trial length at 45 days
 * for callers and implementers alike.
 */
namespace App.Core.Licensing;

public interface ITrialService
{
    const int TrialDays = 45;

    Task<TrialStatus> GetStatusAsync(CancellationToken cancellationToken = default);
    Task<TrialStatus> StartTrialAsync(CancellationToken cancellationToken = default);
    Task<bool> IsTrialActiveAsync(CancellationToken cancellationToken = default);
}
