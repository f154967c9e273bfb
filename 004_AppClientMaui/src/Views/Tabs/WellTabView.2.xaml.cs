/*
 * Builds typed binding objects that connect controls of the well tab view to properties and
 * commands of WellTabViewModel and, inside row templates, to properties of each CasedHoleRowVm.
 * Each static method takes the BindingExtension parsed from markup and returns a new TypedBinding
 * whose getter, and optional setter, reach the property directly instead of resolving a path by
 * reflection at runtime. A handler list inside each binding names the object and property whose
 * change notification refreshes the target. Some methods copy Mode, Converter or StringFormat from
 * the extension, and the rest keep the binding's defaults. The methods share no state, so they can
 * run in any order and each call yields an independent binding.
 */
namespace App.Client.Maui.Views.Tabs;

public partial class WellTabView
{
    // Generated from WellTabView.xaml

    // Binding nodes
    internal static Microsoft.Maui.Controls.BindingBase nen(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // The setter lets the bound control push its text into Rop. Mode is left unset here, so
        // the target property's default binding mode decides whether this setter ever runs.
        global::System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel,string> nen_set = static (global::App.Client.Maui.ViewModels.WellTabViewModel source, string value) => { source.Rop = value; };
        // The getter pairs the value with haveValue true because Rop sits directly on the source,
        // with no intermediate object on the path that could be missing.
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(string value, bool haveValue)> nen_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.Rop, true);
        // The single handler pair returns the view model itself and the name "Rop". A
        // PropertyChanged event raised by the view model with that exact name refreshes the
        // control. A change raised under any other name, or not raised at all, leaves the control
        // showing the old value.
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, string>(nen_get, nen_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "Rop")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase neo(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // The getter reads RecalculateCommand straight from the view model. A command is only ever
        // read by the control, never assigned by it.
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(global::System.Windows.Input.ICommand value, bool haveValue)> neo_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.RecalculateCommand, true);
        // Passing null as the setter makes this a read-only binding: the command flows from view
        // model to control, and nothing the control does can replace it. Watching
        // "RecalculateCommand" means that swapping the command instance and raising the
        // notification rebinds the control to the new instance.
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, global::System.Windows.Input.ICommand>(neo_get, null, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "RecalculateCommand")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nep(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // The getter returns the collection reference itself, with haveValue true.
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.LocalizedOptionVm> value, bool haveValue)> nep_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.DrillingIntervalOptions, true);
        // The handler watches only the DrillingIntervalOptions property, so this binding reacts
        // when the whole collection is replaced. Items added to or removed from the existing
        // ObservableCollection reach the control through the collection's own change events
        // instead.
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.LocalizedOptionVm>>(nep_get, null, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "DrillingIntervalOptions")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase neq(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // The setter stores the LocalizedOptionVm that the control reports as chosen into
        // SelectedDrillingInterval, so a selection made on screen lands in the view model.
        global::System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel,global::App.Client.Maui.ViewModels.LocalizedOptionVm> neq_set = static (global::App.Client.Maui.ViewModels.WellTabViewModel source, global::App.Client.Maui.ViewModels.LocalizedOptionVm value) => { source.SelectedDrillingInterval = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(global::App.Client.Maui.ViewModels.LocalizedOptionVm value, bool haveValue)> neq_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.SelectedDrillingInterval, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, global::App.Client.Maui.ViewModels.LocalizedOptionVm>(neq_get, neq_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "SelectedDrillingInterval")});
        // Mode is copied from the markup extension so the mode written in markup takes effect.
        // With Mode=TwoWay, picking an entry runs neq_set with that option, and a later change
        // raised by the view model moves the selection on screen. With no mode in markup,
        // BindingMode.Default passes through and the target property's own default applies.
        bindinginfo.Mode = @extension.Mode;
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase ner(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // Formation follows the same read and write pattern as Rop: a string property on the view
        // model, refreshed by a "Formation" change notification.
        global::System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel,string> ner_set = static (global::App.Client.Maui.ViewModels.WellTabViewModel source, string value) => { source.Formation = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(string value, bool haveValue)> ner_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.Formation, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, string>(ner_get, ner_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "Formation")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nes(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // DepthDrilled is bound as a string, so this binding performs no numeric conversion and
        // stores the text exactly as the control holds it.
        global::System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel,string> nes_set = static (global::App.Client.Maui.ViewModels.WellTabViewModel source, string value) => { source.DepthDrilled = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(string value, bool haveValue)> nes_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.DepthDrilled, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, string>(nes_get, nes_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "DepthDrilled")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase net(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // Like the other command bindings, AddCasedHoleRowCommand is read from the view model and
        // never written back.
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(global::System.Windows.Input.ICommand value, bool haveValue)> net_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.AddCasedHoleRowCommand, true);
        // The null setter keeps the binding one-way. The "AddCasedHoleRowCommand" handler lets a
        // replaced command reach the control.
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, global::System.Windows.Input.ICommand>(net_get, null, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "AddCasedHoleRowCommand")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase neu(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // IsReadOnly has a setter, so if the target property's mode writes back, the control's
        // value is assigned to the view model after any ConvertBack step.
        global::System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel,bool> neu_set = static (global::App.Client.Maui.ViewModels.WellTabViewModel source, bool value) => { source.IsReadOnly = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(bool value, bool haveValue)> neu_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.IsReadOnly, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, bool>(neu_get, neu_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "IsReadOnly")});
        // Copying the Converter applies the converter named in markup to the bool before it
        // reaches the target. When markup names none, the extension's Converter is null and the
        // bool passes through unchanged.
        bindinginfo.Converter = @extension.Converter;
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nev(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(global::System.Windows.Input.ICommand value, bool haveValue)> nev_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.OpenTubularPickerCommand, true);
        // The handler watches "OpenTubularPickerCommand" on the view model. The null setter means
        // the control can only read the command.
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, global::System.Windows.Input.ICommand>(nev_get, null, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "OpenTubularPickerCommand")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nex(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // The getter returns the CasedHoleRows collection. Item-level changes come from the
        // collection's own notifications, not from this binding.
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.CasedHoleRowVm> value, bool haveValue)> nex_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.CasedHoleRows, true);
        // Only a replacement of the whole CasedHoleRows collection, announced under that name,
        // makes this binding hand the control a new reference.
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.CasedHoleRowVm>>(nex_get, null, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "CasedHoleRows")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase ney(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // Selecting a row on screen assigns that CasedHoleRowVm to SelectedCasedHoleRow through
        // this setter, provided the copied mode allows writing back.
        global::System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel,global::App.Client.Maui.ViewModels.CasedHoleRowVm> ney_set = static (global::App.Client.Maui.ViewModels.WellTabViewModel source, global::App.Client.Maui.ViewModels.CasedHoleRowVm value) => { source.SelectedCasedHoleRow = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel,(global::App.Client.Maui.ViewModels.CasedHoleRowVm value, bool haveValue)> ney_get = static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => (source.SelectedCasedHoleRow, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, global::App.Client.Maui.ViewModels.CasedHoleRowVm>(ney_get, ney_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel source) => source, "SelectedCasedHoleRow")});
        // As with SelectedDrillingInterval, the markup's Mode is carried over so selection can
        // flow in both directions when markup asks for it.
        bindinginfo.Mode = @extension.Mode;
        return bindinginfo;
    }



    /// <summary>
    /// From here on, the source type is CasedHoleRowVm rather than the view model, so these
    /// bindings apply where each row's binding context is a single CasedHoleRowVm. The getter and
    /// setter would fail if that context were of another type.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase nez(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // RowNumber is an int, and this binding copies no StringFormat, so the value reaches the
        // target through the default conversion. A RowNumber of 3 bound to a text property shows
        // "3".
        global::System.Action<global::App.Client.Maui.ViewModels.CasedHoleRowVm,int> nez_set = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source, int value) => { source.RowNumber = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm,(int value, bool haveValue)> nez_get = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => (source.RowNumber, true);
        // The handler watches "RowNumber" on the row itself, so renumbering one row, with a
        // notification, refreshes only that row's control.
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.CasedHoleRowVm, int>(nez_get, nez_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm, object>, string>(static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => source, "RowNumber")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nfa(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // Description is a plain string property of the row, written back when the target's mode
        // allows.
        global::System.Action<global::App.Client.Maui.ViewModels.CasedHoleRowVm,string> nfa_set = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source, string value) => { source.Description = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm,(string value, bool haveValue)> nfa_get = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => (source.Description, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.CasedHoleRowVm, string>(nfa_get, nfa_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm, object>, string>(static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => source, "Description")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nfb(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // This is another RowNumber binding with the same getter and setter as nez. It exists for
        // a separate markup site.
        global::System.Action<global::App.Client.Maui.ViewModels.CasedHoleRowVm,int> nfb_set = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source, int value) => { source.RowNumber = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm,(int value, bool haveValue)> nfb_get = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => (source.RowNumber, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.CasedHoleRowVm, int>(nfb_get, nfb_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm, object>, string>(static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => source, "RowNumber")});
        // The StringFormat from that markup site is kept, so the number is formatted before
        // display. For example, a format of "#{0}" with RowNumber 3 shows "#3".
        bindinginfo.StringFormat = @extension.StringFormat;
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nfc(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // Od is held as a string on the row, so whatever text the control holds is stored without
        // numeric conversion.
        global::System.Action<global::App.Client.Maui.ViewModels.CasedHoleRowVm,string> nfc_set = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source, string value) => { source.Od = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm,(string value, bool haveValue)> nfc_get = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => (source.Od, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.CasedHoleRowVm, string>(nfc_get, nfc_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm, object>, string>(static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => source, "Od")});
        return bindinginfo;
    }

    /// <summary>
    /// Each markup site that binds RowNumber gets its own method, so every site keeps the
    /// StringFormat written for it even when the path is identical.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase nfd(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        global::System.Action<global::App.Client.Maui.ViewModels.CasedHoleRowVm,int> nfd_set = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source, int value) => { source.RowNumber = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm,(int value, bool haveValue)> nfd_get = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => (source.RowNumber, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.CasedHoleRowVm, int>(nfd_get, nfd_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm, object>, string>(static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => source, "RowNumber")});
        // The format comes from this site's extension, so it may differ from the ones used by nfb
        // and nff.
        bindinginfo.StringFormat = @extension.StringFormat;
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nfe(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // Weight, like Od, is a string property of the row and is written back as entered.
        global::System.Action<global::App.Client.Maui.ViewModels.CasedHoleRowVm,string> nfe_set = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source, string value) => { source.Weight = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm,(string value, bool haveValue)> nfe_get = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => (source.Weight, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.CasedHoleRowVm, string>(nfe_get, nfe_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm, object>, string>(static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => source, "Weight")});
        return bindinginfo;
    }

    internal static Microsoft.Maui.Controls.BindingBase nff(Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
    {
        // This is a further RowNumber binding on the row, with its own setter for sites whose
        // target writes back.
        global::System.Action<global::App.Client.Maui.ViewModels.CasedHoleRowVm,int> nff_set = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source, int value) => { source.RowNumber = value; };
        global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm,(int value, bool haveValue)> nff_get = static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => (source.RowNumber, true);
        var bindinginfo = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.CasedHoleRowVm, int>(nff_get, nff_set, new[] { new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.CasedHoleRowVm, object>, string>(static (global::App.Client.Maui.ViewModels.CasedHoleRowVm source) => source, "RowNumber")});
        // With a null StringFormat in markup, the number is shown through default conversion, just
        // as in nez.
        bindinginfo.StringFormat = @extension.StringFormat;
        return bindinginfo;
    }
}
