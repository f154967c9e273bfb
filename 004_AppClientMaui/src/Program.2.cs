/*
 * Runs either the packaged database and reporting smoke test, when the arguments contain
 * "--database-smoke-test", or the normal UIKit app with AppDelegate as its delegate. The smoke
 * test builds the infrastructure services over a fresh temporary folder and initializes the
 * database and sync queue. It then saves and reloads a well and report, queues one sync entry,
 * drafts offline text and checks bundled files. Last it runs the Excel and PDF exports, throwing
 * InvalidOperationException at the first mismatch. Success prints two pass markers; any exception
 * is written to stderr and sets exit code 1.
 */
using App.Core.AI;
using App.Core.Data;
using App.Core.Export;
using App.Infrastructure.Data;
using App.Infrastructure.DependencyInjection;
using App.Infrastructure.Sync;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using VeldaNex.Core.Entities;
using UIKit;

namespace App.Client.Maui;

public class Program
{
    static void Main(string[] args)
    {
        if (args.Contains("--database-smoke-test", StringComparer.Ordinal))
        {
            try
            {
                // Task.Run keeps the async test off the caller's context, and
                // GetAwaiter().GetResult() blocks Main until it ends, rethrowing the first
                // exception unwrapped rather than as an AggregateException.
                Task.Run(MacDatabaseSmokeTest.RunAsync).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                Environment.ExitCode = 1;
            }
            // Returning here means UIApplication.Main never runs, so a smoke test never starts the
            // UI.
            return;
        }

        UIApplication.Main(args, null, typeof(AppDelegate));
    }
}

internal static class MacDatabaseSmokeTest
{
    public static async Task RunAsync()
    {
        Console.WriteLine($"Database smoke test: process architecture={System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture}; dynamic code supported={System.Runtime.CompilerServices.RuntimeFeature.IsDynamicCodeSupported}");
        // Stops early when the runtime cannot run dynamic code, before any database work begins.
        if (!System.Runtime.CompilerServices.RuntimeFeature.IsDynamicCodeSupported)
            throw new InvalidOperationException("Mac Release requires interpreter support for Entity Framework.");
        var clock = System.Diagnostics.Stopwatch.StartNew();
        // Prints elapsed seconds to one decimal, so 2.34 s of run time shows as "Smoke phase 2.3s:
        // database".
        void Phase(string name) => Console.WriteLine($"Smoke phase {clock.Elapsed.TotalSeconds:0.0}s: {name}");
        // The "N" format gives 32 hex digits with no hyphens, so each run gets its own empty
        // folder.
        var root = Path.Combine(Path.GetTempPath(), $"mts-mac-database-smoke-{Guid.NewGuid():N}");
        // Saved so the finally block can put the data directory override back after the run.
        var previousDataDirectory = VeldaNex.Data.DatabasePaths.OverrideDirectory;
        try
        {
            Phase("database");
            // Registers the native SQLite provider; it must run before the first connection opens.
            SQLitePCL.Batteries_V2.Init();
            // The provider is disposed when the method leaves this scope, after the finally
            // block's cleanup has been queued behind it.
            await using var services = new ServiceCollection().AddSoldeVanInfrastructure(root, outputDirectory: null).BuildServiceProvider();
            // Both initializers must finish before any repository or queue context is used.
            await services.GetRequiredService<SoldeVanDatabaseInitializer>().InitializeAsync();
            await services.GetRequiredService<SyncQueueInitializer>().InitializeAsync();
            var wells = services.GetRequiredService<IWellRepository>();
            var reports = services.GetRequiredService<IReportRepository>();
            var well = await wells.AddAsync(new Well { Name = "Mac release smoke test" });
            var report = await reports.CreateAsync(well.Id);
            report.Remarks = "Saved from the packaged Mac runtime";
            report.FenmeRix = new FenmeRixReportData();
            await reports.SaveAsync(report);
            var loadedWell = await wells.GetAsync(well.Id);
            var loadedReport = await reports.GetAsync(report.Id);
            // A null reload fails the Remarks comparison first, so FenmeRix is only read on a
            // loaded report; listing must find exactly one report for the new well.
            if (loadedWell?.Name != well.Name || loadedReport?.Remarks != report.Remarks || loadedReport.FenmeRix is null
                || (await reports.ListByWellAsync(well.Id)).Count != 1)
                throw new InvalidOperationException("Well/report save and reload did not preserve the report.");

            // The queue context comes from its own factory, so the count below reads back what was
            // actually stored; the folder is fresh, so exactly one row is expected.
            await using var queue = await services.GetRequiredService<IDbContextFactory<SyncQueueDbContext>>().CreateDbContextAsync();
            queue.Queue.Add(new SyncQueueEntry { Id = Guid.NewGuid(), EntityType = "report", EntityId = report.Id.ToString(), Action = "upsert", CreatedAtUtc = DateTime.UtcNow });
            await queue.SaveChangesAsync();
            if (await queue.Queue.CountAsync() != 1)
                throw new InvalidOperationException("Sync queue did not persist its entry.");

            Phase("offline sentence generation");
            var draft = await services.GetRequiredService<IMudAiService>().DraftAsync(VeldaNex.Core.AI.MudAiDraftKind.DailySummary, well, report);
            // The draft must be non-blank, name the well and come from the offline path rather
            // than a cloud enhancement.
            if (string.IsNullOrWhiteSpace(draft.Content) || !draft.Content.Contains(well.Name) || draft.CloudEnhanced)
                throw new InvalidOperationException("Packaged offline sentence generation failed.");

            Phase("bundled files");
            var calvorixTemplate = VeldaNex.Core.Excel.CalvorixTemplatePaths.BundledTemplatePath;
            // Template resolution must return the bundled path itself, not some other copy found
            // first.
            if (!File.Exists(calvorixTemplate) || VeldaNex.Core.Excel.CalvorixTemplatePaths.ResolveTemplate() != calvorixTemplate)
                throw new InvalidOperationException($"Bundled CALVORIX template was not found: {calvorixTemplate}");
            foreach (var relative in new[] { "UnitSetting.xml", "engineering/drilling-constants.json" })
            {
                var path = VeldaNex.Core.WellFiles.VeldaNexResourceLibrary.Resolve(relative);
                // Each resolved path must lie under the bundled root, compared ordinally.
                if (!File.Exists(path) || !path.StartsWith(VeldaNex.Core.WellFiles.VeldaNexResourceLibrary.BundledRoot, StringComparison.Ordinal))
                    throw new InvalidOperationException($"Bundled reference file was not found: {relative} ({path})");
            }
            if (VeldaNex.Core.AppBundlePaths.FindFile("resources/VeldaNex/VeldaNex-Users-Manual.pdf") == null)
                throw new InvalidOperationException("Bundled user manual was not found.");

            Phase("CALVORIX Excel export");
            var exports = services.GetRequiredService<IReportExportService>();
            var excel = await exports.ExportCalvorixExcelAsync(report, well, Path.Combine(root, "calvorix", "report.xlsx"), includeAttachments: true);
            // An export under 1,000 bytes counts as a failure even when it reports success.
            if (!excel.Success || excel.FilePath is null || new FileInfo(excel.FilePath).Length < 1_000)
                throw new InvalidOperationException("Packaged CALVORIX Excel export failed: " + excel.Error);
            if (OperatingSystem.IsMacCatalyst())
            {
                Phase("CALVORIX PDF export reports Windows requirement");
                var pdfNative = await exports.ExportPdfAsync(report, well, Path.Combine(root, "calvorix-pdf", "report.pdf"), includeAttachments: true);
                // On Mac Catalyst the CALVORIX PDF export must fail, and its error must say "requires
                // Windows"; a success also fails the test.
                if (pdfNative.Success || pdfNative.Error?.Contains("requires Windows", StringComparison.Ordinal) != true)
                    throw new InvalidOperationException("Unexpected Mac CALVORIX PDF result: " + pdfNative.Error);
            }

            Phase("daily, recap and handover PDF export");
            var systemFonts = QuestPDF.Settings.UseEnvironmentFonts;
            try
            {
                // Prove the bundled Lato typeface, not macOS system-font discovery.
                QuestPDF.Settings.UseEnvironmentFonts = false;
                var dailyPdf = Path.Combine(root, "daily.pdf");
                var recapPdf = Path.Combine(root, "recap.pdf");
                var handoverPdf = Path.Combine(root, "handover.pdf");
                VeldaNex.Core.Export.ReportPdfExporter.ExportDailyReport(well, report, dailyPdf);
                // The recap is built from a one-report list holding only the saved report.
                var recap = VeldaNex.Core.Services.RecapEngine.Build(well, [report]);
                VeldaNex.Core.Export.ReportPdfExporter.ExportRecap(recap, recapPdf);
                VeldaNex.Core.Export.HandoverNotesExporter.ExportPdf(well, report, draft.Content, "Packaged font verification.", handoverPdf);
                foreach (var path in new[] { dailyPdf, recapPdf, handoverPdf })
                {
                    var bytes = await File.ReadAllBytesAsync(path);
                    // Math.Min keeps the read inside short files; a 3-byte file yields a
                    // 3-character header and fails the check.
                    var header = System.Text.Encoding.ASCII.GetString(bytes, 0, Math.Min(5, bytes.Length));
                    if (bytes.Length < 1_000 || header != "%PDF-")
                        throw new InvalidOperationException($"Packaged PDF export failed: {Path.GetFileName(path)} ({bytes.Length} bytes, header '{header}')");
                    // Text is flate-compressed; verify the font resource was
                    // actually embedded instead of silently falling back.
                    if (!System.Text.Encoding.Latin1.GetString(bytes).Contains("Lato", StringComparison.Ordinal))
                        throw new InvalidOperationException($"Packaged PDF does not embed the bundled Lato font: {Path.GetFileName(path)}");
                }
            }
            finally
            {
                // Restores the font setting even when an export or check above throws.
                QuestPDF.Settings.UseEnvironmentFonts = systemFonts;
            }

            Console.WriteLine("MAC_REPORTING_SMOKE_TEST_PASSED: offline sentences, bundled CALVORIX template and reference files, CALVORIX Excel/PDF and daily/recap/handover PDFs without system fonts.");
            Console.WriteLine("MAC_DATABASE_SMOKE_TEST_PASSED: initialize, create, save, reload, list, sync queue.");
        }
        finally
        {
            // The cleanup runs on success and failure alike.
            VeldaNex.Data.DatabasePaths.OverrideDirectory = previousDataDirectory;
            // Releases pooled SQLite connections so the database files are no longer held open
            // before the folder is deleted.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            // The delete is recursive, removing the database, queue and export files together.
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }
}
