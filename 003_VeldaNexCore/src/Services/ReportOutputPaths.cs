using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

// ==========================================================
// ARQUIVO        : ReportOutputPaths.cs
// PROJETO        : src/VeldaNex.Core
// FUNÇÃO         : Resolve pasta de exportação (pasta do poço ou Documents/Desktop).
// DEPENDÊNCIAS   : System.IO; Well.
// ==========================================================
public static class ReportOutputPaths
{
    /// <summary>
    /// Appended under Documents on Apple and Android so exports stay inside the app's own folder.
    /// </summary>
    public const string VeldaNexExportSubfolder = "VeldaNex Export";

    public static string DefaultOutputRoot
    {
        get
        {
            // iOS, Mac e Android: Documents; demais plataformas: Desktop.
            if (IsApplePlatform() || OperatingSystem.IsAndroid())
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    AppTexts.ConfigFolderName,
                    VeldaNexExportSubfolder);
            }

            // The literal matches VeldaNexExportSubfolder; changing one without the other
            // splits the desktop and mobile folder names.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                "VeldaNex Export");
        }
    }

    public static string ResolveForWell(Well well, string? globalDefaultDirectory)
    {
        // A folder set on the well wins outright and is used as is, with no well-name subfolder
        // added.
        if (!string.IsNullOrWhiteSpace(well.OutputDirectory))
        {
            return well.OutputDirectory.Trim();
        }

        if (!string.IsNullOrWhiteSpace(globalDefaultDirectory))
        {
            // The global default gets a per-well subfolder so several wells can share one root.
            return Path.Combine(globalDefaultDirectory.Trim(), Sanitize(well.Name));
        }

        // Android não tem pasta Desktop compartilhada; usa Documents/VeldaNex.
        string root = IsApplePlatform() || OperatingSystem.IsAndroid()
            ? Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                AppTexts.ConfigFolderName,
                VeldaNexExportSubfolder)
            : Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        // The fallback adds both a well subfolder and an output label folder, unlike the
        // global-default branch.
        return Path.Combine(root, Sanitize(well.Name), WellTexts.OutputFolderLabel);
    }

    /// <summary>
    /// Valida se o caminho pode ser criado no disco.
    /// </summary>
    public static bool IsUsableDirectoryPath(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return false;
        }

        string trimmed = path.Trim();

        // Paths under a macOS sandbox container are rejected, even when the folder would exist,
        // unless they lie under the app's own Documents folder.
        string ownDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        if (trimmed.Contains("Library/Containers", StringComparison.Ordinal)
            && (string.IsNullOrEmpty(ownDocuments) || !trimmed.StartsWith(ownDocuments, StringComparison.Ordinal)))
        {
            return false;
        }

        // Caminho relativo à raiz do volume (ex.: \pasta) não é aceito; UNC (\\servidor) é.
        if (trimmed.StartsWith("\\", StringComparison.Ordinal) && trimmed.Length > 1 && trimmed[1] != '\\')
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Throws ArgumentException on an unusable path; CreateDirectory does nothing if the folder
    /// already exists.
    /// </summary>
    public static void EnsureExists(string path)
    {
        if (!IsUsableDirectoryPath(path))
        {
            throw new ArgumentException(WellTexts.OutputDirectoryInvalid, nameof(path));
        }

        Directory.CreateDirectory(path);
    }

    /// <summary>
    /// Cria a pasta sem lançar exceção; use antes de exportar report/output.
    /// </summary>
    public static bool TryEnsureExists(string path, out string? error)
    {
        if (!IsUsableDirectoryPath(path))
        {
            error = WellTexts.OutputDirectoryInvalid;
            return false;
        }

        // Any creation failure, such as missing permissions, is turned into the exception message
        // instead of being thrown.
        try
        {
            Directory.CreateDirectory(path);
            error = null;
            return true;
        }
        catch (Exception ex)
        {
            error = ex.Message;
            return false;
        }
    }

    public static void OpenFolder(string path)
    {
        // Creates the folder first so the shell always has something to open.
        EnsureExists(path);
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
        {
            FileName = path,
            UseShellExecute = true
        });
    }

    /// <summary>
    /// Abre a pasta do arquivo e seleciona o arquivo no explorador (Windows/Mac).
    /// </summary>
    public static void RevealFile(string filePath)
    {
        // Missing or blank paths return silently, so callers get no signal that nothing was shown.
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            return;
        }

        if (OperatingSystem.IsWindows())
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "explorer.exe",
                Arguments = "/select,\"" + filePath + "\"",
                UseShellExecute = true
            });
            return;
        }

        if (IsApplePlatform())
        {
            // ArgumentList passes the path as one argument with no shell quoting; -R reveals the
            // file rather than opening it.
            var startInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = "open",
                UseShellExecute = false
            };
            startInfo.ArgumentList.Add("-R");
            startInfo.ArgumentList.Add(filePath);
            System.Diagnostics.Process.Start(startInfo);
            return;
        }

        // Other platforms cannot select a file, so the containing folder is opened instead.
        OpenFolder(Path.GetDirectoryName(filePath) ?? filePath);
    }

    /// <summary>
    /// Abre o arquivo no app padrão do sistema (leitor de PDF, Excel, etc.).
    /// </summary>
    public static void OpenFile(string filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            return;
        }

        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
        {
            FileName = filePath,
            UseShellExecute = true
        });
    }

    private static bool IsApplePlatform() =>
        OperatingSystem.IsMacCatalyst() || OperatingSystem.IsMacOS() || OperatingSystem.IsIOS();

    /// <summary>
    /// Replaces each invalid file-name character with an underscore; a blank result becomes "well",
    /// so the folder name is never empty.
    /// </summary>
    public static string Sanitize(string name)
    {
        string value = name.Trim();

        foreach (char ch in Path.GetInvalidFileNameChars())
        {
            value = value.Replace(ch, '_');
        }

        return string.IsNullOrWhiteSpace(value) ? "well" : value;
    }
}
