/*
 * Runs four shell actions: the Word export, a reload of the open report, a switch to the output
 * workspace and an Excel import into the current well. The export hands a Word exporter and a
 * file-name builder to the shared ExportReportAsync routine. Reload and output both need
 * currentReport and currentWell to be set. The import rebuilds the shell and then opens the report
 * it produced, if that report is listed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Bootstrap;
using App.Core.Export;
using App.Core.Import;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Storage;
using VeldaNex.Core.Entities;
using Resources;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    private async Task ExportWordAsync()
    {
        await ExportReportAsync(new Func<DailyReport, Well, string, Task<ExportResult>>(ExportWordReportAsync), GetWordFileName);
    }

    public async Task ReloadReportAsync()
    {
        // The queued save is cancelled first, even when the refresh below is skipped because
        // nothing is open or the report is locked.
        CancelPendingSave();
        if (currentReport != null && currentWell != null && !IsReportLocked)
        {
            await RefreshReportAsync(true).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    private async Task ShowOutputAsync()
    {
        if (currentReport == null || currentWell == null)
        {
            await ShellDialogs.ShowAlert(StringTable.Jf(), StringTable.Bjr(), StringTable.uu());
            return;
        }
        // The output view opens only if committing pending edits returns true. Totals are
        // recalculated before the title, status text and AI insight are built from them.
        if (await CommitPendingEditsAsync(true))
        {
            await RecalculateTotalsAsync();
            IsShowingOutput = true;
            SelectedOutputTab = StringTable.kI();
            // The title joins the localized label, the well name and the report number, formatted
            // into a localized pattern.
            OutputWorkspaceTitle = $"{localizationService.Get(StringTable.rZ())}{StringTable.rz()}{currentWell.Name}{StringTable.qu()}{string.Format(localizationService.Get(StringTable.SA()), currentReport.ReportNumber)}";
            StatusBarText = BuildStatusText();
            UpdateAiInsight();
            await RefreshAiInsightAsync();
        }
    }

    private async Task ImportCalvorixAsync()
    {
        if (currentWell == null)
        {
            await ShellDialogs.ShowAlert(StringTable.Bkh(), StringTable.aXL(), StringTable.uu());
            return;
        }
        PickOptions options = new PickOptions();
        options.FileTypes = Services.FilePickerTypes.Excel;
        options.PickerTitle = StringTable.BkI();
        FileResult file = await FilePicker.Default.PickAsync(options);
        // A null result means the picker was dismissed, so nothing is imported.
        if (file == null)
        {
            return;
        }
        CalvorixImportOutcome outcome = await calvorixImportService.ImportAsync(currentWell.Id, file.FullPath, default(CancellationToken));
        if (!outcome.Success)
        {
            await ShellDialogs.ShowAlert(StringTable.Bkh(), outcome.Error ?? StringTable.Bki(), StringTable.uu());
            return;
        }
        // The shell is reloaded before the lookup so that ReportItems includes the imported
        // report.
        await InitializeShellAsync();
        Guid? reportId = outcome.ReportId;
        if (reportId != null)
        {
            Guid guid = reportId.GetValueOrDefault();
            ReportListItemVm item = ReportItems.FirstOrDefault((ReportListItemVm a) => a.Id == guid);
            if (item != null)
            {
                await OpenReportAsync(item);
            }
        }
        // Set on every successful import; the message differs for a merge and a non-merge import.
        ExportStatus = (outcome.WasMerge ? StringTable.Bkj() : StringTable.BkJ());
    }
}
