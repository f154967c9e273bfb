/*
 * Reply to a sync push saying whether it was accepted, with an optional message.
 */
namespace App.Shared.Sync;

public sealed record WellSyncPushResponse(bool Accepted, string? Message = null);
