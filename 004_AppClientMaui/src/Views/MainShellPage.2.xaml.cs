#pragma warning disable
using System;
using Microsoft.Maui.Controls;
namespace App.Client.Maui.Views;
public partial class MainShellPage : global::Microsoft.Maui.Controls.ContentPage {
    
    /// <summary>
    /// Binds the report's MetaDate text as a nullable string, so a null in the view model reaches
    /// the target as null. An edit in the control comes back through the setter only when the
    /// binding's effective mode lets the target update the source.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaDateBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        // The setter assigns the property directly, so any trimming, parsing or validation of the
        // entered date text has to happen in the view model's own MetaDate setter.
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?> setter = static (source, value) => { source.MetaDate = value; } ;
        // The second tuple item is the success flag TypedBinding checks before using the value. It
        // is always true here because the path is one direct property, with no intermediate object
        // that could be missing.
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.String?, bool)> getter = static (source) => (source.MetaDate, true);
        // The single handler entry watches the view model itself for the name "MetaDate". A
        // PropertyChanged raised for MetaDate refreshes the target, while a notification naming
        // some other single property leaves this binding unchanged.
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "MetaDate"),
        	}
        );
    }
    /// <summary>
    /// Despite its name, this factory reads IsReportEditable, not a date-specific flag. The
    /// factories at 41 and 87 read the same property, so one IsReportEditable notification
    /// refreshes all three targets together.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaDateEditableBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        // With a null setter the binding has no way to write into the view model, so a change the
        // control makes to its own bound property stays on the control and never alters
        // IsReportEditable.
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = null;
        // The getter returns the shared flag unchanged, with no negation, so a target expecting
        // the opposite sense would need a converter, and none is copied from the extension here.
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.IsReportEditable, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "IsReportEditable"),
        	}
        );
    }
    /// <summary>
    /// Same shape as the MetaDate binding: a nullable string that is read, written back through the
    /// setter and refreshed on a "MetaReportNo" notification.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaReportNoBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?> setter = static (source, value) => { source.MetaReportNo = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.String?, bool)> getter = static (source) => (source.MetaReportNo, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "MetaReportNo"),
        	}
        );
    }
    /// <summary>
    /// Another read-only view of IsReportEditable, kept separate only by its factory name; its
    /// getter and handler are identical to those at 19 and 87.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaReportNoEditableBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = null;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.IsReportEditable, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "IsReportEditable"),
        	}
        );
    }
    /// <summary>
    /// Binds the report-number validity flag. Because it has a setter, a two-way target can also
    /// overwrite MetaReportNoInvalid, not just display it.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaReportNoInvalidBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        // The setter writes the bool it receives from the target, so whatever the view model does
        // when this flag changes runs on that write as well.
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = static (source, value) => { source.MetaReportNoInvalid = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.MetaReportNoInvalid, true);
        // The binding is held in a local so the extension's Converter can be attached before it is
        // returned, letting the markup decide how the bool is shown. When the markup names no
        // converter, null is copied and the raw bool passes through unchanged.
        global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "MetaReportNoInvalid"),
        	}
        );
        ((global::Microsoft.Maui.Controls.Internals.TypedBindingBase)binding).Converter = extension.Converter;
        return binding;
    }
    /// <summary>
    /// Binds IsReportLocked with a setter, so a two-way control such as a toggle can lock or unlock
    /// the report by writing straight into the view model.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase IsReportLockedBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = static (source, value) => { source.IsReportLocked = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.IsReportLocked, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "IsReportLocked"),
        	}
        );
    }
    /// <summary>
    /// Nullable string binding for MetaMd, built the same way as MetaDate and MetaReportNo,
    /// refreshed only by a "MetaMd" notification.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaMdBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?> setter = static (source, value) => { source.MetaMd = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.String?, bool)> getter = static (source) => (source.MetaMd, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "MetaMd"),
        	}
        );
    }
    /// <summary>
    /// Third read-only binding on IsReportEditable; changing how editability is computed in the
    /// view model affects this field together with the date and report-number fields.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaMdEditableBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = null;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.IsReportEditable, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "IsReportEditable"),
        	}
        );
    }
    /// <summary>
    /// Validity flag for MetaMd, paired with MetaMdInvalid the same way the report-number flag is
    /// paired with MetaReportNoInvalid.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase MetaMdInvalidBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = static (source, value) => { source.MetaMdInvalid = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.MetaMdInvalid, true);
        // As with the report-number flag, the Converter is copied after construction so the markup
        // can map the bool for display; no other extension setting is applied.
        global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "MetaMdInvalid"),
        	}
        );
        ((global::Microsoft.Maui.Controls.Internals.TypedBindingBase)binding).Converter = extension.Converter;
        return binding;
    }
    /// <summary>
    /// WellTitle is read and written as a nullable string, so clearing the title in the view model
    /// gives the target null rather than an empty string.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase WellTitleBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?> setter = static (source, value) => { source.WellTitle = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.String?, bool)> getter = static (source) => (source.WellTitle, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String?>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "WellTitle"),
        	}
        );
    }
    /// <summary>
    /// ReportSearchText is typed as a non-nullable string, unlike the metadata fields. Each text
    /// change the target pushes is assigned through the setter, where the view model can react to
    /// the new search term.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase ReportSearchTextBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String> setter = static (source, value) => { source.ReportSearchText = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.String, bool)> getter = static (source) => (source.ReportSearchText, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.String>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "ReportSearchText"),
        	}
        );
    }
    /// <summary>
    /// HasWellSelected is display-only: the null setter means the view can follow the selection
    /// state but never set it. The target refreshes only when "HasWellSelected" is announced.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase HasWellSelectedBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = null;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.HasWellSelected, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "HasWellSelected"),
        	}
        );
    }
    /// <summary>
    /// HasNoReportMatches has a setter, so a two-way target could overwrite it. Its value changes
    /// on screen only when the view model announces "HasNoReportMatches".
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase HasNoReportMatchesBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean> setter = static (source, value) => { source.HasNoReportMatches = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Boolean, bool)> getter = static (source) => (source.HasNoReportMatches, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "HasNoReportMatches"),
        	}
        );
    }
    /// <summary>
    /// The getter hands the ObservableCollection instance itself to the target. The handler
    /// re-reads only when the ReportItems property is replaced; items added or removed reach the
    /// list view through the collection's own change events, not through this binding.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase ReportItemsBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        // The null setter keeps the view from replacing the view model's collection; the
        // collection instance can only change through the view model.
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.ReportListItemVm>> setter = null;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.ReportListItemVm>, bool)> getter = static (source) => (source.ReportItems, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.ReportListItemVm>>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "ReportItems"),
        	}
        );
    }
    /// <summary>
    /// Binds the selected report row. The nullable item type means no selection is carried as null
    /// in both directions.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase SelectedReportItemBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.MainShellViewModel, global::App.Client.Maui.ViewModels.ReportListItemVm?> setter = static (source, value) => { source.SelectedReportItem = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, (global::App.Client.Maui.ViewModels.ReportListItemVm?, bool)> getter = static (source) => (source.SelectedReportItem, true);
        // The binding is held in a local so the extension's Mode can be copied after construction.
        // With TwoWay, picking a row in the view reaches SelectedReportItem through the setter;
        // with Default, the target property's own default mode decides.
        global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::App.Client.Maui.ViewModels.ReportListItemVm?> binding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.MainShellViewModel, global::App.Client.Maui.ViewModels.ReportListItemVm?>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.MainShellViewModel, object>, string>(static source => source, "SelectedReportItem"),
        	}
        );
        ((global::Microsoft.Maui.Controls.BindingBase)binding).Mode = extension.Mode;
        return binding;
    }
    /// <summary>
    /// Unlike the earlier factories, this binding's source is a ReportListItemVm, so it applies
    /// where the binding context is a single report item and watches "IsMatch" on that item only.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase ReportItemIsMatchBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        // The setter lets a two-way target mark an item as matching or not, writing into that one
        // item rather than the shell view model.
        global::System.Action<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Boolean> setter = static (source, value) => { source.IsMatch = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, (System.Boolean, bool)> getter = static (source) => (source.IsMatch, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Boolean>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>(static source => source, "IsMatch"),
        	}
        );
    }
    /// <summary>
    /// Reads the item's Guid Id for display or as a parameter; the null setter keeps the view from
    /// changing an item's identity.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase FirstReportItemIdBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Guid> setter = null;
        global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, (global::System.Guid, bool)> getter = static (source) => (source.Id, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Guid>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>(static source => source, "Id"),
        	}
        );
    }
    /// <summary>
    /// Identical to the factory at 190: same getter on Id, same null setter and same "Id" handler.
    /// It exists as a separate entry point for another place in the page that binds the item Id.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase SecondReportItemIdBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Guid> setter = null;
        global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, (global::System.Guid, bool)> getter = static (source) => (source.Id, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Guid>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>(static source => source, "Id"),
        	}
        );
    }
    /// <summary>
    /// Binds the item's DateTimeLine text with a setter, refreshed when that item announces
    /// "DateTimeLine". A two-way target could therefore rewrite the line shown for that item.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase ReportItemDateTimeLineBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.String> setter = static (source, value) => { source.DateTimeLine = value; } ;
        global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, (System.String, bool)> getter = static (source) => (source.DateTimeLine, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.String>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>(static source => source, "DateTimeLine"),
        	}
        );
    }
    /// <summary>
    /// A third copy of the read-only Id binding, matching those at 190 and 201; a change to how Id
    /// is read would have to be made in all three factories.
    /// </summary>
    internal static global::Microsoft.Maui.Controls.BindingBase ThirdReportItemIdBinding(global::Microsoft.Maui.Controls.Xaml.BindingExtension extension) {
        global::System.Action<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Guid> setter = null;
        global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, (global::System.Guid, bool)> getter = static (source) => (source.Id, true);
        return new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.ReportListItemVm, global::System.Guid>(
        	getter,
        	setter,
        	new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>[] {
        		new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ReportListItemVm, object>, string>(static source => source, "Id"),
        	}
        );
    }
}
