/*
 * Builds strongly typed MAUI bindings that connect SettingsViewModel properties to the settings
 * page controls, using one static factory per bound property. Each factory pairs three parts: a
 * getter lambda that reads the property and returns it with a true success flag, an optional
 * setter lambda that writes a value back, and a one-entry handler list that tells the binding to
 * watch the view model itself for change notifications on the named property. Text and bool
 * properties get setters, so values can flow back to the view model. Command properties get a null
 * setter, so their values are only read. The factories read no page state, and each call creates a
 * new TypedBinding, so no binding is shared between callers.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views;

public partial class SettingsPage : global::Microsoft.Maui.Controls.ContentPage, global::App.Client.Maui.Services.IOverlayContentPage
{
	/// <summary>
	/// Returns a binding for LblPeriodicBackup that can carry values both ways. The
	/// BindingExtension argument is not read here, so the binding's shape comes entirely from the
	/// lambdas below.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase fex(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		// The setter runs when the target pushes a value back. It assigns any string, including
		// null or empty, straight to LblPeriodicBackup without checking it.
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblPeriodicBackup = value;
		}
		;
		// The getter returns the current value with the flag set to true, so even a null label is
		// reported as a successful read rather than a failed one.
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblPeriodicBackup, true);
		}
		;
		// The single handler entry has two items. The first selects the object to listen to, here
		// the view model itself. The second names the property whose change notification makes the
		// binding call Getter again. This string is not checked against the property, so if
		// LblPeriodicBackup is renamed, the string and both lambdas must change together.
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblPeriodicBackup") });
	}

	/// <summary>
	/// Builds a binding identical to the one from fex, with the same getter, setter and watched
	/// property name. Each call still returns its own instance, so two controls can each hold a
	/// separate binding to LblPeriodicBackup.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase fey(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblPeriodicBackup = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblPeriodicBackup, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblPeriodicBackup") });
	}

	/// <summary>
	/// Binds LblBackupNow with the same read, write-back and change-watch pattern as fex, so an
	/// assignment from either side reaches the other once the change notification for
	/// "LblBackupNow" is raised.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase fez(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblBackupNow = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblBackupNow, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblBackupNow") });
	}

	/// <summary>
	/// Exposes BackupNowCommand to a control as an ICommand. The binding only reads the command
	/// from the view model and never writes one back.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffa(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		// The setter is left null, so this binding has nothing to call in the target-to-source
		// direction. The view model keeps ownership of its command object.
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?> SettingSetter = null;
		// The cast to ICommand lets the binding's value type match the interface. A null
		// BackupNowCommand passes through the cast as null and is still flagged as a successful
		// read.
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (global::System.Windows.Input.ICommand, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return ((global::System.Windows.Input.ICommand)source.BackupNowCommand, true);
		}
		;
		// Watching "BackupNowCommand" means that replacing the command object and raising its
		// change notification hands the new command to the bound control.
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "BackupNowCommand") });
	}

	/// <summary>
	/// Builds the same LblBackupNow binding as fez, as a separate instance for a second consumer of
	/// that label.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffb(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblBackupNow = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblBackupNow, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblBackupNow") });
	}

	/// <summary>
	/// Binds the bool EnableCloudSync. It is the only factory here whose value type is neither a
	/// string nor a command.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffc(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		// The value parameter is a non-nullable bool, so writing back always stores true or false.
		// For example, a bound control turned off pushes false into EnableCloudSync.
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, bool> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, bool value) =>
		{
			source.EnableCloudSync = value;
		}
		;
		// A bool cannot be null, so this getter always produces a definite true or false together
		// with the success flag.
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (bool, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.EnableCloudSync, true);
		}
		;
		// The control re-reads the setting after the view model raises a change for
		// "EnableCloudSync". A change made in code without that notification is not shown on the
		// page.
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, bool>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "EnableCloudSync") });
	}

	/// <summary>
	/// Binds the LblEnableCloudSync text in both directions, following the same pattern as the
	/// other label factories.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffd(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblEnableCloudSync = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblEnableCloudSync, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblEnableCloudSync") });
	}

	/// <summary>
	/// Produces a second, independent binding to LblEnableCloudSync that is identical to the one
	/// from ffd.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffe(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblEnableCloudSync = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblEnableCloudSync, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblEnableCloudSync") });
	}

	/// <summary>
	/// Binds LblCloudSyncHint, reading the current text and writing back any string the target
	/// sends. It is refreshed on the "LblCloudSyncHint" change notification.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase fff(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblCloudSyncHint = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblCloudSyncHint, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblCloudSyncHint") });
	}

	/// <summary>
	/// Binds LblRestore for display, with a setter that copies any string the target sends straight
	/// into the view model.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffg(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblRestore = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblRestore, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblRestore") });
	}

	/// <summary>
	/// Exposes RestoreBackupCommand as an ICommand, read-only like the other command bindings.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffh(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		// A null setter means no value can be pushed from the control into RestoreBackupCommand.
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?> SettingSetter = null;
		// The cast matches the binding's ICommand value type. A null command comes back as null
		// with the success flag still set to true.
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (global::System.Windows.Input.ICommand, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return ((global::System.Windows.Input.ICommand)source.RestoreBackupCommand, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "RestoreBackupCommand") });
	}

	/// <summary>
	/// Builds another LblRestore binding that is identical to the one from ffg, as a new instance
	/// each call.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffi(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.LblRestore = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.LblRestore, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "LblRestore") });
	}

	/// <summary>
	/// Binds StatusMessage in both directions. Any text the view model sets is shown once
	/// "StatusMessage" change notifications are raised, and a null message is passed through as is.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffj(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.StatusMessage = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.StatusMessage, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "StatusMessage") });
	}

	/// <summary>
	/// Binds BtnCancel text with the same getter, setter and watch-by-name pattern as the other
	/// label factories.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffk(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.BtnCancel = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.BtnCancel, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "BtnCancel") });
	}

	/// <summary>
	/// Exposes CancelCommand as an ICommand. It is read from the view model only, because the
	/// setter is null.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffl(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?> SettingSetter = null;
		// The getter casts CancelCommand to ICommand and flags the read as successful even when
		// the command is null.
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (global::System.Windows.Input.ICommand, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return ((global::System.Windows.Input.ICommand)source.CancelCommand, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "CancelCommand") });
	}

	/// <summary>
	/// Builds a separate instance of the BtnCancel binding that is identical to the one from ffk.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffm(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.BtnCancel = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.BtnCancel, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "BtnCancel") });
	}

	/// <summary>
	/// Binds BtnOk text both ways. Its setter assigns whatever string arrives, null included.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffn(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.BtnOk = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.BtnOk, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "BtnOk") });
	}

	/// <summary>
	/// Exposes OkCommand as an ICommand. With a null setter, the binding only flows from the view
	/// model to the control.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffo(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?> SettingSetter = null;
		// The cast matches the binding's ICommand value type. A null OkCommand is returned as null
		// with the success flag still set to true.
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (global::System.Windows.Input.ICommand, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return ((global::System.Windows.Input.ICommand)source.OkCommand, true);
		}
		;
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, global::System.Windows.Input.ICommand?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "OkCommand") });
	}

	/// <summary>
	/// Builds a separate BtnOk binding that is identical to the one from ffn.
	/// </summary>
	internal static global::Microsoft.Maui.Controls.BindingBase ffp(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
	{
		global::System.Action<global::App.Client.Maui.ViewModels.SettingsViewModel, string?> SettingSetter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source, string? value) =>
		{
			source.BtnOk = value;
		}
		;
		global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, (string?, bool)> Getter = static (global::App.Client.Maui.ViewModels.SettingsViewModel source) =>
		{
			return (source.BtnOk, true);
		}
		;
		// Both BtnOk factories watch the same "BtnOk" name, so one change notification refreshes
		// every control bound through either of them.
		return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.SettingsViewModel, string?>(Getter, SettingSetter, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.SettingsViewModel, object?>, string?>?[1] { new (static (global::App.Client.Maui.ViewModels.SettingsViewModel source) => (object?)source, "BtnOk") });
	}
}
