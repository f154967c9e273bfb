/*
 * Compares reports with the selected one, lets the user pick a MudPro well by name, builds a bare
 * DailyReport for the current well and gates editing. The report helpers read shared currentReport
 * and currentWell, which must be set first.
 */
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using VeldaNex.Core.Import;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private VeldaNex.Core.Entities.DailyReport ResolveSelectedReport(VeldaNex.Core.Entities.DailyReport report)
    {
        // A matching Id returns the already-selected instance instead of the passed copy.
        if (report.Id == currentReport!.Id)
        {
            return currentReport!;
        }

        return report;
    }

    private bool IsNotSelectedReport(VeldaNex.Core.Entities.DailyReport report)
    {
        return report.Id != currentReport!.Id;
    }

    private async Task<MudProWellListItem?> PickWellAsync(IReadOnlyList<MudProWellListItem> items)
    {
        var options = items.Select(item => item.Name).ToList();
        var picked = await overlayPickerService.PickOptionAsync(
            "Import MudPro Wells",
            options,
            null);

        if (string.IsNullOrEmpty(picked))
        {
            return null;
        }

        // The picker returns a name, so with duplicate names IndexOf maps back to the first such
        // item.
        var index = options.IndexOf(picked);
        return index >= 0 && index < items.Count ? items[index] : null;
    }

    private VeldaNex.Core.Entities.DailyReport ToDailyReport(ReportListItem r)
    {
        // Only the identifying fields are filled, and the rest keep their defaults.
        return new VeldaNex.Core.Entities.DailyReport
        {
            Id = r.Id,
            WellId = currentWell!.Id,
            ReportNumber = r.ReportNumber,
            ReportDate = r.ReportDate,
        };
    }

    private bool CanEditReport()
    {
        return IsReportEditable;
    }
}
