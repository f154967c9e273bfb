/*
 * Two import routines take a file the user picks, parse it into a well with its reports and store
 * it. If a saved well has the same name, the user chooses how to resolve the clash. Each then
 * reloads the workspace, opens the stored well and shows a summary. Both follow the same steps and
 * differ only in the picker's file type, the dialog title and the parser. One reads a well
 * exchange file directly; the other reads a MudPro file and may ask the user to choose a well
 * through PickWellAsync.
 */
using System.Linq;
using App.Bootstrap;
using App.Client.Maui;
using App.Client.Maui.Services;
using App.Core.Abstractions;
using App.Core.Commands;
using App.Core.Data;
using App.Core.Import;
using App.Infrastructure.Security;
using App.Mobile.Core.Models;
using App.Mobile.Core.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Import;
using VeldaNex.Core.WellFiles;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// The toolkit generates an ImportWellExchangeCommand property from this method, with the Async
    /// suffix dropped, for the UI to bind to.
    /// </summary>
    [RelayCommand]
    private async Task ImportWellExchangeAsync()
    {
        FileResult? pick = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.MudWell,
            PickerTitle = LocalizationManager.T("Pick_ImportWellsTitle"),
        });
        // A cancelled picker yields null, so nothing is parsed and no dialog is shown.
        if (pick is null)
            return;

        VeldaNexImportResult parsed;
        try
        {
            // Any parse exception becomes an alert with its message, and the import stops before
            // the repository is touched.
            parsed = VeldaNexExchangeService.ImportFile(pick.FullPath);
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert(LocalizationManager.T("Dialog_ImportWellsTitle"), ex.Message, LocalizationManager.T("Btn_OK"));
            return;
        }

        // Names match with surrounding spaces trimmed and case ignored, so " Alpha " and "alpha"
        // clash; if several stored wells match, only the first is used.
        var name = parsed.Well.Name.Trim();
        var existing = (await wellRepository.ListAsync()).FirstOrDefault(w =>
            string.Equals(w.Name.Trim(), name, StringComparison.OrdinalIgnoreCase));

        // Without a clash the well is added with no prompt.
        var action = WellImportConflictAction.Add;
        if (existing is not null)
        {
            int existingReports = await wellRepository.ReportCountAsync(existing.Id);
            // The prompt shows how many reports the existing well holds locally; choosing Cancel
            // stops before anything is stored.
            action = await overlayPickerService.PickImportConflictAsync(
                $"Well \"{name}\" already exists ({existingReports} report(s) saved locally).\nHow would you like to continue?");
            if (action == WellImportConflictAction.Cancel)
                return;
        }

        var outcome = await wellExchangeService.ImportParsedAsync(parsed, action);
        // A failed outcome, or one without a well, shows the service's error or a generic message
        // when the error is null.
        if (!outcome.Success || outcome.Well is null)
        {
            await ShellDialogs.ShowAlert(LocalizationManager.T("Dialog_ImportWellsTitle"), outcome.Error ?? LocalizationManager.T("Msg_ImportFailedGeneric"), LocalizationManager.T("Btn_OK"));
            return;
        }

        // The reload must run before the lookup so that Wells contains the stored well; if it is
        // still missing, the well is not opened, but the summary is shown anyway.
        await LoadWorkspaceAsync();
        var imported = Wells.FirstOrDefault(w => w.Id == outcome.Well.Id);
        if (imported is not null)
            await OpenWellAsync(imported);

        await ShellDialogs.ShowAlert(LocalizationManager.T("Dialog_ImportWellsTitle"),
            $"Imported \"{outcome.Well.Name}\" with {outcome.ReportCount} report(s). " +
            $"Source format: {outcome.SourceFormat}.",
            LocalizationManager.T("Btn_OK"));
    }

    private async Task ImportSoldeVanFileAsync()
    {
        FileResult? pick = await FilePicker.Default.PickAsync(new PickOptions
        {
            FileTypes = FilePickerTypes.MudPro,
            PickerTitle = LocalizationManager.T("Pick_ImportDataTitle"),
        });
        if (pick is null)
            return;

        VeldaNexImportResult parsed;
        try
        {
            // The parser gets PickWellAsync as a callback and uses it to ask the user which well
            // the data belongs to.
            parsed = await MudProImportService.ImportFileWithWellPickerAsync(pick.FullPath, PickWellAsync);
        }
        catch (MudProImportException ex)
        {
            // MudPro format errors and any other exception produce the same alert, and the import
            // stops.
            await ShellDialogs.ShowAlert(LocalizationManager.T("Dialog_ImportDataTitle"), ex.Message, LocalizationManager.T("Btn_OK"));
            return;
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert(LocalizationManager.T("Dialog_ImportDataTitle"), ex.Message, LocalizationManager.T("Btn_OK"));
            return;
        }

        // From here on the steps match the well exchange import: the clash check, the store, the
        // reload, opening the well and the summary.
        var name = parsed.Well.Name.Trim();
        var existing = (await wellRepository.ListAsync()).FirstOrDefault(w =>
            string.Equals(w.Name.Trim(), name, StringComparison.OrdinalIgnoreCase));

        var action = WellImportConflictAction.Add;
        if (existing is not null)
        {
            int existingReports = await wellRepository.ReportCountAsync(existing.Id);
            action = await overlayPickerService.PickImportConflictAsync(
                $"Well \"{name}\" already exists ({existingReports} report(s) saved locally).\nHow would you like to continue?");
            if (action == WellImportConflictAction.Cancel)
                return;
        }

        var outcome = await wellExchangeService.ImportParsedAsync(parsed, action);
        if (!outcome.Success || outcome.Well is null)
        {
            await ShellDialogs.ShowAlert(LocalizationManager.T("Dialog_ImportDataTitle"), outcome.Error ?? LocalizationManager.T("Msg_ImportFailedGeneric"), LocalizationManager.T("Btn_OK"));
            return;
        }

        await LoadWorkspaceAsync();
        var imported = Wells.FirstOrDefault(w => w.Id == outcome.Well.Id);
        if (imported is not null)
            await OpenWellAsync(imported);

        await ShellDialogs.ShowAlert(LocalizationManager.T("Dialog_ImportDataTitle"),
            $"Imported \"{outcome.Well.Name}\" with {outcome.ReportCount} report(s). " +
            $"Source format: {outcome.SourceFormat}.",
            LocalizationManager.T("Btn_OK"));
    }
}
