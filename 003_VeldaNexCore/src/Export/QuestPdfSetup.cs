/*
 * Applies the QuestPDF settings once per process, under a lock, including an optional extra fonts
 * folder.
 */
using System;
using QuestPDF.Infrastructure;

namespace VeldaNex.Core.Export;

public static class QuestPdfSetup
{
    private static readonly object SyncRoot = new();
    private static bool configured;

    public static void Configure()
    {
        lock (SyncRoot)
        {
            if (configured)
                return;

            QuestPDF.Settings.License = LicenseType.Community;
            var dir = AppBundlePaths.FindDirectory(Var.FontsFolder);
            // The fonts folder is added only if it is found, lies outside AppContext.BaseDirectory
            // by an ordinal prefix check, and is not already listed.
            if (dir is not null && !dir.StartsWith(AppContext.BaseDirectory, StringComparison.Ordinal)
                && !QuestPDF.Settings.FontDiscoveryPaths.Contains(dir))
                QuestPDF.Settings.FontDiscoveryPaths.Add(dir);

            // Set even when no fonts folder was found, so later calls return early and do not
            // search again.
            configured = true;
        }
    }
}
