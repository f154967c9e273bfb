namespace VeldaNex.Core.WellFiles;

/// <summary>The measurement system a well file's data is recorded in. Spec 55.</summary>
public enum MeasurementSystem
{
    /// <summary>US oilfield units.</summary>
    UsOilField,
    /// <summary>Metric units.</summary>
    Si,
    /// <summary>Customized units.</summary>
    Customized
}
