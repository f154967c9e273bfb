/*
 * Static factory methods that each build a compiled, read-only MAUI binding for this tab view.
 * Every method pairs a getter delegate with a null setter and one change-handler entry, so the
 * binding reads its value from the source and never writes back. The list bindings take a
 * FenmeRixTabViewModel as source, and the four per-tab text bindings take a TabItemVm. The getter
 * and handler delegates are created from BindingFuncCache.Instance on first use and kept in static
 * fields on BindingFuncCache, so later calls reuse the same delegate objects.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
	/// <summary>
	/// Builds the binding for the tab collection. It rereads SelectSections whenever the source
	/// raises a change for "Tabs".
	/// </summary>
	internal static BindingBase BindTabItems (BindingExtension other)
	{
		// The setter stays null, so the binding has nothing to write back to the view model and
		// works one way only.
		Action<FenmeRixTabViewModel, ObservableCollection<TabItemVm>> assignBinding = null;
		// The ??= assigns the cached field only while it is null, so the method-group delegate is
		// created once and reused by every later call. Each handler tuple gives a function that
		// returns the object to watch, plus the property name whose change makes the binding run
		// its getter again.
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<TabItemVm>>(BindingFuncCache.SectionsSelector ??= BindingFuncCache.Instance.SelectSections, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.SectionsBoxer ??= BindingFuncCache.Instance.BoxSections, "Tabs") });
	}

	/// <summary>
	/// Binds one TabItemVm to a string through SelectTabKey, refreshed on changes to "Title".
	/// </summary>
	internal static BindingBase BindTabItemName (BindingExtension other)
	{
		Action<TabItemVm, string> assignBinding = null;
		// The handler name is the only thing that decides when this refreshes. A notification for
		// any name other than "Title" leaves the shown text as it was.
		return new TypedBinding<TabItemVm, string>(BindingFuncCache.TabKeySelector ??= BindingFuncCache.Instance.SelectTabKey, assignBinding, new[] { new Tuple<Func<TabItemVm, object>, string>(BindingFuncCache.TabKeyBoxer ??= BindingFuncCache.Instance.BoxTabKey, "Title") });
	}

	/// <summary>
	/// Like the binding above, this listens only to "Title" but reads through SelectTabKeyCopy. One
	/// "Title" change on a TabItemVm therefore reruns all four per-tab getters (name, header,
	/// subtitle, status) at once.
	/// </summary>
	internal static BindingBase BindTabItemHeader (BindingExtension other)
	{
		Action<TabItemVm, string> assignBinding = null;
		return new TypedBinding<TabItemVm, string>(BindingFuncCache.TabKeyCopySelector ??= BindingFuncCache.Instance.SelectTabKeyCopy, assignBinding, new[] { new Tuple<Func<TabItemVm, object>, string>(BindingFuncCache.TabKeyCopyBoxer ??= BindingFuncCache.Instance.BoxTabKeyCopy, "Title") });
	}

	/// <summary>
	/// Reads the tab's string through SelectTabLabel and refreshes on a "Title" change, the same
	/// trigger the other per-tab bindings use.
	/// </summary>
	internal static BindingBase BindTabItemSubtitle (BindingExtension other)
	{
		Action<TabItemVm, string> assignBinding = null;
		return new TypedBinding<TabItemVm, string>(BindingFuncCache.TabLabelSelector ??= BindingFuncCache.Instance.SelectTabLabel, assignBinding, new[] { new Tuple<Func<TabItemVm, object>, string>(BindingFuncCache.TabLabelBoxer ??= BindingFuncCache.Instance.BoxTabLabel, "Title") });
	}

	/// <summary>
	/// This is the fourth per-tab string binding. It uses SelectTabKeyAlt, and its cache fields are
	/// separate from the three above.
	/// </summary>
	internal static BindingBase BindTabItemStatus (BindingExtension other)
	{
		Action<TabItemVm, string> assignBinding = null;
		return new TypedBinding<TabItemVm, string>(BindingFuncCache.TabKeyAltSelector ??= BindingFuncCache.Instance.SelectTabKeyAlt, assignBinding, new[] { new Tuple<Func<TabItemVm, object>, string>(BindingFuncCache.TabKeyAltBoxer ??= BindingFuncCache.Instance.BoxTabKeyAlt, "Title") });
	}

	/// <summary>
	/// The collection bindings below all follow one pattern. Each has its own selector and boxer
	/// cache fields, and each refreshes only when the view model announces the listed property
	/// name.
	/// </summary>
	internal static BindingBase BindSolidsRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixSolidsRowVm>> assignBinding = null;
		// Replacing the SolidsRows collection raises a "SolidsRows" change, which makes the
		// binding hand the new collection to the view. Adding items to the existing
		// ObservableCollection does not change this binding; the collection's own notifications
		// cover that.
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixSolidsRowVm>>(BindingFuncCache.SolidsSelector ??= BindingFuncCache.Instance.SelectSolids, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.SolidsBoxer ??= BindingFuncCache.Instance.BoxSolids, "SolidsRows") });
	}

	/// <summary>
	/// Binds the screen rows collection and watches "ScreenRows".
	/// </summary>
	internal static BindingBase BindScreenRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixScreenRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixScreenRowVm>>(BindingFuncCache.ScreenSelector ??= BindingFuncCache.Instance.SelectScreen, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.ScreenBoxer ??= BindingFuncCache.Instance.BoxScreen, "ScreenRows") });
	}

	/// <summary>
	/// Binds the screen stock rows, which have their own row type, and watches "ScreenStockRows".
	/// </summary>
	internal static BindingBase BindScreenStockRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixScreenStockRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixScreenStockRowVm>>(BindingFuncCache.ScreenStockSelector ??= BindingFuncCache.Instance.SelectScreenStock, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.ScreenStockBoxer ??= BindingFuncCache.Instance.BoxScreenStock, "ScreenStockRows") });
	}

	/// <summary>
	/// Binds the loss rows and watches "LossRows".
	/// </summary>
	internal static BindingBase BindLossRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixLossRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixLossRowVm>>(BindingFuncCache.LossSelector ??= BindingFuncCache.Instance.SelectLoss, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.LossBoxer ??= BindingFuncCache.Instance.BoxLoss, "LossRows") });
	}

	/// <summary>
	/// Binds the benchmark rows and watches "BenchmarkRows".
	/// </summary>
	internal static BindingBase BindBenchmarkRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixBenchmarkRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixBenchmarkRowVm>>(BindingFuncCache.BenchmarkSelector ??= BindingFuncCache.Instance.SelectBenchmark, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.BenchmarkBoxer ??= BindingFuncCache.Instance.BoxBenchmark, "BenchmarkRows") });
	}

	/// <summary>
	/// Binds the retention rows and watches "RetentionRows".
	/// </summary>
	internal static BindingBase BindRetentionRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixRetentionRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixRetentionRowVm>>(BindingFuncCache.RetentionSelector ??= BindingFuncCache.Instance.SelectRetention, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.RetentionBoxer ??= BindingFuncCache.Instance.BoxRetention, "RetentionRows") });
	}

	/// <summary>
	/// Binds the waste rows and watches "WasteRows".
	/// </summary>
	internal static BindingBase BindWasteRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixWasteRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixWasteRowVm>>(BindingFuncCache.WasteSelector ??= BindingFuncCache.Instance.SelectWaste, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.WasteBoxer ??= BindingFuncCache.Instance.BoxWaste, "WasteRows") });
	}

	/// <summary>
	/// Binds the displacement rows and watches "DisplacementRows".
	/// </summary>
	internal static BindingBase BindDisplacementRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixDisplacementRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixDisplacementRowVm>>(BindingFuncCache.DisplacementSelector ??= BindingFuncCache.Instance.SelectDisplacement, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.DisplacementBoxer ??= BindingFuncCache.Instance.BoxDisplacement, "DisplacementRows") });
	}

	/// <summary>
	/// Binds the spacer rows and watches "SpacerRows".
	/// </summary>
	internal static BindingBase BindSpacerRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixSpacerRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixSpacerRowVm>>(BindingFuncCache.SpacerSelector ??= BindingFuncCache.Instance.SelectSpacer, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.SpacerBoxer ??= BindingFuncCache.Instance.BoxSpacer, "SpacerRows") });
	}

	/// <summary>
	/// Binds the filtration rows and watches "FiltrationRows".
	/// </summary>
	internal static BindingBase BindFiltrationRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixFiltrationRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixFiltrationRowVm>>(BindingFuncCache.FiltrationSelector ??= BindingFuncCache.Instance.SelectFiltration, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.FiltrationBoxer ??= BindingFuncCache.Instance.BoxFiltration, "FiltrationRows") });
	}

	/// <summary>
	/// Binds the tank rows and watches "TankRows".
	/// </summary>
	internal static BindingBase BindTankRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixTankRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixTankRowVm>>(BindingFuncCache.TankSelector ??= BindingFuncCache.Instance.SelectTank, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.TankBoxer ??= BindingFuncCache.Instance.BoxTank, "TankRows") });
	}

	/// <summary>
	/// Binds the extra test rows, whose delegates are cached under the Extra* fields, and watches
	/// "ExtraTestRows".
	/// </summary>
	internal static BindingBase BindExtraTestRows (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixExtraTestRowVm>> assignBinding = null;
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixExtraTestRowVm>>(BindingFuncCache.ExtraSelector ??= BindingFuncCache.Instance.SelectExtra, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.ExtraBoxer ??= BindingFuncCache.Instance.BoxExtra, "ExtraTestRows") });
	}

	/// <summary>
	/// Returns the summary-line collection through SelectSummary.
	/// </summary>
	internal static BindingBase BindSummaryLines (BindingExtension other)
	{
		Action<FenmeRixTabViewModel, ObservableCollection<FenmeRixSummaryLineVm>> assignBinding = null;
		// The watched name here is "SettlingRows". The binding therefore rereads the summary lines
		// when that property is announced, not on a name matching the method.
		return new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixSummaryLineVm>>(BindingFuncCache.SummarySelector ??= BindingFuncCache.Instance.SelectSummary, assignBinding, new[] { new Tuple<Func<FenmeRixTabViewModel, object>, string>(BindingFuncCache.SummaryBoxer ??= BindingFuncCache.Instance.BoxSummary, "SettlingRows") });
	}
}
