/*
 * Rebuilds the well list and the selected well's report list from their repositories, then chooses
 * which report to select: the current report first, then the report id saved in settings, then the
 * first report.
 */
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private async Task LoadReportsForSelectedWellAsync()
    {
        // The id is read before ReportItems is cleared, so the earlier choice survives the
        // rebuild.
        Guid? preferredReportId = currentReportId ?? SelectedReportItem?.Id;
        ReportItems.Clear();
        // With no well the list stays empty and the selection is untouched.
        if (currentWell is null)
        {
            return;
        }

        IReadOnlyList<ReportListItem> items = await reportRepository.ListByWellAsync(currentWell.Id);
        foreach (ReportListItem item in items)
        {
            ReportItems.Add(ReportListItemVm.From(item, localizationService));
        }

        if (ReportItems.Count == 0)
        {
            SelectedReportItem = null;
            ClearReportSelection();
            return;
        }

        if (preferredReportId is { } preferred)
        {
            ReportListItemVm? preferredReport = ReportItems.FirstOrDefault(r => r.Id == preferred);
            if (preferredReport is not null)
            {
                SelectedReportItem = preferredReport;
                return;
            }
        }

        // Used only if the saved report is in this well's list.
        var last = settingsStore.Load().LastReportId;
        if (last is { } last2)
        {
            ReportListItemVm? lastReport = ReportItems.FirstOrDefault(r => r.Id == last2);
            if (lastReport is not null)
            {
                SelectedReportItem = lastReport;
                return;
            }
        }

        // The first report is chosen only when nothing is selected, so an existing selection is
        // kept.
        if (SelectedReportItem is null)
        {
            SelectedReportItem = ReportItems[0];
        }
    }

    private async Task LoadWellsAsync()
    {
        // Only each well's id and name are kept.
        Wells.Clear();
        IReadOnlyList<VeldaNex.Core.Entities.Well> serverWells = await wellRepository.ListAsync();
        foreach (VeldaNex.Core.Entities.Well well in serverWells)
        {
            Wells.Add(new WellListItem(well.Id, well.Name));
        }
    }
}
