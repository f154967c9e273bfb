namespace App.Client.Maui.ViewModels;

/// <summary>
/// View model for one aligned row in the cost report well comparison grid.
/// </summary>
public sealed class WellComparisonRowVm
{
    /// <summary>
    /// All values are preformatted display text, defaulting to empty so a missing well or value
    /// shows as a blank cell.
    /// </summary>
    public string ReportNumber { get; init; } = string.Empty;
    public string WellAMw { get; init; } = string.Empty;
    public string WellACostPerFt { get; init; } = string.Empty;
    public string WellBMw { get; init; } = string.Empty;
    public string WellBCostPerFt { get; init; } = string.Empty;
}
