/*
 * Main either starts the UIKit app through AppDelegate or, when the --database-smoke-test argument
 * is present, runs a headless check of the packaged runtime and then exits. The check builds the
 * infrastructure services over a fresh temporary folder and runs its phases in a fixed order:
 * database save and reload, the sync queue, offline draft text, bundled files, then Excel and PDF
 * exports. Any failed check throws InvalidOperationException, which stops the later phases. Main
 * prints that exception and sets exit code 1, so a calling script can read the result from the
 * exit code and the PASSED marker lines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using App.Core;
using App.Core.Data;
using App.Core.Export;
using App.Infrastructure;
using App.Infrastructure.Data;
using App.Infrastructure.Sync;
using VeldaNex.Core.Excel;
using VeldaNex.Core.Services;
using VeldaNex.Data;
using Foundation;
using ObjCRuntime;
using UIKit;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;

namespace App.Client.Maui;

/// <summary>
/// Every phase shares one service provider and one temporary root, so later phases reuse the well,
/// report and draft made by earlier ones.
/// </summary>
internal static class MacDatabaseSmokeTest
{
    public static async Task RunAsync()
    {
        // Logging the architecture and the dynamic-code flag first means a failed run still shows
        // which runtime mode it was in.
        Console.WriteLine($"Database smoke test: process architecture={RuntimeInformation.ProcessArchitecture}; dynamic code supported={RuntimeFeature.IsDynamicCodeSupported}");
        // The run stops here, before any database work, when the runtime cannot generate or
        // interpret dynamic code.
        if (!RuntimeFeature.IsDynamicCodeSupported) { throw new InvalidOperationException("Mac Release requires interpreter support for Entity Framework."); }
        var totalStopwatch = System.Diagnostics.Stopwatch.StartNew();
        // Prints seconds since the start with one decimal, for example "Smoke phase 12.3s: bundled
        // files", so a slow phase shows up in the log.
        void Phase(string name)
        {
            Console.WriteLine($"Smoke phase {totalStopwatch.Elapsed.TotalSeconds:0.0}s: {name}");
        }
        // The GUID in "N" format is 32 hex digits with no dashes, which gives each run its own
        // folder and avoids clashes with leftovers or parallel runs.
        var root = Path.Combine(Path.GetTempPath(), $"mts-mac-database-smoke-{Guid.NewGuid():N}");
        // Saved before the try block so the finally block can put this value back whatever
        // happens.
        var previousDataDirectory = DatabasePaths.OverrideDirectory;
        try
        {
            Phase("database");
            // The SQLite provider is initialized here, before the first connection is opened.
            SQLitePCL.Batteries_V2.Init();
            // Because this await using sits inside the try block, the provider is disposed before
            // the finally block clears pools and deletes the folder.
            await using var services = new ServiceCollection().AddSoldeVanInfrastructure(root).BuildServiceProvider();
            // Both initializers run before any repository or queue call below.
            await services.GetRequiredService<SoldeVanDatabaseInitializer>().InitializeAsync();
            await services.GetRequiredService<SyncQueueInitializer>().InitializeAsync();
            var wells = services.GetRequiredService<IWellRepository>();
            var reports = services.GetRequiredService<IReportRepository>();
            var well = await wells.AddAsync(new VeldaNex.Core.Entities.Well { Name = "Mac release smoke test" });
            var report = await reports.CreateAsync(well.Id);
            report.Remarks = "Saved from the packaged Mac runtime";
            report.FenmeRix = new VeldaNex.Core.Entities.FenmeRixReportData();
            await reports.SaveAsync(report);
            var loadedWell = await wells.GetAsync(well.Id);
            var loadedReport = await reports.GetAsync(report.Id);
            // If loadedReport is null, the Remarks comparison is already true and short-circuits,
            // so FenmeRix is never read from null; the list must hold exactly the one new report.
            if (loadedWell?.Name != well.Name || loadedReport?.Remarks != report.Remarks || loadedReport.FenmeRix == null || (await reports.ListByWellAsync(well.Id)).Count != 1)
                throw new InvalidOperationException("Well/report save and reload did not preserve the report.");
            // A separate context from the factory; the count check below expects exactly the
            // single row added here.
            await using var queue = await services.GetRequiredService<IDbContextFactory<SyncQueueDbContext>>().CreateDbContextAsync();
            queue.Queue.Add(new SyncQueueEntry { Id = Guid.NewGuid(), EntityType = "report", EntityId = report.Id.ToString(), Action = "upsert", CreatedAtUtc = DateTime.UtcNow });
            await queue.SaveChangesAsync();
            if (await queue.Queue.CountAsync() != 1) throw new InvalidOperationException("Sync queue did not persist its entry.");

            Phase("offline sentence generation");
            var sentenceService = services.GetRequiredService<global::App.Core.AI.IMudAiService>();
            var draft = await sentenceService.DraftAsync(VeldaNex.Core.AI.MudAiDraftKind.MudProgram, well, report);
            // The draft must be non-empty, must contain the well name and must not be
            // cloud-enhanced, so only offline generation passes.
            if (string.IsNullOrWhiteSpace(draft.Content) || !draft.Content.Contains(well.Name) || draft.CloudEnhanced)
                throw new InvalidOperationException("Packaged offline sentence generation failed.");

            Phase("bundled files");
            var bundledTemplate = CalvorixTemplatePaths.BundledTemplatePath;
            // The file must exist, and the resolver must also pick this bundled path rather than
            // any other candidate.
            if (!File.Exists(bundledTemplate) || CalvorixTemplatePaths.ResolveTemplate() != bundledTemplate) throw new InvalidOperationException($"Bundled CALVORIX template was not found: {bundledTemplate}");
            foreach (var resource in new[]
            {
                "UnitSetting.xml",
                "engineering/drilling-constants.json"
            })
            {
                var path = VeldaNex.Core.WellFiles.VeldaNexResourceLibrary.Resolve(resource);
                // The ordinal prefix check confirms the resolved file lies under the bundled root,
                // not in some other location.
                if (!File.Exists(path) || !path.StartsWith(VeldaNex.Core.WellFiles.VeldaNexResourceLibrary.BundledRoot, StringComparison.Ordinal))
                    throw new InvalidOperationException($"Bundled reference file was not found: {resource} ({path})");
            }
            if (VeldaNex.Core.AppBundlePaths.FindFile("resources/VeldaNex/VeldaNex-Users-Manual.pdf") == null)
                throw new InvalidOperationException("Bundled user manual was not found.");

            Phase("CALVORIX Excel export");
            var exports = services.GetRequiredService<IReportExportService>();
            var excel = await exports.ExportCalvorixExcelAsync(report, well, Path.Combine(root, "calvorix", "report.xlsx"));
            // A result under 1000 bytes counts as a failure even when Success is true.
            if (!excel.Success || excel.FilePath == null || new FileInfo(excel.FilePath).Length < 1000)
                throw new InvalidOperationException($"Packaged CALVORIX Excel export failed: {excel.Error}");
            Phase("Report PDF export without Office");
            var pdf = await exports.ExportPdfAsync(report, well, Path.Combine(root, "calvorix-pdf", "report.pdf"));
            if (!pdf.Success || pdf.FilePath == null || new FileInfo(pdf.FilePath).Length < 1000)
                throw new InvalidOperationException($"Report PDF export failed without Office: {pdf.Error}");
            Phase("daily, recap and handover PDF export");
            // QuestPDF settings are process-wide statics, so the old value is saved and restored
            // in the finally block below.
            var originalUseEnvironmentFonts = QuestPDF.Settings.UseEnvironmentFonts;
            try
            {
                // With environment fonts off, the PDFs can only use fonts that ship with the app,
                // and the Lato check below proves that one was embedded.
                QuestPDF.Settings.UseEnvironmentFonts = false;
                var dailyPath = Path.Combine(root, "daily.pdf");
                var recapPath = Path.Combine(root, "recap.pdf");
                var handoverPath = Path.Combine(root, "handover.pdf");
                VeldaNex.Core.Export.ReportPdfExporter.ExportDailyReport(well, report, dailyPath);
                VeldaNex.Core.Export.ReportPdfExporter.ExportRecap(RecapEngine.Build(well, [report]), recapPath);
                VeldaNex.Core.Export.HandoverNotesExporter.ExportPdf(well, report, draft.Content, "Packaged font verification.", handoverPath);
                foreach (var exportedPdf in new[] { dailyPath, recapPath, handoverPath })
                {
                    var bytes = await File.ReadAllBytesAsync(exportedPdf);
                    // Math.Min keeps GetString in range for files shorter than five bytes; "%PDF-"
                    // is the standard PDF file signature.
                    var header = Encoding.ASCII.GetString(bytes, 0, Math.Min(5, bytes.Length));
                    if (bytes.Length < 1000 || header != "%PDF-") throw new InvalidOperationException($"Packaged PDF export failed: {Path.GetFileName(exportedPdf)} ({bytes.Length} bytes, header '{header}')");
                    // Latin1 turns each byte into exactly one character, so a plain text search
                    // over the whole file finds the font name wherever it is stored.
                    if (!Encoding.Latin1.GetString(bytes).Contains("Lato", StringComparison.Ordinal))
                        throw new InvalidOperationException($"Packaged PDF does not embed the bundled Lato font: {Path.GetFileName(exportedPdf)}");
                }
            }
            finally { QuestPDF.Settings.UseEnvironmentFonts = originalUseEnvironmentFonts; }
            // These markers are printed only after every check above has passed.
            Console.WriteLine("MAC_REPORTING_SMOKE_TEST_PASSED: offline sentences, bundled CALVORIX template and reference files, CALVORIX Excel, report PDF and daily/recap/handover PDFs without system fonts or Office.");
            Console.WriteLine("MAC_DATABASE_SMOKE_TEST_PASSED: initialize, create, save, reload, list, sync queue.");
        }
        finally
        {
            DatabasePaths.OverrideDirectory = previousDataDirectory;
            // Clearing the pools closes cached connections that would otherwise hold the database
            // files open and make the delete fail.
            SqliteConnection.ClearAllPools();
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }
}

public class Program
{
    // This is the main entry point of the application.
    static void Main(string[] args)
    {
        // The flag must match exactly, including case.
        if (args.Contains("--database-smoke-test", StringComparer.Ordinal))
        {
            try
            {
                // Blocks Main until the test ends; GetResult rethrows the original exception, not
                // an AggregateException.
                Task.Run(MacDatabaseSmokeTest.RunAsync).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                // Exit code 1 marks failure for the caller, and the return below skips
                // UIApplication.Main, so no UI ever starts.
                Environment.ExitCode = 1;
            }
            return;
        }

        // if you want to use a different Application Delegate class from "AppDelegate"
        // you can specify it here.
        UIApplication.Main(args, null, typeof(AppDelegate));
    }
}
