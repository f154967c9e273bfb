/*
 * Reports the trial offer state and marks the offer as presented, returning the state.
 */
namespace App.Core.Licensing;

public interface ITrialOfferService
{
    Task<TrialOfferState> GetStateAsync(CancellationToken cancellationToken = default);

    Task<TrialOfferState> MarkPresentedAsync(CancellationToken cancellationToken = default);
}
