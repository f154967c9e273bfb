namespace VeldaNex.Core.WellFiles;

/// <summary>The measurement system a well file's data is recorded in.</summary>
public enum MeasurementSystem
{
    /// <summary>US oilfield units.</summary>
    UsOilField,
    /// <summary>Metric units.</summary>
    Si,
    /// <summary>Customized units.</summary>
    Customized
}
