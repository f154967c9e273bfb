using System.Collections.Generic;

namespace VeldaNex.Core.Entities;

/// <summary>One row in the Solids Control Report's Time Distribution
/// table.</summary>
public sealed class TimeDistributionRow
{
    /// <summary>Operation label.</summary>
    public string Operation { get; set; } = aji.amz.D();

    /// <summary>Hours attributed to this operation in the reporting
    /// window. Null when no time has been logged.</summary>
    public decimal? Hours { get; set; }

    /// <summary>Default set of eleven operation labels with blank
    /// hours.</summary>
    public static List<TimeDistributionRow> DefaultRows() => new()
    {
        new TimeDistributionRow { Operation = aji.amz.aaU() },
        new TimeDistributionRow { Operation = aji.amz.aau() },
        new TimeDistributionRow { Operation = aji.amz.ws() },
        new TimeDistributionRow { Operation = aji.amz.aaj() },
        new TimeDistributionRow { Operation = aji.amz.aaV() },
        new TimeDistributionRow { Operation = aji.amz.aav() },
        new TimeDistributionRow { Operation = aji.amz.aaW() },
        new TimeDistributionRow { Operation = aji.amz.aaw() },
        new TimeDistributionRow { Operation = aji.amz.aaX() },
        new TimeDistributionRow { Operation = aji.amz.aax() },
        new TimeDistributionRow { Operation = aji.amz.aaY() },
    };
}
