/*
 * Exposes the synchronous FluidDatabaseStore load and save behind an async interface: the store
 * work finishes on the caller's thread, and an already-completed task is returned.
 */
using App.Core.Data;
using VeldaNex.Core.Entities;
using VeldaNex.Data;

namespace App.Infrastructure.Data
{
    public sealed class FluidDatabaseService : IFluidDatabaseService
    {
        public Task<IReadOnlyList<FluidRecipe>> LoadAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult<IReadOnlyList<FluidRecipe>>(FluidDatabaseStore.Load());
        }

        public Task SaveAsync(
            IReadOnlyList<FluidRecipe> recipes,
            CancellationToken cancellationToken = default)
        {
            // ToList builds a new list from the read-only input before it is handed to the store.
            FluidDatabaseStore.Save(recipes.ToList());
            return Task.CompletedTask;
        }
    }
}
