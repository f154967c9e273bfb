// Stand-in for the Mac Catalyst platform layer: this machine's implementations of the MAUI Essentials the client
// calls (MainThread, FileSystem, Connectivity, Launcher, FilePicker, Clipboard, AppInfo, DeviceInfo), installed
// through the package's own internal hooks (SetCurrent / SetDefault / SetCustomImplementation).
using System.Diagnostics;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace MacCatalyst
{
    internal static class Essentials
    {
        public static void Install(MainLoop loop)
        {
            DispatcherProvider.SetCurrent(loop);
            Hook(typeof(MainThread), "SetCustomImplementation", (Func<bool>)(() => loop.IsMainThread), (Action<Action>)(a => loop.Post(a)));
            Hook(typeof(AppInfo), "SetCurrent", new AppInfoImpl());
            Hook(typeof(DeviceInfo), "SetCurrent", new DeviceInfoImpl());
            Hook(typeof(FileSystem), "SetCurrent", new FileSystemImpl());
            Hook(typeof(Connectivity), "SetCurrent", new ConnectivityImpl(loop));
            Hook(typeof(Launcher), "SetDefault", new LauncherImpl());
            Hook(typeof(FilePicker), "SetDefault", new FilePickerImpl());
            Hook(typeof(Clipboard), "SetDefault", new ClipboardImpl());
        }

        static void Hook(Type api, string method, params object[] args)
            => api.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(null, args);
    }

    sealed class AppInfoImpl : IAppInfo
    {
        static readonly Assembly App = Assembly.GetEntryAssembly() ?? typeof(AppInfoImpl).Assembly;

        public string PackageName => App.GetName().Name!;
        public string Name => App.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? PackageName;
        public string VersionString => App.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split('+')[0] ?? Version.ToString();
        public Version Version => App.GetName().Version ?? new Version(1, 0);
        public string BuildString => App.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version ?? Version.ToString();
        public AppTheme RequestedTheme => AppTheme.Unspecified; // no desktop theme without a screen
        public AppPackagingModel PackagingModel => AppPackagingModel.Unpackaged;
        public LayoutDirection RequestedLayoutDirection
            => CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? LayoutDirection.RightToLeft : LayoutDirection.LeftToRight;
        public void ShowSettingsUI() => throw new FeatureNotSupportedException();
    }

    sealed class DeviceInfoImpl : IDeviceInfo
    {
        public string Model => Dmi("product_name") ?? RuntimeInformation.OSArchitecture.ToString();
        /// <summary>
        /// Model and Manufacturer are read from the Linux DMI files. Manufacturer is empty when
        /// that file cannot be read, while MAUI on Mac Catalyst returns a fixed vendor name.
        /// </summary>
        public string Manufacturer => Dmi("sys_vendor") ?? "";
        public string Name => Environment.MachineName;
        public string VersionString => Version.ToString();
        public Version Version => Environment.OSVersion.Version;
        public DevicePlatform Platform => DevicePlatform.MacCatalyst;
        public DeviceIdiom Idiom => DeviceIdiom.Desktop;
        public DeviceType DeviceType => DeviceType.Physical;

        static string? Dmi(string key)
        {
            try { return File.ReadAllText("/sys/class/dmi/id/" + key).Trim(); }
            catch (IOException) { return null; }
            catch (UnauthorizedAccessException) { return null; }
        }
    }

    sealed class FileSystemImpl : IFileSystem
    {
        static string Folder(string root) => Directory.CreateDirectory(Path.Combine(root, AppInfo.Current.PackageName)).FullName;

        /// <summary>
        /// This resolves to a per-package folder under XDG_CACHE_HOME or ~/.cache and creates it on
        /// every read, instead of the app container's Library/Caches folder that MAUI uses on Mac
        /// Catalyst.
        /// </summary>
        public string CacheDirectory => Folder(Environment.GetEnvironmentVariable("XDG_CACHE_HOME") is { Length: > 0 } cache
            ? cache : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cache"));
        public string AppDataDirectory => Folder(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create));
        /// <summary>
        /// Package files are read from the app's base directory instead of from the app bundle's
        /// resources.
        /// </summary>
        public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
    }

    sealed class ConnectivityImpl : IConnectivity
    {
        NetworkAccess _last;

        public ConnectivityImpl(MainLoop loop)
        {
            _last = NetworkAccess;
            NetworkChange.NetworkAddressChanged += (_, _) => loop.Post(() =>
            {
                var now = NetworkAccess;
                if (now == _last) return;
                _last = now;
                ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs(now, ConnectionProfiles));
            });
        }

        static IEnumerable<NetworkInterface> Up => NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);

        // Internet when an interface that is up has a gateway; Local when interfaces are up but none has one.
        public NetworkAccess NetworkAccess
            => Up.Any(n => n.GetIPProperties().GatewayAddresses.Count > 0) ? NetworkAccess.Internet
             : Up.Any() ? NetworkAccess.Local : NetworkAccess.None;

        public IEnumerable<ConnectionProfile> ConnectionProfiles => Up.Select(n => n.NetworkInterfaceType switch
        {
            NetworkInterfaceType.Wireless80211 => ConnectionProfile.WiFi,
            NetworkInterfaceType.Ethernet or NetworkInterfaceType.GigabitEthernet or NetworkInterfaceType.FastEthernetT or NetworkInterfaceType.FastEthernetFx => ConnectionProfile.Ethernet,
            NetworkInterfaceType.Ppp or NetworkInterfaceType.Wwanpp or NetworkInterfaceType.Wwanpp2 => ConnectionProfile.Cellular,
            _ => ConnectionProfile.Unknown,
        }).Distinct().ToList();

        public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged;
    }

    /// <summary>Hands URLs and files to this machine's opener (xdg-open / open) and prints them.</summary>
    sealed class LauncherImpl : ILauncher
    {
        /// <summary>
        /// Any absolute URI is reported as openable without asking the system, unlike MAUI, which
        /// asks UIApplication whether a handler exists.
        /// </summary>
        public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(uri.IsAbsoluteUri);
        public Task<bool> OpenAsync(Uri uri) => Task.FromResult(Open(uri.AbsoluteUri));
        public Task<bool> OpenAsync(OpenFileRequest request) => Task.FromResult(Open(request.File!.FullPath));
        public Task<bool> TryOpenAsync(Uri uri) => Task.FromResult(uri.IsAbsoluteUri && Open(uri.AbsoluteUri));

        static bool Open(string target)
        {
            Console.WriteLine("OPEN: " + target);
            try { using var process = Process.Start(new ProcessStartInfo(target) { UseShellExecute = true }); return true; }
            catch (Exception ex) when (ex is System.ComponentModel.Win32Exception or InvalidOperationException) { return false; }
        }
    }

    sealed class FilePickerImpl : IFilePicker
    {
        public async Task<FileResult?> PickAsync(PickOptions? options = null)
        {
            var types = options?.FileTypes?.Value?.ToList() ?? [];
            // Mac Catalyst filters mix type identifiers (dotted) with bare extensions; the extensions decide here.
            var extensions = types.Where(t => !t.TrimStart('.').Contains('.')).Select(t => t.TrimStart('.')).ToList();
            // The choice is made through a console prompt instead of the system document picker,
            // and the prompt lists the title and every filter entry.
            var path = await ConsoleDialogs.PickPathAsync($"{options?.PickerTitle}: {string.Join(", ", types)}", false, extensions);
            return path is null ? null : PickedFile(path);
        }

        /// <summary>
        /// This returns at most one file, because it goes through the single-file prompt, whereas
        /// MAUI's picker lets the user select several.
        /// </summary>
        public async Task<IEnumerable<FileResult>?> PickMultipleAsync(PickOptions? options = null)
            => await PickAsync(options) is { } file ? [file] : [];

        // Essentials' FileResult reads through an internal virtual that only platform builds implement; the picked file
        // is a FileResult subclass, emitted at run time, whose override opens the file from disk.
        static readonly Func<string, FileResult> PickedFile = EmitPickedFile();

        public static Task<Stream> OpenRead(FileBase file) => Task.FromResult<Stream>(File.OpenRead(file.FullPath));

        static Func<string, FileResult> EmitPickedFile()
        {
            var assembly = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("MacCatalyst.PickedFiles"), AssemblyBuilderAccess.Run);
            foreach (var name in new[] { "Microsoft.Maui.Essentials", typeof(FilePickerImpl).Assembly.GetName().Name! })
                assembly.SetCustomAttribute(new CustomAttributeBuilder(typeof(IgnoresAccessChecksToAttribute).GetConstructors()[0], [name]));
            var type = assembly.DefineDynamicModule("PickedFiles").DefineType("PickedFile", TypeAttributes.Public | TypeAttributes.Sealed, typeof(FileResult));
            var ctor = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, [typeof(string)]);
            var il = ctor.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, typeof(FileResult).GetConstructor([typeof(string)])!);
            il.Emit(OpCodes.Ret);
            var baseRead = typeof(FileBase).GetMethod("PlatformOpenReadAsync", BindingFlags.Instance | BindingFlags.NonPublic)!;
            var read = type.DefineMethod(baseRead.Name, MethodAttributes.Assembly | MethodAttributes.Virtual | MethodAttributes.HideBySig, typeof(Task<Stream>), Type.EmptyTypes);
            il = read.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(FilePickerImpl).GetMethod(nameof(OpenRead))!);
            il.Emit(OpCodes.Ret);
            type.DefineMethodOverride(read, baseRead);
            var created = type.CreateType();
            return path => (FileResult)Activator.CreateInstance(created, path)!;
        }
    }

    /// <summary>An in-process clipboard (there is no desktop clipboard without a screen); copied text is also printed.</summary>
    sealed class ClipboardImpl : IClipboard
    {
        string? _text;

        public bool HasText => !string.IsNullOrEmpty(_text);
        public event EventHandler<EventArgs>? ClipboardContentChanged;

        public Task SetTextAsync(string? text)
        {
            _text = text;
            Console.WriteLine("CLIPBOARD: " + text);
            ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public Task<string?> GetTextAsync() => Task.FromResult(_text);
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Read by the runtime (not the compiler): lets the emitted PickedFile override an internal member.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class IgnoresAccessChecksToAttribute(string assemblyName) : Attribute
    {
        public string AssemblyName { get; } = assemblyName;
    }
}
