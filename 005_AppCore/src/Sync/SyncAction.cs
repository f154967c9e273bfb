/*
 * Names the kind of change a sync carries: create, update or delete.
 */
namespace App.Core.Sync;

public enum SyncAction
{
    Create,
    Update,
    Delete
}
