/*
 * Binds the native WindowsAppRuntime_EnsureIsLoaded export of Microsoft.WindowsAppRuntime.dll as
 * Interop, which returns that export's integer result.
 */
using System.Runtime.InteropServices;

namespace App.Bootstrap
{
	internal static class WindowsAppRuntime
	{
		[DllImport("Microsoft.WindowsAppRuntime.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "WindowsAppRuntime_EnsureIsLoaded")]
		internal static extern int Interop();
	}
}
