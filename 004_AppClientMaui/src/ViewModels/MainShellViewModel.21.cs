/*
 * Runs the main shell's report commands: AI summary and draft generation, help, opening the output
 * folder, report-switch checks, cloud-sync toggling and report locking. The AI commands need both
 * currentReport and currentWell, and they stop if CommitPendingEditsAsync(true) returns false.
 * Results appear in ShellDialogs alerts. Locking saves the report through reportRepository, then
 * refreshes the outputs, status text and menu.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.AI;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;
using VeldaNex.Data;
using App.Bootstrap;
using App.Client.Maui.Views;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// 主窗口 ViewModel。
/// </summary>
public partial class MainShellViewModel : ObservableObject
{
    private async Task GenerateAiSummaryAsync()
    {
        if (currentReport is null || currentWell is null)
        {
            await ShellDialogs.ShowAlert("未生成", "请先导入作业任务并选择井。", "确定");
            return;
        }

        if (!await CommitPendingEditsAsync(true))
        {
            return;
        }

        var wellReports = await reportRepository.ListFullByWellAsync(currentWell.Id);
        var insights = await mudAiService.AnalyzeReportAsync(currentWell, currentReport, wellReports);
        var aiText = insights.ExecutiveSummary;
        // Up to five insights are added as bullet lines after the summary; with eight insights,
        // only the first five appear.
        if (insights.Insights.Count > 0)
        {
            var top = insights.Insights.Take(5).Select(i => $"• {i.Message}");
            aiText += Environment.NewLine + string.Join(Environment.NewLine, top);
        }
        await ShellDialogs.ShowAlert("汇总与 AI 分析", aiText, "确定");
    }

    private async Task GenerateDraftAsync(MudAiDraftKind kind)
    {
        if (currentReport is null || currentWell is null)
        {
            return;
        }

        if (!await CommitPendingEditsAsync(true)) return;

        var result = await mudAiService.DraftAsync(kind, currentWell, currentReport);
        // Draft kinds without their own label use the enum member's name.
        var label = kind switch
        {
            MudAiDraftKind.EnergyEfficiencySuggestions => "生产日报中的节能减排措施和降低能耗的合理建议",
            MudAiDraftKind.LongReport => "长报文",
            _ => kind.ToString()
        };
        await ShellDialogs.ShowAlert("AI 起草：" + label, result.Content, "确定");
    }

    private async Task OpenHelpAsync()
    {
        await shellOverlayService.PushAsync<HelpGuidePage>(null);
    }

    private static async Task OpenReportOutputDirectoryAsync()
    {
        var dir = DatabasePaths.DefaultDirectory;
        // The directory is ensured before it is opened. Only exceptions thrown by OpenFolder are
        // caught, and the alert shows them with the path.
        ReportOutputPaths.EnsureExists(dir);
        try
        {
            ReportOutputPaths.OpenFolder(dir);
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert("无法打开输出目录", dir + Environment.NewLine + ex.Message, "确定");
        }
    }

    private async Task<bool> ConfirmReportSwitchAsync(Guid reportId)
    {
        // No check is needed when no report is open or when switching to a different report.
        if (currentReport is null || currentReport.Id != reportId)
        {
            return true;
        }

        var stored = await reportRepository.GetAsync(reportId);
        // For the same report, this returns true when the stored copy is missing or its UpdatedAt
        // differs from the copy in memory, and false when they match.
        return stored is null || stored.UpdatedAt != currentReport.UpdatedAt;
    }

    private async Task OnCloudSyncToggledAsync()
    {
        await ApplyCloudSyncChangeAsync();
    }

    private async Task ToggleReportLockAsync()
    {
        if (currentReport is null)
        {
            await ShellDialogs.ShowAlert("未打开日报", "请先选择或新建一份日报。", "确定");
            return;
        }

        // IsReportLocked comes from the lock policy, so it can be true while the report's own
        // IsLocked is false. In that case the flag is cleared but nothing is saved.
        // pendingReportId is set to this report and passed to the policy below.
        if (IsReportLocked)
        {
            var wasLocked = currentReport.IsLocked;
            currentReport.IsLocked = false;
            currentReport.LockedAt = null;
            pendingReportId = currentReport.Id;
            if (wasLocked)
            {
                await reportRepository.SaveAsync(currentReport);
                await RefreshOutputsAsync();
            }
        }
        else
        {
            // The export runs first, so if it throws, the report is never marked locked or saved.
            await ExportReportAsync();
            currentReport.IsLocked = true;
            currentReport.LockedAt = DateTime.UtcNow;
            pendingReportId = null;
            await reportRepository.SaveAsync(currentReport);
            await RefreshOutputsAsync();
        }

        // The shown lock state is worked out again by the policy rather than copied from IsLocked.
        IsReportLocked = ReportOpenLockPolicy.ShouldOpenLocked(currentReport, pendingReportId, null);
        StatusBarText = BuildStatusText();
        RebuildMenu();
    }
}
