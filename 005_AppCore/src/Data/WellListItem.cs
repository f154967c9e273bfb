/*
 * Pairs a well's id with its display name for lists.
 */
namespace App.Core.Data;

public sealed record WellListItem(
    System.Guid Id,
    string Name);
