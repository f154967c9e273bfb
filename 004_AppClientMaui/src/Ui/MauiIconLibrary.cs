/*
 * Maps logical toolbar icon names to image files and resolves them on disk. Get looks the name up
 * in a fixed table, or builds toolbar_<name>.png for unknown names, prefers a _light variant when
 * the light theme is active, and passes the file name to ResolveIconPath, which searches a short
 * list of folders in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Maui.Controls;
using App.Client.Maui.Services;

namespace App.Client.Maui.Ui;

/// <summary>Toolbar icon file names (*.png under Resources/Images).</summary>
public static class MauiIconLibrary
{
    private static readonly Dictionary<string, string> ToolbarFiles = new(StringComparer.OrdinalIgnoreCase)
    {
        ["New"] = "toolbar_new.png",
        ["Open"] = "toolbar_open.png",
        ["Save"] = "toolbar_save.png",
        ["Lock"] = "toolbar_lock.png",
        ["Unlock"] = "toolbar_unlock.png",
        ["Output"] = "toolbar_output.png",
        ["Copy"] = "toolbar_copy.png",
        ["PrintPreview"] = "toolbar_print_preview.png",
        ["Print"] = "toolbar_print.png",
        ["Calculate"] = "toolbar_calculate.png",
        ["CalcBolt"] = "icon_calculate.png",
        ["Question"] = "icon_question.png",
        ["TubularDatabase"] = "icon_tubular.png",
        ["AdjustLength"] = "icon_adjust_length.png",
    };

    public static ImageSource Get(string logicalName)
    {
        // Lookup ignores case, so "save" and "SAVE" both map to toolbar_save.png; an unknown name
        // such as "Zoom" becomes toolbar_zoom.png.
        if (!ToolbarFiles.TryGetValue(logicalName, out var fileName))
            fileName = "toolbar_" + logicalName.ToLowerInvariant() + ".png";

        if (MudAppTheme.IsLight(MudAppTheme.Current))
        {
            var lightName = Path.GetFileNameWithoutExtension(fileName) + "_light.png";
            var lightPath = ResolveIconPath(lightName);
            // The light variant is used only if the resolved path names an existing file;
            // otherwise the default icon is resolved instead.
            if (File.Exists(lightPath))
                return ImageSource.FromFile(lightPath);
        }

        return ImageSource.FromFile(ResolveIconPath(fileName));
    }

    private static string ResolveIconPath(string fileName)
    {
        foreach (var root in SearchDirectories())
        {
            var exact = Path.Combine(root, fileName);
            if (File.Exists(exact))
                return exact;

            // When there is no exact match, any stem*.png in the same folder counts, except
            // stem_*.png, which names another icon; the largest file wins.
            var stem = Path.GetFileNameWithoutExtension(fileName);
            var variant = Directory
                .GetFiles(root, stem + "*.png", SearchOption.TopDirectoryOnly)
                .Where(f => Path.GetFileName(f).ElementAtOrDefault(stem.Length) != '_')
                .OrderByDescending(f => new FileInfo(f).Length)
                .FirstOrDefault();
            if (variant is not null)
                return variant;
        }

        // With no match in any folder the bare file name is returned unchanged.
        return fileName;
    }

    private static IEnumerable<string> SearchDirectories()
    {
        yield return AppContext.BaseDirectory;

        // The second folder lies four levels above the base directory under Resources/Images and
        // is searched only when it exists; the Documents-based folder is added only on Windows.
        var repo = Path.GetFullPath(Path.Combine(
            AppContext.BaseDirectory,
            "..",
            "..",
            "..",
            "..",
            "Resources",
            "Images"));
        if (Directory.Exists(repo))
            yield return repo;

        if (!OperatingSystem.IsWindows())
            yield break;

        var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        var fromDocs = Path.Combine(
            documents,
            "0MYSOFTWARES0",
            "VeldaNex",
            "src",
            "App.Client.Maui",
            "Resources",
            "Images");
        if (Directory.Exists(fromDocs))
            yield return fromDocs;
    }
}
