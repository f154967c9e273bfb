/*
 * Loads and saves the fluid recipes as one collection.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Data;

public interface IFluidDatabaseService
{
    Task<IReadOnlyList<FluidRecipe>> LoadAsync(CancellationToken cancellationToken = default);
    Task SaveAsync(IReadOnlyList<FluidRecipe> recipes, CancellationToken cancellationToken = default);
}
