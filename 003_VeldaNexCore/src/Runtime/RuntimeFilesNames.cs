namespace VeldaNex.Core.Runtime;

/// <summary>
/// Folder, file and runtime names of the "Runtime Files" layout that
/// <see cref="RuntimeFilesLibrary"/> provisions.
/// </summary>
public static class RuntimeFilesNames
{
    public const string Folder = "Runtime Files";
    public const string DotnetFolder = "dotnet";
    public const string NugetFolder = "NuGet";
    public const string InstallersFolder = "Installers";
    public const string DllsFolder = "Dlls";
    public const string ScriptsFolder = "Scripts";

    public const string DotnetWindowsExecutable = "dotnet.exe";
    public const string DotnetUnixExecutable = "dotnet";

    public const string DotnetVersion = ".NET 10";
    public const string DotnetRuntimeKind = "portable";
    public const string DotnetChannel = "10.0";

    /// <summary>Empty: the install script's default component, the SDK.</summary>
    public const string DotnetDefaultComponent = "";
    public const string DotnetDesktopRuntime = "windowsdesktop";
    public const string DotnetAspNetCoreRuntime = "aspnetcore";
    public const string DotnetSharedRuntime = "dotnet";

    public const string DotnetInstallScriptWindows = "dotnet-install.ps1";
    public const string DotnetInstallScriptWindowsUrl = "https://dot.net/v1/dotnet-install.ps1";
}
