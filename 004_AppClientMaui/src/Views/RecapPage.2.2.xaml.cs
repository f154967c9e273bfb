/*
 * Builds the compiled, strongly typed bindings that the recap page's XAML uses, one static factory
 * per bound value. There are four groups: bill-of-lading rows, tour rows, inventory rows and
 * concentration rows. For the last three, one factory binds RecapViewModel to an
 * ObservableCollection of row view models, and the other factories bind each text field of a
 * single row. Every factory pairs a getter delegate with a change-notification handler, both taken
 * from BindingCache.Instance, plus a property name from Resources.StringTable. Each call builds a
 * new TypedBinding, so callers never share binding objects.
 */
namespace App.Client.Maui.Views;
public partial class RecapPage : ContentPage, global::App.Client.Maui.Services.IOverlayContentPage
{
    /// <summary>
    /// First text field of a RecapBolRowVm, read through GetBolReportNumber. This string-table
    /// entry is also used by the first tour-row binding, so both row types are watched under the
    /// same property name.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateBolRowFirstBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // The setter argument is null, so the binding only reads from the row and cannot write a
        // value back to it. The single handler tuple gives the object to watch for PropertyChanged
        // and the property name whose change re-runs the getter.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(BindingCache.Instance.GetBolReportNumber, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(BindingCache.Instance.BolReportNumberSource, global::Resources.StringTable.BFr())});
    }
    /// <summary>
    /// Second BOL-row field, the report date. It shares its string-table entry with the tour-row
    /// date binding below.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateBolRowSecondBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Same shape as the first BOL binding: it only reads, and one handler pairs
        // BolReportDateSource with the name that triggers a refresh.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(BindingCache.Instance.GetBolReportDate, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(BindingCache.Instance.BolReportDateSource, global::Resources.StringTable.ed())});
    }
    /// <summary>
    /// Third BOL-row field, read through GetLeasedReceived.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateBolRowThirdBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // If the watched object raises a change for a name other than this one, the label is not
        // refreshed. The getter and the handler name must stay in step when the row model changes.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(BindingCache.Instance.GetLeasedReceived, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(BindingCache.Instance.LeasedReceivedSource, global::Resources.StringTable.BFy())});
    }
    /// <summary>
    /// Fourth BOL-row field, read through GetLeasedReturned and watched through
    /// LeasedReturnedSource.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateBolRowFourthBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Same read-only construction, with BFZ as the watched name.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(BindingCache.Instance.GetLeasedReturned, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(BindingCache.Instance.LeasedReturnedSource, global::Resources.StringTable.BFZ())});
    }
    /// <summary>
    /// Fifth BOL-row field, read through GetNonLeasedReceived and watched under the BFz entry.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateBolRowFifthBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // The BFz name here and the BFZ name in the previous binding are separate string-table
        // members that differ only in case, so they must not be swapped.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(BindingCache.Instance.GetNonLeasedReceived, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(BindingCache.Instance.NonLeasedReceivedSource, global::Resources.StringTable.BFz())});
    }
    /// <summary>
    /// Sixth and last BOL-row field, read through GetNonLeasedReturned and watched through
    /// NonLeasedReturnedSource.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateBolRowSixthBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Read-only, like the other five BOL bindings, with BfA as the watched name.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapBolRowVm, string>(BindingCache.Instance.GetNonLeasedReturned, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapBolRowVm, object>, string>(BindingCache.Instance.NonLeasedReturnedSource, global::Resources.StringTable.BfA())});
    }
    /// <summary>
    /// Binds the page's RecapViewModel to its tour rows. The target receives the
    /// ObservableCollection itself, not a copy, so later adds and removes reach the list through
    /// the collection's own events.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateRecapToursBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // The handler watches ViewModelSource under the BFn name. Replacing the whole collection
        // on the view model is picked up only if that property raises a change under this name.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapTourRowVm>>(BindingCache.Instance.SelectTourRows, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(BindingCache.Instance.ViewModelSource, global::Resources.StringTable.BFn())});
    }
    /// <summary>
    /// First tour-row field, the report number. It is watched under the same BFr name as the BOL
    /// report number.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateTourRowFirstBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Like the BOL bindings, it only reads, and one handler pairs TourRowSource with the
        // property name.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapTourRowVm, string>(BindingCache.Instance.SelectReportNumber, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>(BindingCache.Instance.TourRowSource, global::Resources.StringTable.BFr())});
    }
    /// <summary>
    /// Second tour-row field, the report date, watched under the shared ed entry.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateTourRowSecondBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Uses its own getter, SelectReportDate, and its own source, TourRowDateSource, even
        // though the property name matches the BOL date binding.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapTourRowVm, string>(BindingCache.Instance.SelectReportDate, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>(BindingCache.Instance.TourRowDateSource, global::Resources.StringTable.ed())});
    }
    /// <summary>
    /// Third tour-row field, read through SelectTourText.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateTourRowThirdBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // This is the only binding in the page watched under the KG entry.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapTourRowVm, string>(BindingCache.Instance.SelectTourText, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapTourRowVm, object>, string>(BindingCache.Instance.TourRowTextSource, global::Resources.StringTable.KG())});
    }
    /// <summary>
    /// Binds RecapViewModel to its inventory rows, in the same way as the tour collection binding.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateRecapInventoryBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // The watched source is InventoryViewModelSource, under the BFO name. Here the uppercase
        // BFO and the concentration binding's lowercase BFo are separate entries.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapInventoryRowVm>>(BindingCache.Instance.SelectInventoryRows, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(BindingCache.Instance.InventoryViewModelSource, global::Resources.StringTable.BFO())});
    }
    /// <summary>
    /// First inventory-row field, the product.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateInventoryRowFirstBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // It shares the EY name with the concentration product binding, so the two row types must
        // expose that property under the same name.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(BindingCache.Instance.SelectInventoryProduct, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(BindingCache.Instance.InventoryRowSource, global::Resources.StringTable.EY())});
    }
    /// <summary>
    /// Second inventory-row field, the unit.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateInventoryRowSecondBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Watched under the aw entry, which the concentration unit binding also uses.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(BindingCache.Instance.SelectInventoryUnit, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(BindingCache.Instance.InventoryUnitSource, global::Resources.StringTable.aw())});
    }
    /// <summary>
    /// Third inventory-row field, the total used.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateInventoryRowThirdBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Its watched name, BFW, is shared with the concentration total-used binding.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(BindingCache.Instance.SelectInventoryTotalUsed, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(BindingCache.Instance.InventoryTotalUsedSource, global::Resources.StringTable.BFW())});
    }
    /// <summary>
    /// Fourth inventory-row field, the total cost. Only inventory rows have a cost binding.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateInventoryRowFourthBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Watched under BFw, which is a different string-table member from the BFW used by the
        // total-used bindings.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, string>(BindingCache.Instance.SelectInventoryTotalCost, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapInventoryRowVm, object>, string>(BindingCache.Instance.InventoryTotalCostSource, global::Resources.StringTable.BFw())});
    }
    /// <summary>
    /// Binds RecapViewModel to its concentration rows, in the same way as the tour and inventory
    /// collection bindings.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateRecapConcentrationsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // The handler watches ConcentrationViewModelSource under the BFo name.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm>>(BindingCache.Instance.SelectConcentrationRows, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapViewModel, object>, string>(BindingCache.Instance.ConcentrationViewModelSource, global::Resources.StringTable.BFo())});
    }
    /// <summary>
    /// First concentration-row field, the product.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateConcentrationRowFirstBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Uses the EY name shared with inventory rows, but reads through its own getter and source
        // delegates.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, string>(BindingCache.Instance.SelectConcentrationProduct, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>(BindingCache.Instance.ConcentrationRowSource, global::Resources.StringTable.EY())});
    }
    /// <summary>
    /// Second concentration-row field, the unit.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateConcentrationRowSecondBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Same read-only construction, with the aw name and ConcentrationUnitSource.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, string>(BindingCache.Instance.SelectConcentrationUnit, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>(BindingCache.Instance.ConcentrationUnitSource, global::Resources.StringTable.aw())});
    }
    /// <summary>
    /// Third concentration-row field, the total used.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateConcentrationRowThirdBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // Watched under BFW, matching the inventory total-used binding.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, string>(BindingCache.Instance.SelectConcentrationTotalUsed, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>(BindingCache.Instance.ConcentrationTotalUsedSource, global::Resources.StringTable.BFW())});
    }
    /// <summary>
    /// Fourth concentration-row field, read through SelectConcentrationFinalConc. Only
    /// concentration rows have this binding; inventory rows have a cost binding in this position.
    /// </summary>
    internal static Microsoft.Maui.Controls.BindingBase CreateConcentrationRowFourthBinding(Microsoft.Maui.Controls.Xaml.BindingExtension cs)
    {
        // The br entry is used only here. A rename of this row property needs both the getter and
        // this handler name changed together.
        return new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, string>(BindingCache.Instance.SelectConcentrationFinalConc, null, new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>[]{new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.RecapConcentrationRowVm, object>, string>(BindingCache.Instance.ConcentrationFinalConcSource, global::Resources.StringTable.br())});
    }
}
