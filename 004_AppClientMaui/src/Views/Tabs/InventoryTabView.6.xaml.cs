/*
 * Supplies the compiled bindings for the inventory tab, for two lists: product rows and service
 * rows. Each static method takes the parsed binding markup and returns a strongly typed binding
 * that reads one property from either the tab's view model or a single row view model. The
 * top-level bindings point a list at the ProductRows or ServiceRows collection. The row bindings
 * are then evaluated against each item in that collection. None of the methods share state, so
 * they can be called in any order and as often as the view needs.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.ViewModels;
using System;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
namespace App.Client.Maui.Views.Tabs;
[XamlCompilation(XamlCompilationOptions.Skip)]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen, Version=10.0.0.0, Culture=neutral, PublicKeyToken=null", "10.0.0.0")]
public partial class InventoryTabView : ContentView
{
    /// <summary>
    /// Binds a list to the view model's ProductRows collection. The getter pairs the value with
    /// true, so every read counts as successful and the fallback value is not used. The null setter
    /// means the binding can never write back to the view model. The single handler entry makes the
    /// binding watch the view model itself for a PropertyChanged notification named ProductRows, so
    /// replacing the whole collection refreshes the list.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindProductRows(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.InventoryProductRowVm>>(static m => (m.ProductRows, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryTabViewModel, object>, string>[]{new(static m => m, "ProductRows")});

    /// <summary>
    /// Reads RowNumber from one product row as an int. The argument j is not used, so any
    /// StringFormat written in the markup is dropped here.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindRowNumber(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, int>(static source => (source.RowNumber, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "RowNumber")});

    /// <summary>
    /// Shows the Product string of a row. Because the setter is null, an editable control bound
    /// with this cannot push edits back into the row.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindProduct(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, string>(static m => (m.Product, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Product")});

    /// <summary>
    /// Reads the int Id of a row and copies StringFormat from the markup, so the number is
    /// formatted as text before display. For example, a format of "#{0}" with Id 7 shows "#7". If
    /// the markup sets no format, the raw number is shown.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindIdFormatted(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, int>(static source => (source.Id, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Id")}) { StringFormat = j.StringFormat };

    /// <summary>
    /// Reads the Unit string of a product row with no formatting. The binding refreshes when the
    /// row raises PropertyChanged for "Unit".
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindUnit(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, string>(static m => (m.Unit, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Unit")});

    /// <summary>
    /// Builds the same binding as BindIdFormatted: it reads Id, not RowNumber, and applies the
    /// markup's StringFormat.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindRowIdFormatted(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, int>(static source => (source.Id, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Id")}) { StringFormat = j.StringFormat };

    /// <summary>
    /// Also reads Id with the markup's StringFormat, so each control can carry its own format
    /// string while sharing one getter.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindIdFormattedB(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, int>(static source => (source.Id, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Id")}) { StringFormat = j.StringFormat };

    /// <summary>
    /// Builds the same binding as BindProductRows: the ProductRows collection, one-way, watched by
    /// name on the view model.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindProductRowsPath(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.InventoryProductRowVm>>(static m => (m.ProductRows, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryTabViewModel, object>, string>[]{new(static m => m, "ProductRows")});

    /// <summary>
    /// Reads Id without formatting, so the control receives the int itself rather than formatted
    /// text.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindId(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, int>(static source => (source.Id, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Id")});

    /// <summary>
    /// Reads the row's Name property, not Unit. Its change handler also listens for "Name", so a
    /// change to Unit does not refresh a control bound through this method.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindUnitPlain(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, string>(static m => (m.Name, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Name")});

    /// <summary>
    /// Reads Product, the same value BindProduct reads, without a string format.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindProductName(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, string>(static m => (m.Product, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Product")});

    /// <summary>
    /// Reads Unit, not Product, and watches for a "Unit" change notification.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindProductPath(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, string>(static m => (m.Unit, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Unit")});

    /// <summary>
    /// Reads Product and applies the markup's StringFormat. For example, a format of "Unit: {0}"
    /// with Product "kg" shows "Unit: kg".
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindUnitFormatted(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, string>(static source => (source.Product, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Product")}) { StringFormat = j.StringFormat };

    /// <summary>
    /// Identical to BindUnitFormatted: it reads Product with the markup's StringFormat.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindUnitFormattedAlt(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryProductRowVm, string>(static source => (source.Product, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryProductRowVm, object>, string>[]{new(static m => m, "Product")}) { StringFormat = j.StringFormat };

    /// <summary>
    /// Binds a list to the view model's ServiceRows collection, whose items are ServiceRowVm rather
    /// than product rows. The row-level bindings below therefore read from that type.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindServiceRows(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.ServiceRowVm>>(static m => (m.ServiceRows, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryTabViewModel, object>, string>[]{new(static m => m, "ServiceRows")});

    /// <summary>
    /// Reads the Service string of one service row and applies any StringFormat from the markup.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindServiceName(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.ServiceRowVm, string>(static m => (m.Service, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ServiceRowVm, object>, string>[]{new(static m => m, "Service")}) { StringFormat = j.StringFormat };

    /// <summary>
    /// Same binding as BindServiceRows: the ServiceRows collection, read-only, refreshed when the
    /// view model reports a "ServiceRows" change.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindServiceRowsPath(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.InventoryTabViewModel, global::System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.ServiceRowVm>>(static m => (m.ServiceRows, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.InventoryTabViewModel, object>, string>[]{new(static m => m, "ServiceRows")});

    /// <summary>
    /// Same as BindServiceName: it reads Service from a service row with the markup's StringFormat,
    /// and has no setter, so the display is one-way.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase BindServiceNameFormatted(global::Microsoft.Maui.Controls.Xaml.BindingExtension j) => new global::Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.ServiceRowVm, string>(static source => (source.Service, true), null, new global::System.Tuple<global::System.Func<global::App.Client.Maui.ViewModels.ServiceRowVm, object>, string>[]{new(static m => m, "Service")}) { StringFormat = j.StringFormat };

}
