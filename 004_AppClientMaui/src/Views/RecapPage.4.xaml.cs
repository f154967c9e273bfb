/*
 * Builds the compiled bindings for the recap page, each static factory taking the markup's binding
 * extension and returning a TypedBinding that reads one property through a delegate rather than by
 * resolving a path string. Four factories bind item lists from RecapViewModel (BolRows, TourRows,
 * InventoryRecapRows, ConcentrationRecapRows), the row factories read string fields from the row
 * view model each item template shows, and three factories tie a checked state to the single
 * SelectedTab string. Every getter reports success, and every binding listens for PropertyChanged
 * on its source for exactly the property it reads. Only the SelectedTab bindings carry a setter
 * and the extension's converter; the rest flow one way into the view and ignore their extension
 * argument.
 */
#pragma warning disable

namespace App.Client.Maui.Views;

using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;

public partial class RecapPage : global::Microsoft.Maui.Controls.ContentPage, global::App.Client.Maui.Services.IOverlayContentPage
{

/// <summary>
/// Binds a list's ItemsSource to RecapViewModel.BolRows; the extension argument is not read, so any
/// converter written in the markup for this binding has no effect.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateItemsSource2(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    // A null setter leaves this binding no way to write back, so it only carries values from the
    // view model to the control.
    System.Action<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapBolRowVm>> nullSetter = null;
    // The source type is fixed to RecapViewModel, so this binding resolves only when the page's
    // binding context is that view model.
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapBolRowVm>>(
    static source =>
    {
        // The getter pairs the value with true, so the binding always treats the path as resolved;
        // if BolRows is null, the control simply receives null.
        return ((source.BolRows, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(static source => source, "BolRows")});
    // The handler entry watches the view model itself for a "BolRows" change, so replacing the
    // collection rebinds the list, while adds and removes inside the same ObservableCollection
    // reach the list through its own collection notifications.
    return typedBinding;
}
/// <summary>
/// Row-level binding whose source is a RecapBolRowVm, the item a BOL row template is bound to,
/// rather than the page's view model.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText5(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapBolRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(
    static source =>
    {
        // The handler entry for this row fires only when the row raises PropertyChanged for
        // "ReportNumber"; a row that never raises it keeps showing the value read when the
        // template was bound.
        return ((source.ReportNumber, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(static source => source, "ReportNumber")});
    return typedBinding;
}
/// <summary>
/// Same read-only pattern as the report number binding, here for the row's ReportDate string.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText6(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapBolRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(
    static source =>
    {
        // The date is already a string on the row, so any formatting happens in RecapBolRowVm
        // before the value reaches this label.
        return ((source.ReportDate, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(static source => source, "ReportDate")});
    return typedBinding;
}
/// <summary>
/// Reads LeasedReceived from a BOL row; this and the next three factories share one shape and
/// differ only in the property read and the name watched.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText7(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapBolRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(
    static source =>
    {
        // The property read and the "LeasedReceived" name in the handler must match, otherwise the
        // label would refresh on a different property's change than the one it shows.
        return ((source.LeasedReceived, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(static source => source, "LeasedReceived")});
    return typedBinding;
}
/// <summary>
/// Reads LeasedReturned from the BOL row, one way into the label.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText8(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapBolRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(
    static source =>
    {
        // Null from the row passes through unchanged because the getter reports success for any
        // value.
        return ((source.LeasedReturned, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(static source => source, "LeasedReturned")});
    return typedBinding;
}
/// <summary>
/// Reads NonLeasedReceived from the BOL row for its column.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText9(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapBolRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(
    static source =>
    {
        // Watches "NonLeasedReceived" on the same row object the getter reads from.
        return ((source.NonLeasedReceived, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(static source => source, "NonLeasedReceived")});
    return typedBinding;
}
/// <summary>
/// Reads NonLeasedReturned, the last of the six BOL row columns bound here.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText10(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapBolRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(
    static source =>
    {
        // Like the other row bindings, it has no setter, so edits in the view never reach the row.
        return ((source.NonLeasedReturned, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(static source => source, "NonLeasedReturned")});
    return typedBinding;
}
/// <summary>
/// Two-way binding between a control's checked state and RecapViewModel.SelectedTab; this and the
/// two other IsChecked factories all write the same property, so the three controls share one
/// selection.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateIsChecked11(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    // The converter and its parameter come from the markup because the target is a checked state
    // while the source is a string; they bridge the two types in both directions, and dropping
    // them would hand the raw string to the target.
    var converter = @extension.Converter;
    var converterParameter = @extension.ConverterParameter;
    // When the control changes, the converter's back-conversion result is cast to string before it
    // is assigned, so that result must be a string or null or the cast throws
    // InvalidCastException.
    System.Action<global::App.Client.Maui.ViewModels.RecapViewModel, string> setter12 = (source, value) => source.SelectedTab = (string)value;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, string>(
    static source =>
    {
        // Reading SelectedTab back through the same converter lets every bound control recompute
        // its checked state whenever any one of them changes the shared value.
        return ((source.SelectedTab, true));
    },                   setter12,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(static source => source, "SelectedTab")}){Converter = converter, ConverterParameter = converterParameter};
    // Because the handler watches "SelectedTab" on the view model, a change made from code updates
    // all three controls as well.
    return typedBinding;
}

/// <summary>
/// Binds a second list to TourRows with the same read-only shape as the BOL list, rebinding only
/// when the view model replaces the collection.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateItemsSource17(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapTourRowVm>> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapTourRowVm>>(
    static source =>
    {
        // A null TourRows reaches the control as a null ItemsSource rather than failing the
        // binding.
        return ((source.TourRows, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(static source => source, "TourRows")});
    return typedBinding;
}
/// <summary>
/// Row binding for the tour template; the source is RecapTourRowVm, so it resolves only inside
/// items drawn from TourRows.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText20(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapTourRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapTourRowVm, string>(
    static source =>
    {
        // Reads ReportNumber from the tour row; it shares the name with the BOL row property, but
        // the typed source keeps the two bindings apart.
        return ((source.ReportNumber, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>(static source => source, "ReportNumber")});
    return typedBinding;
}
/// <summary>
/// Reads the tour row's ReportDate as a ready string.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText21(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapTourRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapTourRowVm, string>(
    static source =>
    {
        // Refreshes only on a "ReportDate" change raised by the tour row itself.
        return ((source.ReportDate, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>(static source => source, "ReportDate")});
    return typedBinding;
}
/// <summary>
/// Reads the tour row's Text property into a label.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText22(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapTourRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapTourRowVm, string>(
    static source =>
    {
        // As with the other row bindings, the label shows whatever string Text holds, including
        // null, without conversion.
        return ((source.Text, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>(static source => source, "Text")});
    return typedBinding;
}

/// <summary>
/// Second checked-state binding on SelectedTab, built like the first; it relies on the converter
/// parameter from the markup to tell this control's tab apart from the others.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateIsChecked23(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    var converter = @extension.Converter;
    var converterParameter = @extension.ConverterParameter;
    // The same cast rule applies: the value written back must be a string or null.
    System.Action<global::App.Client.Maui.ViewModels.RecapViewModel, string> setter24 = (source, value) => source.SelectedTab = (string)value;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, string>(
    static source =>
    {
        return ((source.SelectedTab, true));
    },                   setter24,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(static source => source, "SelectedTab")}){Converter = converter, ConverterParameter = converterParameter};
    return typedBinding;
}

/// <summary>
/// Binds the inventory list to InventoryRecapRows, one way, with refresh only when the collection
/// reference changes on the view model.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateItemsSource30(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapInventoryRowVm>> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapInventoryRowVm>>(
    static source =>
    {
        // The getter accepts a null collection as a resolved value.
        return ((source.InventoryRecapRows, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(static source => source, "InventoryRecapRows")});
    return typedBinding;
}
/// <summary>
/// Row binding for the inventory template, reading from RecapInventoryRowVm.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText33(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(
    static source =>
    {
        // Reads Product; the concentration row below reads a property of the same name on its own
        // type.
        return ((source.Product, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(static source => source, "Product")});
    return typedBinding;
}
/// <summary>
/// Reads the inventory row's Unit string.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText34(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(
    static source =>
    {
        // Watches "Unit" on the row, so a unit change raised by the row updates its label.
        return ((source.Unit, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(static source => source, "Unit")});
    return typedBinding;
}
/// <summary>
/// Reads TotalUsed, which the row already exposes as a string, so any number formatting happens in
/// the row view model.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText35(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(
    static source =>
    {
        // The handler name matches the property read, keeping label refreshes tied to TotalUsed.
        return ((source.TotalUsed, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(static source => source, "TotalUsed")});
    return typedBinding;
}
/// <summary>
/// Reads TotalCost as a string, so currency or rounding rules live in RecapInventoryRowVm, not
/// here.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText36(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(
    static source =>
    {
        // One-way like the rest of the inventory columns; edits in the view are not written to the
        // row.
        return ((source.TotalCost, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(static source => source, "TotalCost")});
    return typedBinding;
}

/// <summary>
/// Third checked-state binding on SelectedTab, completing the set of three controls that select
/// among the recap views.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateIsChecked37(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    var converter = @extension.Converter;
    var converterParameter = @extension.ConverterParameter;
    // The setter writes the shared property, so checking this control changes the value the other
    // two read and convert.
    System.Action<global::App.Client.Maui.ViewModels.RecapViewModel, string> setter38 = (source, value) => source.SelectedTab = (string)value;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, string>(
    static source =>
    {
        return ((source.SelectedTab, true));
    },                   setter38,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(static source => source, "SelectedTab")}){Converter = converter, ConverterParameter = converterParameter};
    return typedBinding;
}

/// <summary>
/// Binds the concentration list to ConcentrationRecapRows with the same one-way,
/// collection-reference tracking as the other lists.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateItemsSource39(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm>> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm>>(
    static source =>
    {
        // Null here reaches the control as a null ItemsSource instead of failing the binding.
        return ((source.ConcentrationRecapRows, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(static source => source, "ConcentrationRecapRows")});
    return typedBinding;
}
/// <summary>
/// Row binding for the concentration template, reading from RecapConcentrationRowVm.
/// </summary>
static global::Microsoft.Maui.Controls.BindingBase CreateText42(global::Microsoft.Maui.Controls.Xaml.BindingExtension @extension)
{
    System.Action<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, string> nullSetter = null;
    var typedBinding = new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, string>(
    static source =>
    {
        // Reads Product from the concentration row and refreshes when that row raises
        // PropertyChanged for "Product".
        return ((source.Product, true));
    },                   nullSetter,
    new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>[]{ new global::System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>(static source => source, "Product")});
    return typedBinding;
}

}
