namespace VeldaNex.Core.Entities;

/// <summary>Value kind of a custom field.</summary>
public enum MudPropertyKind
{
    /// <summary>
    /// No explicit values, so reordering or inserting members changes the underlying numbers of
    /// existing kinds.
    /// </summary>
    Text,
    Decimal,
    Notes
}
