/*
 * Turns a stored report summary into a list row that keeps its identifying values and two display
 * lines. From copies the summary and builds those lines, and Refresh can rebuild them later
 * without touching the filter flag. Matches tests a search query against the number, date and
 * depth, and the caller stores the outcome in IsMatch.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using App.Core.Data;
using App.Client.Maui.Localization;

namespace App.Client.Maui.ViewModels;

/// <summary>List row for a report with a text filter match state.</summary>
public partial class ReportListItemVm : ObservableObject
{
    public Guid Id { get; init; }
    public int ReportNumber { get; init; }
    public DateOnly ReportDate { get; init; }
    public string ReportTime { get; init; } = "—";
    public decimal? MeasuredDepthFt { get; init; }
    public bool IsLocked { get; init; }

    [ObservableProperty] private string _dateTimeLine = string.Empty;
    [ObservableProperty] private string _reportDepthLine = string.Empty;
    /// <summary>
    /// Starts true so every row is visible until a filter runs; Matches returns a result but never
    /// sets this flag.
    /// </summary>
    [ObservableProperty] private bool _isMatch = true;

    /// <summary>Cheap (non-allocating) when query is empty; else matches number, date or depth.</summary>
    public bool Matches(string query)
    {
        // An empty query matches every row without building any strings.
        if (query.Length == 0)
        {
            return true;
        }
        // For 5 March 2024 this gives "2024-03-05-Mar-2024", so "2024-03" or "Mar" both match; the
        // month name follows the current culture.
        var dateShort = $"{ReportDate:yyyy-MM-dd}-{ReportDate:MMM}-{ReportDate:yyyy}";
        // 1234 becomes "1234.0". A missing depth gives an empty string, which never contains a
        // non-empty query.
        var depth = MeasuredDepthFt?.ToString("0.0") ?? "";
        // The number matches only as a prefix, so report 12 matches "1" but not "2"; date and
        // depth match anywhere.
        return ReportNumber.ToString().StartsWith(query, StringComparison.OrdinalIgnoreCase)
               || dateShort.Contains(query, StringComparison.OrdinalIgnoreCase)
               || depth.Contains(query, StringComparison.OrdinalIgnoreCase);
    }

    public static ReportListItemVm From(ReportListItem item, ILocalizationService loc)
    {
        var vm = new ReportListItemVm
        {
            Id = item.Id,
            ReportNumber = item.ReportNumber,
            ReportDate = item.ReportDate,
            ReportTime = item.ReportTime,
            MeasuredDepthFt = item.MeasuredDepthFt,
            IsLocked = item.IsLocked,
        };
        vm.Refresh(loc);
        return vm;
    }

    /// <summary>Rebuilds the localized display lines; keeps match state.</summary>
    public void Refresh(ILocalizationService loc)
    {
        // The date stays in fixed year-month-day order whatever the language; only the depth and
        // number texts come from localized resources.
        DateTimeLine = $"{ReportDate:yyyy-MM-dd}  {ReportTime}";
        // A missing depth uses its own label instead of formatting a number.
        var depthText = MeasuredDepthFt is { } dep
            ? string.Format(loc.Get("Format_MeasuredDepthFt"), dep)
            : loc.Get("Label_MeasuredDepthFtEmpty");
        ReportDepthLine =
            string.Format(loc.Get("Format_ReportNumber"), ReportNumber) + " · " + depthText;
    }
}
