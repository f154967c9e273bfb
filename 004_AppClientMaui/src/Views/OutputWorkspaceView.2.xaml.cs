/*
 * Static factories here turn XAML binding expressions into strongly typed TypedBinding objects
 * that read one property of MainShellViewModel or of a LocalizedOptionVm without reflection. Every
 * factory takes the same three steps. It builds a getter that returns the property value paired
 * with true to mark the read as successful, and a setter that is either null or assigns the
 * incoming value back. It then builds a one-entry handler array naming the property whose change
 * notification should refresh the target. Command and collection properties get a null setter,
 * while string and bool properties get one that assigns. Each call builds a fresh binding, so
 * factories with identical bodies still give every caller its own object.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    /// <summary>
    /// Builds the binding for GoToInputCommand, with a MainShellViewModel as the source. The
    /// extension argument gives every factory the same signature, but this one reads nothing from
    /// it.
    /// </summary>
    internal static BindingBase dct(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        // With a null setter, a value written by the target has nowhere to go, so the command only
        // flows from the view model to the view.
        Action<MainShellViewModel, ICommand> setter = null;
        // The true in the tuple reports that the path resolved. The path is a single property on
        // the source itself, so no intermediate object exists whose absence could make the read
        // fail.
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.GoToInputCommand, true);
    // The handler pair of source => source and "GoToInputCommand" tells the binding to watch
    // PropertyChanged on the view model itself and run the getter again when that name is raised.
    // If the name did not match the one the view model raises, the view would keep a stale
    // command.
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "GoToInputCommand") });
    }

    /// <summary>
    /// Binds OutputWorkspaceTitle. The getter may return a null string, and the setter assigns
    /// whatever string the target writes back, so a target that writes replaces the view model's
    /// title.
    /// </summary>
    internal static BindingBase dcu(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, string> setter = (MainShellViewModel source, string value) => source.OutputWorkspaceTitle = value;
        Func<MainShellViewModel, (string?, bool)> getter = (MainShellViewModel source) => (source.OutputWorkspaceTitle, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, string>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "OutputWorkspaceTitle") });
    }

    /// <summary>
    /// Binds IsOutputCalculating. A bool written back by the target is assigned straight to the
    /// view model flag.
    /// </summary>
    internal static BindingBase dcv(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, bool> setter = (MainShellViewModel source, bool value) => (source.IsOutputCalculating) = value;
        Func<MainShellViewModel, (bool, bool)> getter = (MainShellViewModel source) => (source.IsOutputCalculating, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, bool>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "IsOutputCalculating") });
    }

    /// <summary>
    /// Same getter, setter and handler as dcv. Each call still returns a new TypedBinding, so the
    /// targets bound through dcv and dcw do not share one binding object.
    /// </summary>
    internal static BindingBase dcw(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, bool> setter = (MainShellViewModel source, bool value) => (source.IsOutputCalculating) = value;
        Func<MainShellViewModel, (bool, bool)> getter = (MainShellViewModel source) => (source.IsOutputCalculating, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, bool>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "IsOutputCalculating") });
    }

    /// <summary>
    /// Binds ShowOutputAiInsight. Writes from the target go straight into the view model property
    /// through the setter.
    /// </summary>
    internal static BindingBase dcx(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, bool> setter = (MainShellViewModel source, bool value) => (source.ShowOutputAiInsight) = value;
        Func<MainShellViewModel, (bool, bool)> getter = (MainShellViewModel source) => (source.ShowOutputAiInsight, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, bool>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "ShowOutputAiInsight") });
    }

    /// <summary>
    /// Binds the OutputAiInsight text. The getter passes a null string through as is, and the
    /// setter stores the value the target supplies.
    /// </summary>
    internal static BindingBase dcy(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, string> setter = (MainShellViewModel source, string value) => source.OutputAiInsight = value;
        Func<MainShellViewModel, (string?, bool)> getter = (MainShellViewModel source) => (source.OutputAiInsight, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, string>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "OutputAiInsight") });
    }

    /// <summary>
    /// Binds OpenMudAiHubCommand as read-only, like every command factory here.
    /// </summary>
    internal static BindingBase dcz(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ICommand> setter = null;
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.OpenMudAiHubCommand, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "OpenMudAiHubCommand") });
    }

    /// <summary>
    /// Binds MudAiEnabled. This is a bool binding with an assigning setter, so a target that
    /// changes the value updates the view model.
    /// </summary>
    internal static BindingBase dda(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, bool> setter = (MainShellViewModel source, bool value) => (source.MudAiEnabled) = value;
        Func<MainShellViewModel, (bool, bool)> getter = (MainShellViewModel source) => (source.MudAiEnabled, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, bool>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "MudAiEnabled") });
    }

    /// <summary>
    /// Binds OpenOutputHubCommand, with no setter. It refreshes only when the view model raises a
    /// change for that exact name.
    /// </summary>
    internal static BindingBase ddb(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ICommand> setter = null;
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.OpenOutputHubCommand, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "OpenOutputHubCommand") });
    }

    /// <summary>
    /// Binds OpenPrintPreviewCommand with a null setter, so the target can read the command but
    /// never replace it.
    /// </summary>
    internal static BindingBase ddc(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ICommand> setter = null;
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.OpenPrintPreviewCommand, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "OpenPrintPreviewCommand") });
    }

    /// <summary>
    /// Binds ExportCalvorixCommand read-only. The handler name has to match the property name for
    /// the command to update after the view model reassigns it.
    /// </summary>
    internal static BindingBase ddd(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ICommand> setter = null;
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.ExportCalvorixCommand, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "ExportCalvorixCommand") });
    }

    /// <summary>
    /// Binds ExportPdfCommand as read-only, following the same pattern as the other export
    /// commands.
    /// </summary>
    internal static BindingBase dde(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ICommand> setter = null;
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.ExportPdfCommand, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "ExportPdfCommand") });
    }

    /// <summary>
    /// Binds ExportWitsmlCommand as read-only. The getter always reports success because the source
    /// is the view model itself.
    /// </summary>
    internal static BindingBase ddf(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ICommand> setter = null;
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.ExportWitsmlCommand, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "ExportWitsmlCommand") });
    }

    /// <summary>
    /// Binds OpenOutputFolderCommand. This is the last command binding here, again with no setter.
    /// </summary>
    internal static BindingBase ddg(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ICommand> setter = null;
        Func<MainShellViewModel, (ICommand, bool)> getter = (MainShellViewModel source) => (source.OpenOutputFolderCommand, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ICommand>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "OpenOutputFolderCommand") });
    }

    /// <summary>
    /// Binds ExportStatus with no converter, so the target receives the raw string, which may be
    /// null.
    /// </summary>
    internal static BindingBase ddh(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, string> setter = (MainShellViewModel source, string value) => source.ExportStatus = value;
        Func<MainShellViewModel, (string?, bool)> getter = (MainShellViewModel source) => (source.ExportStatus, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, string>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "ExportStatus") });
    }

    /// <summary>
    /// Binds ExportStatus again, built the same way as ddh until the step that sets the converter.
    /// </summary>
    internal static BindingBase ddi(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, string> setter = (MainShellViewModel source, string value) => source.ExportStatus = value;
        Func<MainShellViewModel, (string?, bool)> getter = (MainShellViewModel source) => (source.ExportStatus, true);
        var binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, string>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "ExportStatus") });
        // Copies the converter declared in the markup onto the typed binding. The binding is built
        // only from the getter, setter and handlers, so the converter would otherwise be lost. If
        // the markup set no converter, this assigns null and the value passes through unchanged.
        // Among these factories, ddi is the only one that reads the extension argument.
        binding.Converter = extension.Converter;
        return binding;
    }

    /// <summary>
    /// Binds the OutputTabs collection. The setter is null, so the target cannot replace the
    /// collection. The handler fires only when the OutputTabs property itself is reassigned; items
    /// added to or removed from the existing collection are announced by the ObservableCollection's
    /// own events.
    /// </summary>
    internal static BindingBase ddj(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<MainShellViewModel, ObservableCollection<LocalizedOptionVm>> setter = null;
        Func<MainShellViewModel, (ObservableCollection<LocalizedOptionVm>, bool)> getter = (MainShellViewModel source) => (source.OutputTabs, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<MainShellViewModel, ObservableCollection<LocalizedOptionVm>>(getter, setter, new Tuple<Func<MainShellViewModel, object>, string>[] { new Tuple<Func<MainShellViewModel, object>, string>((MainShellViewModel source) => source, "OutputTabs") });
    }

    /// <summary>
    /// The source type changes to LocalizedOptionVm, so this binding resolves against a single
    /// option object rather than the view model. It reads Code and has no way to write it back.
    /// </summary>
    internal static BindingBase ddk(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<LocalizedOptionVm, string> setter = null;
        Func<LocalizedOptionVm, (string, bool)> getter = (LocalizedOptionVm source) => (source.Code, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<LocalizedOptionVm, string>(getter, setter, new Tuple<Func<LocalizedOptionVm, object>, string>[] { new Tuple<Func<LocalizedOptionVm, object>, string>((LocalizedOptionVm source) => source, "Code") });
    }

    /// <summary>
    /// Same read-only Code binding as ddk, returned as a separate object for another target.
    /// </summary>
    internal static BindingBase ddl(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<LocalizedOptionVm, string> setter = null;
        Func<LocalizedOptionVm, (string, bool)> getter = (LocalizedOptionVm source) => (source.Code, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<LocalizedOptionVm, string>(getter, setter, new Tuple<Func<LocalizedOptionVm, object>, string>[] { new Tuple<Func<LocalizedOptionVm, object>, string>((LocalizedOptionVm source) => source, "Code") });
    }

    /// <summary>
    /// Reads Label from a LocalizedOptionVm, with the handler watching the "Label" name on that
    /// option. It is the only factory here that reads an option property other than Code.
    /// </summary>
    internal static BindingBase ddm(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<LocalizedOptionVm, string> setter = null;
        Func<LocalizedOptionVm, (string, bool)> getter = (LocalizedOptionVm source) => (source.Label, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<LocalizedOptionVm, string>(getter, setter, new Tuple<Func<LocalizedOptionVm, object>, string>[] { new Tuple<Func<LocalizedOptionVm, object>, string>((LocalizedOptionVm source) => source, "Label") });
    }

    /// <summary>
    /// A third read-only Code binding with the same body as ddk and ddl. Each call again produces a
    /// new object.
    /// </summary>
    internal static BindingBase ddn(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension)
    {
        Action<LocalizedOptionVm, string> setter = null;
        Func<LocalizedOptionVm, (string, bool)> getter = (LocalizedOptionVm source) => (source.Code, true);
    return new global::Microsoft.Maui.Controls.Internals.TypedBinding<LocalizedOptionVm, string>(getter, setter, new Tuple<Func<LocalizedOptionVm, object>, string>[] { new Tuple<Func<LocalizedOptionVm, object>, string>((LocalizedOptionVm source) => source, "Code") });
    }

}
