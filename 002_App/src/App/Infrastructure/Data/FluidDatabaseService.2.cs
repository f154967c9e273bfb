using App.Core.Data;
using VeldaNex.Core.Entities;

namespace App.Infrastructure.Data;

/// <summary>
/// Preserves the current MT-CIP fluid database behavior behind an async façade.
/// </summary>
public sealed class FluidDatabaseService : IFluidDatabaseService
{
    /// <summary>
    /// The load runs on the calling thread before the task is returned.
    /// </summary>
    public Task<IReadOnlyList<FluidRecipe>> LoadAsync(CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<FluidRecipe>>(VeldaNex.Data.FluidDatabaseStore.Load());

    /// <summary>
    /// Runs synchronously and returns a completed task; the cancellation token is never checked.
    /// ToList copies the list before the store receives it.
    /// </summary>
    public Task SaveAsync(IReadOnlyList<FluidRecipe> recipes, CancellationToken cancellationToken = default)
    {
        VeldaNex.Data.FluidDatabaseStore.Save(recipes.ToList());
        return Task.CompletedTask;
    }
}
