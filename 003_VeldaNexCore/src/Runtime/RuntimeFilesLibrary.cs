/*
 * Resolves the Runtime Files folder and its subfolders from the executable's location, and
 * provisions a portable .NET runtime into it. Every path property recomputes FilesRoot on each
 * read, so results follow whichever candidate folder exists at that moment. EnsurePresentAsync
 * drives provisioning in order: it creates the layout, then returns early if the executable
 * exists, if downloading is off, or if no network is reported. Otherwise it fetches the install
 * script, runs it once per component through PowerShell, and writes a manifest only once the
 * executable is found. Errors in the download and install steps, cancellation included, become
 * messages in the returned result instead of exceptions.
 */
using System.Diagnostics;
using System.Net.Http;

namespace VeldaNex.Core.Runtime;

/// <summary>
/// Locates and provisions the "Runtime Files" folder. That folder holds
/// the portable .NET runtime, NuGet packages, installers, dependencies
/// and scripts shipped alongside the app.
/// </summary>
public static class RuntimeFilesLibrary
{
    /// <summary>
    /// Absolute path of the Runtime Files folder, resolved by probing the
    /// executable's directory first, then one and two folders up from it.
    /// </summary>
    public static string FilesRoot
    {
        get
        {
            var baseDirectory = AppContext.BaseDirectory;
            // With BaseDirectory C:\App\bin\, the probe order is C:\App\bin\<Folder>,
            // C:\App\<Folder>, then C:\<Folder>. GetFullPath collapses the ".." segments so
            // returned paths are clean.
            string[] candidates =
            [
                Path.Combine(baseDirectory, RuntimeFilesNames.Folder),
                Path.GetFullPath(Path.Combine(baseDirectory, "..", RuntimeFilesNames.Folder)),
                Path.GetFullPath(Path.Combine(baseDirectory, "..", "..", RuntimeFilesNames.Folder)),
            ];

            foreach (var candidate in candidates)
            {
                if (Directory.Exists(candidate))
                    return candidate;
            }

            // Fall back to the portable layout even when nothing is on
            // disk, so error messages point somewhere sensible.
            return Path.Combine(baseDirectory, RuntimeFilesNames.Folder);
        }
    }

    /// <summary>The folder holding the portable .NET runtime.</summary>
    public static string DotnetRoot => Path.Combine(FilesRoot, RuntimeFilesNames.DotnetFolder);

    /// <summary>The local NuGet package source used by generated apps.</summary>
    public static string NugetRoot => Path.Combine(FilesRoot, RuntimeFilesNames.NugetFolder);

    /// <summary>The folder holding local app installers.</summary>
    public static string InstallersRoot => Path.Combine(FilesRoot, RuntimeFilesNames.InstallersFolder);

    /// <summary>The legacy folder holding app dependency assemblies.</summary>
    public static string DllsRoot => Path.Combine(FilesRoot, RuntimeFilesNames.DllsFolder);

    /// <summary>The folder holding one-time provisioning scripts.</summary>
    public static string ScriptsRoot => Path.Combine(FilesRoot, RuntimeFilesNames.ScriptsFolder);

    /// <summary>Full path to the portable runtime's dotnet executable, or
    /// null when the folder has not been provisioned.</summary>
    public static string? DotnetExecutable
    {
        get
        {
            // Only the executable name for the current OS is checked, so a provisioned folder
            // holding just the other platform's binary still yields null.
            if (OperatingSystem.IsWindows())
            {
                var windowsExecutable = Path.Combine(DotnetRoot, RuntimeFilesNames.DotnetWindowsExecutable);
                return File.Exists(windowsExecutable) ? windowsExecutable : null;
            }

            var executable = Path.Combine(DotnetRoot, RuntimeFilesNames.DotnetUnixExecutable);
            return File.Exists(executable) ? executable : null;
        }
    }

    /// <summary>True when the portable runtime is present and usable.</summary>
    public static bool IsReady => DotnetExecutable != null;

    /// <summary>
    /// Creates the folder layout and provisions the portable .NET
    /// runtime if it is not there yet. When the machine is offline the
    /// folders are still created and a clear result is returned instead
    /// of a thrown exception.
    /// </summary>
    public static async Task<RuntimeFilesSyncResult> EnsurePresentAsync(
        bool downloadIfMissing = true,
        CancellationToken cancellationToken = default)
    {
        var messages = new List<string>();

        // CreateDirectory does nothing for folders that already exist, so repeated calls are
        // harmless. These calls sit outside the try, so an I/O or permission error here propagates
        // to the caller.
        Directory.CreateDirectory(FilesRoot);
        Directory.CreateDirectory(DotnetRoot);
        Directory.CreateDirectory(NugetRoot);
        Directory.CreateDirectory(InstallersRoot);
        Directory.CreateDirectory(DllsRoot);
        Directory.CreateDirectory(ScriptsRoot);

        // An already provisioned runtime short-circuits the rest, so later calls touch neither the
        // network nor the manifest.
        if (IsReady)
        {
            messages.Add($"Portable {RuntimeFilesNames.DotnetVersion} runtime is ready at {DotnetExecutable}.");
            return new RuntimeFilesSyncResult(Ready: true, messages);
        }

        if (!downloadIfMissing)
        {
            messages.Add("The portable runtime has not been provisioned yet.");
            return new RuntimeFilesSyncResult(Ready: false, messages);
        }

        // This only reports that some network interface is up, not that the download host is
        // reachable. A false positive surfaces later as the HTTP error message from the catch
        // below.
        if (!HasInternetAccess())
        {
            messages.Add("No internet connection is available to download the portable runtime. The folder layout is ready.");
            return new RuntimeFilesSyncResult(Ready: false, messages);
        }

        try
        {
            await DownloadInstallScriptAsync(cancellationToken).ConfigureAwait(false);
            // IsReady is checked again because the script can exit with code 0 without leaving the
            // expected executable. On non-Windows InstallDotnetRuntimeAsync returns false, which
            // also leads to the message below.
            if (await InstallDotnetRuntimeAsync(cancellationToken).ConfigureAwait(false) && IsReady)
            {
                messages.Add($"Portable {RuntimeFilesNames.DotnetVersion} runtime downloaded.");
                // If writing the manifest throws, the catch returns Ready false even though the
                // runtime is already on disk.
                await WriteManifestAsync(cancellationToken).ConfigureAwait(false);
                return new RuntimeFilesSyncResult(Ready: true, messages);
            }

            messages.Add("The installer finished but no dotnet executable was found under the runtime folder.");
            return new RuntimeFilesSyncResult(Ready: false, messages);
        }
        catch (Exception ex)
        {
            // OperationCanceledException also lands here, so a cancelled call returns a message
            // rather than throwing.
            messages.Add(ex.Message);
            return new RuntimeFilesSyncResult(Ready: false, messages);
        }
    }

    private static bool HasInternetAccess()
    {
        try
        {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }
        catch
        {
            // Any failure to query network interfaces is treated as offline.
            return false;
        }
    }

    private static async Task DownloadInstallScriptAsync(CancellationToken cancellationToken)
    {
        var scriptPath = Path.Combine(ScriptsRoot, RuntimeFilesNames.DotnetInstallScriptWindows);
        // A script already in the Scripts folder is reused without checking its contents, so only
        // the first run downloads it.
        if (File.Exists(scriptPath))
            return;

        using var http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
        // A non-success HTTP status throws here, and EnsurePresentAsync turns that into a message.
        var bytes = await http.GetByteArrayAsync(RuntimeFilesNames.DotnetInstallScriptWindowsUrl, cancellationToken)
            .ConfigureAwait(false);
        await File.WriteAllBytesAsync(scriptPath, bytes, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Runs the dotnet-install script from the Scripts folder once for
    /// each runtime component.
    /// </summary>
    private static async Task<bool> InstallDotnetRuntimeAsync(CancellationToken cancellationToken)
    {
        // Only the PowerShell script path exists, so other platforms always report that no runtime
        // was installed.
        if (!OperatingSystem.IsWindows())
            return false;

        var windowsScript = Path.Combine(ScriptsRoot, RuntimeFilesNames.DotnetInstallScriptWindows);
        if (!File.Exists(windowsScript))
            return false;

        (string Runtime, string Channel)[] installs =
        [
            (RuntimeFilesNames.DotnetDefaultComponent, RuntimeFilesNames.DotnetChannel),
            (RuntimeFilesNames.DotnetDesktopRuntime, RuntimeFilesNames.DotnetChannel),
            (RuntimeFilesNames.DotnetAspNetCoreRuntime, RuntimeFilesNames.DotnetChannel),
            (RuntimeFilesNames.DotnetSharedRuntime, RuntimeFilesNames.DotnetChannel),
        ];

        // Components install in array order into the same InstallDir. The first start failure or
        // non-zero exit stops the loop and leaves earlier components in place.
        foreach (var (runtime, channel) in installs)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Paths are quoted so spaces in the install location survive. The Bypass execution
            // policy applies only to this PowerShell session.
            var arguments =
                $"-NoProfile -ExecutionPolicy Bypass -File \"{windowsScript}\" " +
                $"-InstallDir \"{DotnetRoot}\" -Channel {channel}";
            // When a component value is null or empty, -Runtime is left out and the script runs
            // with only the channel and install directory.
            if (!string.IsNullOrEmpty(runtime))
                arguments += " -Runtime " + runtime;

            var startInfo = new ProcessStartInfo
            {
                FileName = "powershell.exe",
                Arguments = arguments,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            // Process.Start returns null when no new process is started, and that counts as a
            // failed install.
            using var process = Process.Start(startInfo);
            if (process == null)
                return false;
            // Cancelling throws out of the wait but does not stop the PowerShell process, which
            // keeps running.
            await process.WaitForExitAsync(cancellationToken).ConfigureAwait(false);
            if (process.ExitCode != 0)
                return false;
        }

        return true;
    }

    private static async Task WriteManifestAsync(CancellationToken cancellationToken)
    {
        // Records the install time as a UTC round-trip "O" string plus the version and kind
        // constants. Any existing manifest.json in FilesRoot is overwritten.
        var manifest = new
        {
            updatedAt = DateTime.UtcNow.ToString("O"),
            dotnetVersion = RuntimeFilesNames.DotnetVersion,
            runtimeKind = RuntimeFilesNames.DotnetRuntimeKind
        };

        var json = System.Text.Json.JsonSerializer.Serialize(manifest, new System.Text.Json.JsonSerializerOptions
        {
            WriteIndented = true
        });
        await File.WriteAllTextAsync(Path.Combine(FilesRoot, "manifest.json"), json, cancellationToken).ConfigureAwait(false);
    }
}
