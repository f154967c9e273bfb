using System;

namespace VeldaNex.Core.Witsml;

/// <summary>Document kinds for multi-pack WITSML export. Bit-flag: combine with | to bundle multiple kinds.</summary>
[Flags]
public enum WitsmlDocumentKind
{
    /// <summary>
    /// Zero means no documents; it cannot be tested with HasFlag, which is always true for zero.
    /// </summary>
    None = 0,
    FluidsReport = 1 << 0,
    Trajectory = 1 << 1,
    WbGeometry = 1 << 2,
    MudLog = 1 << 3,
    Tubular = 1 << 4,
}
