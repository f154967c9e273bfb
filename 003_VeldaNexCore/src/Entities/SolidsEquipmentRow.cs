using System;
using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

/// <summary>One row in the Solids Control Report's SOLIDS CONTROL
/// EQUIPMENT table.</summary>
public sealed class SolidsEquipmentRow
{
    /// <summary>Equipment identifier.</summary>
    public string Equipment { get; set; } = aji.amz.D();

    /// <summary>Screen used on this equipment.</summary>
    public string Screen { get; set; }

    /// <summary>Underflow weight, ppg.</summary>
    public decimal? UnderflowPpg { get; set; }

    /// <summary>Overflow weight, ppg.</summary>
    public decimal? OverflowPpg { get; set; }

    /// <summary>Hours operated in the report window.</summary>
    public decimal? Hours { get; set; }

    /// <summary>Number of screens still unused.</summary>
    public decimal? ScreensRemaining { get; set; }

    /// <summary>Number of screens consumed.</summary>
    public decimal? ScreensUsed { get; set; }

    /// <summary>Hours accumulated on this equipment unit.</summary>
    public decimal? CumulativeHours { get; set; }

    /// <summary>Default set of nine equipment rows. The Screen column
    /// is not seeded.</summary>
    public static List<SolidsEquipmentRow> DefaultRows() => new()
    {
        new SolidsEquipmentRow { Equipment = aji.amz.aaS() },
        new SolidsEquipmentRow { Equipment = aji.amz.aas() },
        new SolidsEquipmentRow { Equipment = aji.amz.aaT() },
        new SolidsEquipmentRow { Equipment = aji.amz.aat() },
        new SolidsEquipmentRow { Equipment = aji.amz.Pv() },
        new SolidsEquipmentRow { Equipment = aji.amz.fW() },
        new SolidsEquipmentRow { Equipment = aji.amz.fw() },
        new SolidsEquipmentRow { Equipment = aji.amz.fX() },
        new SolidsEquipmentRow { Equipment = aji.amz.PW() },
    };

    /// <summary>True if <paramref name="equipment"/> starts with the
    /// shaker prefix, ignoring case.</summary>
    public static bool IsShaker(string equipment) =>
        !string.IsNullOrWhiteSpace(equipment) &&
        equipment.StartsWith(aji.amz.Ow(), StringComparison.OrdinalIgnoreCase);
}
