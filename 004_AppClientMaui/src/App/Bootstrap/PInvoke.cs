/*
 * When the module is first loaded, sets an environment variable to the application's base
 * directory and then runs the Windows App runtime interop step.
 */
namespace App.Bootstrap;

internal class ModuleStartup
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initialize()
    {
        EnvironmentSetup.ConfigureEnvironment();
    }
}
internal class EnvironmentSetup
{
    internal static void ConfigureEnvironment()
    {
        global::System.Environment.SetEnvironmentVariable(global::Resources.StringTable.Gp(), global::System.AppContext.BaseDirectory);
        WindowsAppRuntime.Interop();
    }
}
