namespace App.Client.Maui.ViewModels;

/// <summary>
/// One well row displayed by the well switcher.
/// </summary>
public sealed record WellSelectorRowVm(Guid Id, string Name, int ReportCount, bool IsActive)
{
    /// <summary>Report-count line shown under the well name.</summary>
    public string Summary => ReportCount == 1 ? "1 report" : $"{ReportCount} reports";
}
