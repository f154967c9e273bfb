/*
 * Builds the shell's menu bar from the current well, report, lock, Mud AI setting and license
 * state, and holds the commands and helpers behind many of its entries. RefreshMenuGroups rebuilds
 * every group from scratch, and RefreshAccountMenuAsync updates the purchase flag before calling
 * it. The report-touching actions, meaning Mud AI analysis and drafts, handover notes and export
 * preparation, first call ApplyAllTabsToReportAsync. That method commits pending binding edits,
 * validates the inventory tab and then writes every tab into the active report. If it returns
 * false, the caller stops. ApplyAllTabsAsync also copies the report number and runs context
 * finalization after the tabs are applied.
 */
using App.Client.Maui.Ui;
using App.Client.Maui.Views;
using App.Core.AI;
using App.Core.Data;
using App.Core.Licensing;
using App.Core.Settings;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;
using App.Infrastructure.Diagnostics;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// Every enabled flag is computed once from state at call time and is not updated afterwards,
    /// so this must run again whenever the selection, lock, output view, settings or license status
    /// change.
    /// </summary>
    private void RefreshMenuGroups()
    {
        var loc = _localization;
        // Most report entries need only a selected report. Previous and Next also need
        // NeighbourReport to find a report in that direction (-1 or 1), so they are disabled on
        // the first or last report.
        var hasReport = HasReportSelected;
        var hasWell = _activeWell is not null;
        // A locked report or no report gives false. For example, a selected but locked report
        // disables Save, Carry over and Delete while Go to Output and the exports stay enabled.
        var canSaveOrAct = IsReportLocked == false && hasReport;
        // The same entry toggles the lock, so only its label changes with the state; its action id
        // stays report.lock.
        var lockLabel = IsReportLocked ? loc.Get("Menu_UnlockReport") : loc.Get("Menu_LockReport");
        // Settings are reloaded on every rebuild, so a change to EnableMudAi shows up at the next
        // refresh. MudAiEnabled also decides below whether the Mud AI group exists at all.
        MudAiEnabled = _settings.Load().EnableMudAi;

        // Cleared first because each call appends every group again; without this the groups would
        // pile up in duplicate.
        MenuGroups.Clear();
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Home"),
            Entries = BuildHomeMenuEntries(loc)
        });
        // Most well actions depend on _activeWell, but Excel-as-report uses HasWellSelected
        // instead. Select, import and Excel-as-well stay enabled even with no well.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Well"),
            Entries =
            [
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_EditWell"), ActionId = "well.edit", IsEnabled = hasWell },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_SelectWells"), ActionId = "well.select" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_TubularDb"), ActionId = "well.tubular", IsEnabled = hasWell },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ImportWell"), ActionId = "well.import" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportWell"), ActionId = "well.export", IsEnabled = hasWell },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ImportMudPro"), ActionId = "well.import.mudpro" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ImportWitsml"), ActionId = "well.import.witsml" },
                new Ui.ShellMenuEntry
                {
                    Title = loc.Get("Menu_ImportExcel"),
                    Children =
                    [
                        new Ui.ShellMenuEntry { Title = loc.Get("Excel_AsWell"), ActionId = "well.import.excel.well" },
                        new Ui.ShellMenuEntry { Title = loc.Get("Excel_AsReport"), ActionId = "well.import.excel.report", IsEnabled = HasWellSelected }
                    ]
                }
            ]
        });
        // Block only *writes* (save/carryover/delete) while locked,
        // and AI actions that mutate the open report. Output / Go to Output remain available.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Report"),
            Entries =
            [
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_NewReport"), ActionId = "report.new" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_Save"), ActionId = "report.save", IsEnabled = canSaveOrAct },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_GoOutput"), ActionId = "report.output", IsEnabled = hasReport },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_GoInput"), ActionId = "report.input", IsEnabled = hasReport && IsShowingOutput },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_CarryOver"), ActionId = "report.carryover", IsEnabled = canSaveOrAct },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportReportExcel"), ActionId = "report.export.excel", IsEnabled = hasReport },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportReportPdf"), ActionId = "report.export.pdf", IsEnabled = hasReport },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportReportFile"), ActionId = "report.export.file", IsEnabled = hasReport },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_PrevReport"), ActionId = "report.prev", IsEnabled = hasReport && NeighbourReport(-1) is not null },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_NextReport"), ActionId = "report.next", IsEnabled = hasReport && NeighbourReport(1) is not null },
                Sep(),
                new Ui.ShellMenuEntry { Title = lockLabel, ActionId = "report.lock", IsEnabled = hasReport },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_DeleteReport"), ActionId = "report.delete", IsEnabled = canSaveOrAct }
            ]
        });
        // Repeats the Go to Output and Go to Input entries of the Report group under separate
        // action ids (output.goto, output.input) with the same enabling rules. The folder entries
        // need an active well.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Output"),
            Entries =
            [
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_GoOutput"), ActionId = "output.goto", IsEnabled = hasReport },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_GoInput"), ActionId = "output.input", IsEnabled = hasReport && IsShowingOutput },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_OutputOptions"), ActionId = "output.options" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_OpenOutputFolder"), ActionId = "output.folder", IsEnabled = hasWell },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_SetOutputFolder"), ActionId = "output.setfolder", IsEnabled = hasWell },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_BackupDb"), ActionId = "output.backup" }
            ]
        });
        // Calculator and Notepad are spread in only when OperatingSystem.IsWindows() is true. On
        // other platforms the empty array adds nothing, so Unit conversion sits alone between the
        // two separators.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Tools"),
            Entries =
            [
                // The hub itself up front.
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_EngineeringTools"), ActionId = "tools.hub" },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_UnitConversion"), ActionId = "tools.units" },
                .. (OperatingSystem.IsWindows()
                    ? new Ui.ShellMenuEntry[]
                    {
                        new Ui.ShellMenuEntry { Title = loc.Get("Menu_Calculator"), ActionId = "tools.calculator" },
                        new Ui.ShellMenuEntry { Title = loc.Get("Menu_Notepad"), ActionId = "tools.notepad" }
                    }
                    : []),
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_HydraulicsCalc"), ActionId = "tools.hydraulics" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_RheologyCalc"), ActionId = "tools.rheology" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_BariteMw"), ActionId = "tools.barite" },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_SaltTable"), ActionId = "tools.salt" },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_FoamCalc"), ActionId = "tools.foam" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_FluidDb"), ActionId = "tools.fluids" }
            ]
        });
        // When Mud AI is disabled the whole group is left out rather than shown with disabled
        // entries.
        if (MudAiEnabled)
        {
            // Treatments and Remarks drafts write into the report, so they follow the lock. CALVORIX,
            // handover and output drafts are only displayed and stay available on a locked report.
            MenuGroups.Add(new ShellMenuGroup
            {
                Title = loc.Get("Menu_MudAi"),
                Entries =
                [
                    new Ui.ShellMenuEntry { Title = loc.Get("Menu_AiHub"), ActionId = "ai.hub", IsEnabled = hasReport },
                    new Ui.ShellMenuEntry { Title = loc.Get("Menu_AiAnalyze"), ActionId = "ai.analyze", IsEnabled = hasReport },
                    Sep(),
                    new Ui.ShellMenuEntry { Title = loc.Get("Menu_AiTreatments"), ActionId = "ai.draft.treatments", IsEnabled = hasReport && canSaveOrAct },
                    new Ui.ShellMenuEntry { Title = loc.Get("Menu_AiRemarks"), ActionId = "ai.draft.remarks", IsEnabled = hasReport && canSaveOrAct },
                    new Ui.ShellMenuEntry { Title = loc.Get("Menu_AiCalvorix"), ActionId = "ai.draft.calvorix", IsEnabled = hasReport },
                    Sep(),
                    new Ui.ShellMenuEntry { Title = loc.Get("Menu_AiHandover"), ActionId = "ai.draft.handover", IsEnabled = hasReport },
                    new Ui.ShellMenuEntry { Title = loc.Get("Menu_AiOutput"), ActionId = "ai.draft.output", IsEnabled = hasReport }
                ]
            });
        }
        // Well compare is always enabled. The recap and its four exports need an active well, and
        // the 3D trajectory needs a selected report.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Analytics"),
            Entries =
            [
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_Recap"), ActionId = "analytics.recap", IsEnabled = hasWell },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_WellCompare"), ActionId = "analytics.compare" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_Trajectory3D"), ActionId = "analytics.trajectory3d", IsEnabled = hasReport },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportRecapBol"), ActionId = "analytics.export.recap.bol", IsEnabled = hasWell },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportRecapTour"), ActionId = "analytics.export.recap.tour", IsEnabled = hasWell },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportRecapInventory"), ActionId = "analytics.export.recap.inventory", IsEnabled = hasWell },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_ExportRecapConcentration"), ActionId = "analytics.export.recap.concentration", IsEnabled = hasWell }
            ]
        });
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Options"),
            Entries =
            [
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_OptionsDialog"), ActionId = "options.settings" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_DataFolder"), ActionId = "options.datafolder" }
            ]
        });
        // Help: the user guide first, then the external/info items.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = loc.Get("Menu_Help"),
            Entries =
            [
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_UserGuide"), ActionId = "help.guide" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_Shortcuts"), ActionId = "help.shortcuts" },
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_OnlineHelp"), ActionId = "help.online" },
                Sep(),
                new Ui.ShellMenuEntry { Title = loc.Get("Menu_About"), ActionId = "help.about" }
            ]
        });
    }

    /// <summary>
    /// Separator entries carry only IsSeparator; no Title or ActionId is set on them.
    /// </summary>
    private static Ui.ShellMenuEntry Sep() => new() { IsSeparator = true };

    [RelayCommand]
    private async Task OpenSettingsAsync() => await _overlay.PushAsync<SettingsPage>();

    [RelayCommand]
    private async Task OpenMudAiHubAsync()
    {
        // Runs before the page is pushed, so whatever it records about the open report is in place
        // when the hub opens.
        UpdateActiveReportSession();
        await _overlay.PushAsync<MudAiHubPage>();
    }

    [RelayCommand]
    private async Task OpenPrintPreviewAsync()
    {
        UpdateActiveReportSession();
        await _overlay.PushAsync<PrintPreviewPage>();
    }

    /// <summary>Home menu: dashboard and sign-out; the purchase entry appears only while a trial is active (not once purchased).</summary>
    private List<Ui.ShellMenuEntry> BuildHomeMenuEntries(Localization.ILocalizationService loc)
    {
        // Dashboard is looked up through loc, but the Sign out and Purchase titles are literal
        // strings.
        var entries = new List<Ui.ShellMenuEntry>
        {
            new() { Title = loc.Get("Menu_Dashboard"), ActionId = "home.dashboard" },
            new() { Title = "Sign out", ActionId = "home.signout" }
        };

        // Set by RefreshAccountMenuAsync, so the purchase entry and its separator follow the last
        // license status fetched.
        if (ShowPurchaseLicenseMenu)
        {
            entries.Add(Sep());
            entries.Add(new Ui.ShellMenuEntry { Title = "Purchase license…", ActionId = "home.subscribe" });
        }

        return entries;
    }

    private async Task RefreshAccountMenuAsync()
    {
        var status = await _access.GetStatusAsync();
        // A trial that is active without a subscription gives true. A trial alongside an active
        // subscription gives false, and so does no active trial.
        ShowPurchaseLicenseMenu = status.IsTrialActive && !status.IsSubscriptionActive;
        // Rebuilt here because the Home entries are only read when the groups are built.
        RefreshMenuGroups();
    }

    [RelayCommand]
    private async Task OpenDashboardAsync() => await _overlay.PushAsync<DashboardPage>();

    private async Task ShowAiAnalysisAsync()
    {
        // Both a report and a well are needed, because the analysis and the history lookup use the
        // well id.
        if (_activeReport is null || _activeWell is null)
        {
            await ShellUi.AlertAsync("Mud AI", "Select a daily report first.", "OK");
            return;
        }

        // Tab edits are committed first so the analysis sees what is on screen. On an inventory
        // error the helper has already alerted the user.
        if (!await ApplyAllTabsToReportAsync())
        {
            return;
        }

        // Loads the well's full report history for the analyzer along with the current report.
        var history = await _reports.ListFullByWellAsync(_activeWell.Id);
        var report = await _ai.AnalyzeReportAsync(_activeWell, _activeReport, history);
        var summary = report.ExecutiveSummary;
        if (report.Insights.Count > 0)
        {
            // Only the first five insights are appended as bullets. With eight insights the alert
            // shows the executive summary, a blank line and five "• Title: Detail" lines.
            var lines = report.Insights.Take(5).Select(i => $"• {i.Title}: {i.Detail}");
            summary += "\n\n" + string.Join("\n", lines);
        }

        await ShellUi.AlertAsync("Mud AI Analysis", summary, "OK");
    }

    private async Task ApplyAiDraftAsync(VeldaNex.Core.AI.MudAiDraftKind kind)
    {
        // A locked report blocks applying drafts because the draft is written into the report. All
        // three failing cases show the same unlock message.
        if (_activeReport is null || _activeWell is null || IsReportLocked)
        {
            await ShellUi.AlertAsync("Mud AI", "Unlock the report to apply AI drafts.", "OK");
            return;
        }

        if (!await ApplyAllTabsToReportAsync())
        {
            return;
        }

        // Generates the draft and then writes its content into the in-memory report. Nothing is
        // persisted here.
        var result = await _ai.DraftAsync(kind, _activeWell, _activeReport);
        await _ai.ApplyDraftToReportAsync(kind, result.Content, _activeReport);
        // Every tab is reloaded from the changed report so the draft appears on screen. Otherwise
        // the next ApplyTo would overwrite it with the stale tab values.
        foreach (var tab in _tabs)
        {
            tab.Load(_activeReport, _activeWell);
        }

        // The user must still save, so the applied draft stays unsaved until then.
        await ShellUi.AlertAsync("Mud AI", $"{kind} applied. Review Remarks tab and save.", "OK");
    }

    [RelayCommand]
    private async Task OpenHandoverNotesAsync()
    {
        if (_activeReport is null || _activeWell is null)
        {
            await ShellUi.AlertAsync("Handover notes", "Select a daily report first.", "OK");
            return;
        }

        // Commits edits before the session update, so the handover page opens on the current tab
        // values.
        if (!await ApplyAllTabsToReportAsync())
        {
            return;
        }

        UpdateActiveReportSession();
        await _overlay.PushAsync<HandoverNotesPage>();
    }

    private async Task ShowAiDraftAsync(VeldaNex.Core.AI.MudAiDraftKind kind)
    {
        // Returns silently with no report or well, unlike the other AI paths, which alert.
        if (_activeReport is null || _activeWell is null)
        {
            return;
        }

        if (!await ApplyAllTabsToReportAsync())
        {
            return;
        }

        // The draft is only shown and never applied, so it is allowed on a locked report.
        var result = await _ai.DraftAsync(kind, _activeWell, _activeReport);
        // Two kinds get readable titles and any other kind falls back to its enum name. For
        // example, OutputSummary gives "Mud AI — Output summary".
        var title = kind switch
        {
            VeldaNex.Core.AI.MudAiDraftKind.OutputSummary => "Output summary",
            VeldaNex.Core.AI.MudAiDraftKind.CalvorixReadinessBrief => "CALVORIX readiness brief",
            _ => kind.ToString()
        };
        await ShellUi.AlertAsync($"Mud AI — {title}", result.Content, "OK");
    }

    [RelayCommand]
    private async Task OpenOutputHubAsync()
    {
        UpdateActiveReportSession();
        await _overlay.PushAsync<OutputHubPage>();
    }

    /// <summary>Commits tab edits into the open report.</summary>
    private async Task<bool> ApplyAllTabsAsync()
    {
        // With no report there is nothing to commit, so this reports success.
        // ApplyAllTabsToReportAsync returns false for the same case.
        if (_activeReport is null)
        {
            return true;
        }

        if (!await ApplyAllTabsToReportAsync())
        {
            return false;
        }

        // Runs only after every tab has written successfully, so the report number and context are
        // finalized on the complete report.
        ApplyOpenReportFields();
        return true;
    }

    private async Task<bool> PrepareOpenReportForExportAsync()
    {
        // With no report, no well, or a locked report, nothing is committed and true is returned.
        // The export then proceeds with the report as it already stands.
        if (_activeReport is null || _activeWell is null || IsReportLocked)
        {
            return true;
        }

        return await ApplyAllTabsAsync();
    }

    /// <summary>
    /// Returns false with no report or invalid inventory, and true once every tab has written into
    /// the active report.
    /// </summary>
    private async Task<bool> ApplyAllTabsToReportAsync(bool notifyInvalid = true)
    {
        if (_activeReport is null)
        {
            return false;
        }
        // Awaited before validation so the commit finishes before the inventory tab's state is
        // read.
        await BindingCommitHelper.CommitAsync(_overlay);

        // Inventory is checked before any tab writes. On an error no tab is applied and the report
        // is left as it was.
        var inventoryError = InventoryTab.GetValidationError();
        if (inventoryError is not null)
        {
            // Interactive callers get an alert. With notifyInvalid false, as an autosave path
            // would pass, only a diagnostic warning is logged.
            if (notifyInvalid)
            {
                await ShellUi.AlertAsync("Inventory", inventoryError, "OK");
            }
            else
            {
                AppDiagnostics.Warn("Inventory", $"Autosave paused: {inventoryError}");
            }

            return false;
        }

        foreach (var tab in _tabs)
        {
            // Each tab writes its fields into the same report object in _tabs order.
            tab.ApplyTo(_activeReport);
        }

        return true;
    }

    private void ApplyOpenReportFields()
    {
        if (_activeReport is null || _activeWell is null)
        {
            return;
        }

        // A non-numeric value leaves the existing number untouched. "12" sets ReportNumber to 12,
        // while "12a" or an empty box changes nothing.
        if (int.TryParse(MetaReportNo, out var repNo))
        {
            _activeReport.ReportNumber = repNo;
        }

        // Called after the tabs and the report number are applied, so it works on the fully
        // updated well and report.
        VeldaNex.Core.Services.ReportContextSync.FinalizeAfterTabsApply(_activeWell, _activeReport);
    }

    private void CaptureCleanFingerprint()
    {
        // Records a fingerprint of the report as it stands now, or null with no report, to compare
        // later edits against.
        _savedFingerprint = _activeReport is null
            ? null
            : global::App.Infrastructure.Sync.ReportChangeFingerprint.From(_activeReport);
    }
}
