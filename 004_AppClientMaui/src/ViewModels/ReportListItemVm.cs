/*
 * Presents one report in the report list. From copies a ReportListItem and calls Refresh, which
 * builds the localized date/time line and the report-number-with-depth line in the current display
 * unit. Because these lines are stored rather than computed, Refresh must be called again after
 * the display unit or language changes. Matches applies a text filter over the number, several
 * date formats and the depth in both feet and the display unit.
 */
using App.Core.Data;
using App.Client.Maui.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Engineering;

namespace App.Client.Maui.ViewModels;

public partial class ReportListItemVm : ObservableObject
{
    [ObservableProperty] private string _dateTimeLine = "";
    [ObservableProperty] private string _reportDepthLine = "";
    [ObservableProperty] private bool _isMatch = true;

    public Guid Id { get; init; }
    public int ReportNumber { get; init; }
    public DateOnly ReportDate { get; init; }
    public string ReportTime { get; init; } = "00:00";
    public decimal? MeasuredDepthFt { get; init; }
    public bool IsLocked { get; set; }

    /// <summary>Client-side filter: match against report number, date and measured depth.</summary>
    public bool Matches(string query)
    {
        // An empty query matches every report.
        if (query.Length == 0) return true;
        string number = ReportNumber.ToString();
        // Joining US, ISO and day-first forms lets a query written in any of those styles match by
        // substring.
        string date = ReportDate.ToString("M/d/yyyy") + " " + ReportDate.ToString("yyyy-MM-dd") + " " + ReportDate.ToString("dd/MM/yyyy");
        // Holds both the stored feet value and the display-unit value, so typing either number
        // finds the row; with no depth recorded, depth never matches.
        string depth = MeasuredDepthFt is { } d ? $"{d:0.##} {(decimal)DisplayUnits.Current.FromBase((double)d, "Length", null):0.##}" : "";
        // The number must match from its start, so "12" finds reports 12 and 120 but not 312,
        // while date and depth match anywhere.
        return number.StartsWith(query, StringComparison.OrdinalIgnoreCase)
               || date.Contains(query, StringComparison.OrdinalIgnoreCase)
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

    public void Refresh(ILocalizationService loc)
    {
        DateTimeLine = $"{ReportDate:M/d/yyyy}  {ReportTime}";
        string unit = DisplayUnits.Current.Unit("Length", null);
        string depth;
        if (MeasuredDepthFt is not { } feet)
            depth = unit == "ft" ? loc.Get("Shell_ReportDepthDash") : "— (" + unit + ")";
        else if (unit == "ft")
            depth = string.Format(loc.Get("Shell_ReportDepthFt"), feet.ToString("0.##"));
        else
        {
            // DB stores feet; convert to the display unit and round to two decimals.
            decimal shown = (decimal)DisplayUnits.Current.FromBase((double)feet, "Length", null);
            // Rounds midpoints away from zero, so 2.345 shows as 2.35 rather than the banker's
            // 2.34.
            depth = $"{decimal.Round(shown, 2, MidpointRounding.AwayFromZero):0.##} ({unit})";
        }
        // The Shell_ReportListNo text must contain a {0} placeholder for the number; the depth is
        // appended after three spaces.
        ReportDepthLine = string.Format(loc.Get("Shell_ReportListNo"), ReportNumber) + "   " + depth;
    }
}
