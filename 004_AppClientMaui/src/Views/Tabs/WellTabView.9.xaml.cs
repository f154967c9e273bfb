/*
 * Builds compiled, read-only bindings from a WellTabViewModel to its option lists and row
 * collections, for use by the well tab's markup. Each factory pairs a static getter that reads one
 * property with a single change handler that names that same property. MAUI can then refresh the
 * target whenever the view model raises PropertyChanged for that name. No factory holds state, so
 * each can be called in any order and as often as the markup needs.
 */
namespace App.Client.Maui.Views.Tabs
{
    public partial class WellTabView : Microsoft.Maui.Controls.ContentView
    {
        /// <summary>
        /// Yields the list behind the report time picker. The getter returns the pair
        /// (ReportTimeOptions, true), and the true flag tells the binding the read succeeded. The
        /// setter is null, so a target can never push a value back into the view model. Because the
        /// declared type is IReadOnlyList&lt;string&gt;, the binding itself only re-reads the list
        /// when PropertyChanged reports "ReportTimeOptions", for example after the view model swaps
        /// in a new list.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateReportTimeOptionsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            // The one handler tuple pairs a selector with a property name. The selector returns
            // the source itself as the object whose PropertyChanged is watched. The name string
            // must match the property exactly, or replacing the property will no longer update the
            // view.
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.Generic.IReadOnlyList<string>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.ReportTimeOptions, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.Generic.IReadOnlyList<string>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "ReportTimeOptions")
				}
                );
        }

        /// <summary>
        /// Binds the drilling interval choices as an ObservableCollection of LocalizedOptionVm.
        /// Adding or removing items is announced by the collection's own change events. A
        /// PropertyChanged for "DrillingIntervalOptions" is only needed when the whole collection
        /// instance is replaced.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateDrillingIntervalOptionsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.LocalizedOptionVm>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.DrillingIntervalOptions, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.LocalizedOptionVm>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "DrillingIntervalOptions")
				}
                );
        }

        /// <summary>
        /// Exposes CasedHoleRows one way. Editing a row changes the CasedHoleRowVm objects
        /// themselves and never goes through this binding. The binding only carries the collection
        /// reference, which is why a null setter is enough here.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateCasedHoleRowsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.CasedHoleRowVm>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.CasedHoleRows, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.CasedHoleRowVm>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "CasedHoleRows")
				}
                );
        }

        /// <summary>
        /// Same shape as the cased hole factory, but it reads OpenHoleRows and listens for the
        /// "OpenHoleRows" property name. If the view model assigns a new collection without raising
        /// that name, the view keeps showing the old instance.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateOpenHoleRowsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.OpenHoleRowVm>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.OpenHoleRows, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.OpenHoleRowVm>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "OpenHoleRows")
				}
                );
        }

        /// <summary>
        /// Reads DrillStringRows into an ObservableCollection&lt;DrillStringRowVm&gt; target. The
        /// type arguments must match the view model's property type, because the getter returns the
        /// property as is. A different collection type on the view model would stop this method
        /// from compiling.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateDrillStringRowsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.DrillStringRowVm>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.DrillStringRows, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.DrillStringRowVm>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "DrillStringRows")
				}
                );
        }

        /// <summary>
        /// Supplies the bit type choices as an ObservableCollection&lt;string&gt;. Unlike
        /// ReportTimeOptions, items added to this collection later reach a bound picker through the
        /// collection's change events. Raising a property change is not needed for those additions.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateBitTypeOptionsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<string>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.BitTypeOptions, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<string>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "BitTypeOptions")
				}
                );
        }

        /// <summary>
        /// Returns a read-only binding to NozzleRows. As in every factory here, the getter is a
        /// static lambda that captures nothing. The source object is passed in on each evaluation,
        /// so one binding object can serve any WellTabViewModel.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateNozzleRowsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.NozzleRowVm>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.NozzleRows, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.NozzleRowVm>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "NozzleRows")
				}
                );
        }

        /// <summary>
        /// Binds WellPlanRows, the last of the row collections. Its handler array holds a single
        /// entry watching the source for "WellPlanRows". Deeper paths are not tracked, so a change
        /// inside a row does not re-run this getter.
        /// </summary>
        internal static Microsoft.Maui.Controls.BindingBase CreateWellPlanRowsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension e) {
            // Passing the handler array is what keeps the binding live. With an empty array the
            // getter would run only when the binding context is set, and later replacements of
            // WellPlanRows would not show.
            return
                new Microsoft.Maui.Controls.Internals.TypedBinding<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.WellPlanRowVm>>(
                    // getter
                    static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => (bindingSource.WellPlanRows, true),
                    // setter
                    (System.Action<global::App.Client.Maui.ViewModels.WellTabViewModel, System.Collections.ObjectModel.ObservableCollection<global::App.Client.Maui.ViewModels.WellPlanRowVm>>)null,
                    new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>[] {
					new System.Tuple<System.Func<global::App.Client.Maui.ViewModels.WellTabViewModel, object>, string>(static (global::App.Client.Maui.ViewModels.WellTabViewModel bindingSource) => bindingSource as global::App.Client.Maui.ViewModels.WellTabViewModel, "WellPlanRows")
				}
                );
        }
    }
}
