/*
 * Builds compiled, typed bindings that connect the pump tab's controls to a PumpTabViewModel and
 * to its matrix and solids row view models. Each Bind method creates a TypedBinding whose getter
 * reads one property and whose single handler entry names the object and property to watch for
 * change notifications. The getter and handler delegates are made on first use from the one
 * BindingCache instance and kept in static fields, so later bindings reuse them. Three bindings
 * read row collections from the view model; the other fourteen read values from one matrix or
 * solids row.
 */
using System;
using System.Collections.ObjectModel;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Resources;

namespace App.Client.Maui.Views.Tabs
{
    public partial class PumpTabView : ContentView
    {
        /// <summary>
        /// Binds to PumpTabViewModel.PumpMatrixRows; the markup extension argument is not read
        /// here, so settings on it such as StringFormat do not reach this binding.
        /// </summary>
        internal static BindingBase BindMatrixRows(BindingExtension extension)
        {
            // The getter yields a (value, succeeded) pair, the setter is null so no write path
            // back to the view model is supplied, and the handler pair tells the binding to listen
            // on the object the selector returns for the property name given by StringTable.Ow().
            return new TypedBinding<PumpTabViewModel, ObservableCollection<PumpMatrixRowVm>>(
                BindingCache.MatrixRowsSelector ?? (BindingCache.MatrixRowsSelector = BindingCache.Instance.SelectMatrixRows),
                null,
                new[] { new Tuple<Func<PumpTabViewModel, object>, string>(BindingCache.ViewModelSelector ?? (BindingCache.ViewModelSelector = BindingCache.Instance.SelectViewModelObject), StringTable.Ow()) });
        }

        /// <summary>
        /// Reads row.Quantity as a string; for a row whose Quantity is "12" the getter yields
        /// ("12", true) and the control shows "12", while the null setter gives no way to write an
        /// edit back into row.Quantity.
        /// </summary>
        internal static BindingBase BindMatrixQuantity(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.QuantitySelector ?? (BindingCache.QuantitySelector = BindingCache.Instance.SelectQuantity),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.RowSelector ?? (BindingCache.RowSelector = BindingCache.Instance.SelectRowObject), StringTable.On()) });
        }

        /// <summary>
        /// Same read of row.Quantity and same watched name as BindMatrixQuantity, but through its
        /// own pair of cache fields, so the two bindings share no delegate instances.
        /// </summary>
        internal static BindingBase BindMatrixQuantityText(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.QuantityTextSelector ?? (BindingCache.QuantityTextSelector = BindingCache.Instance.SelectQuantityText),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.QuantityTextObjectSelector ?? (BindingCache.QuantityTextObjectSelector = BindingCache.Instance.SelectRowObjectText), StringTable.On()) });
        }

        /// <summary>
        /// Reads row.IsCalcRow as a bool and listens on the row under the name from
        /// StringTable.Me(); a row with IsCalcRow true yields (true, true), where the first item is
        /// the value and the second marks the read as done.
        /// </summary>
        internal static BindingBase BindMatrixCalcFlag(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, bool>(
                BindingCache.CalcFlagSelector ?? (BindingCache.CalcFlagSelector = BindingCache.Instance.SelectCalcFlag),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.CalcRowSelector ?? (BindingCache.CalcRowSelector = BindingCache.Instance.SelectCalcRowObject), StringTable.Me()) });
        }

        /// <summary>
        /// Reads row.RowKey and listens under the name from StringTable.oJ(), the name every RowKey
        /// binding here uses.
        /// </summary>
        internal static BindingBase BindMatrixRowKey(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.RowKeySelector ?? (BindingCache.RowKeySelector = BindingCache.Instance.SelectRowKey),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.RowKeyObjectSelector ?? (BindingCache.RowKeyObjectSelector = BindingCache.Instance.SelectRowKeyObject), StringTable.oJ()) });
        }

        /// <summary>
        /// Another one-way read of row.Quantity, filled from the QuantityDisplay cache fields.
        /// </summary>
        internal static BindingBase BindMatrixQuantityDisplay(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.QuantityDisplaySelector ?? (BindingCache.QuantityDisplaySelector = BindingCache.Instance.SelectQuantityDisplay),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.QuantityDisplayObjectSelector ?? (BindingCache.QuantityDisplayObjectSelector = BindingCache.Instance.SelectQuantityDisplayObject), StringTable.On()) });
        }

        /// <summary>
        /// Another one-way read of row.IsCalcRow, filled from the CalcFlagDisplay cache fields.
        /// </summary>
        internal static BindingBase BindMatrixCalcFlagDisplay(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, bool>(
                BindingCache.CalcFlagDisplaySelector ?? (BindingCache.CalcFlagDisplaySelector = BindingCache.Instance.SelectCalcFlagDisplay),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.CalcFlagDisplayObjectSelector ?? (BindingCache.CalcFlagDisplayObjectSelector = BindingCache.Instance.SelectCalcFlagDisplayObject), StringTable.Me()) });
        }

        /// <summary>
        /// Another one-way read of row.RowKey, filled from the RowKeyDisplay cache fields.
        /// </summary>
        internal static BindingBase BindMatrixRowKeyDisplay(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.RowKeyDisplaySelector ?? (BindingCache.RowKeyDisplaySelector = BindingCache.Instance.SelectRowKeyDisplay),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.RowKeyDisplayObjectSelector ?? (BindingCache.RowKeyDisplayObjectSelector = BindingCache.Instance.SelectRowKeyDisplayObject), StringTable.oJ()) });
        }

        /// <summary>
        /// Reads row.Quantity with a null setter, so a control bound here only displays the value
        /// through this binding.
        /// </summary>
        internal static BindingBase BindMatrixQuantityEdit(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.QuantityEditSelector ?? (BindingCache.QuantityEditSelector = BindingCache.Instance.SelectQuantityEdit),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.QuantityEditObjectSelector ?? (BindingCache.QuantityEditObjectSelector = BindingCache.Instance.SelectQuantityEditObject), StringTable.On()) });
        }

        /// <summary>
        /// Reads row.IsCalcRow through the CalcFlagEdit cache fields, with a null setter like the
        /// other flag bindings.
        /// </summary>
        internal static BindingBase BindMatrixCalcFlagEdit(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, bool>(
                BindingCache.CalcFlagEditSelector ?? (BindingCache.CalcFlagEditSelector = BindingCache.Instance.SelectCalcFlagEdit),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.CalcFlagEditObjectSelector ?? (BindingCache.CalcFlagEditObjectSelector = BindingCache.Instance.SelectCalcFlagEditObject), StringTable.Me()) });
        }

        /// <summary>
        /// Reads row.RowKey as a string through the RowKeyEdit cache fields, and watches the same
        /// name from StringTable.oJ() as the other RowKey bindings.
        /// </summary>
        internal static BindingBase BindMatrixCalcFlagLabel(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.RowKeyEditSelector ?? (BindingCache.RowKeyEditSelector = BindingCache.Instance.SelectRowKeyEdit),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.RowKeyEditObjectSelector ?? (BindingCache.RowKeyEditObjectSelector = BindingCache.Instance.SelectRowKeyEditObject), StringTable.oJ()) });
        }

        /// <summary>
        /// Reads row.Quantity as a string through the QuantityToggle cache fields, and watches the
        /// same name from StringTable.On() as the other Quantity bindings.
        /// </summary>
        internal static BindingBase BindMatrixRowKeyLabel(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.QuantityToggleSelector ?? (BindingCache.QuantityToggleSelector = BindingCache.Instance.SelectQuantityToggle),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.QuantityToggleObjectSelector ?? (BindingCache.QuantityToggleObjectSelector = BindingCache.Instance.SelectQuantityToggleObject), StringTable.On()) });
        }

        /// <summary>
        /// Reads row.IsCalcRow through the CalcFlagToggle cache fields.
        /// </summary>
        internal static BindingBase BindMatrixCalcFlagToggle(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, bool>(
                BindingCache.CalcFlagToggleSelector ?? (BindingCache.CalcFlagToggleSelector = BindingCache.Instance.SelectCalcFlagToggle),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.CalcFlagToggleObjectSelector ?? (BindingCache.CalcFlagToggleObjectSelector = BindingCache.Instance.SelectCalcFlagToggleObject), StringTable.Me()) });
        }

        /// <summary>
        /// Reads row.RowKey through the RowKeyToggle cache fields.
        /// </summary>
        internal static BindingBase BindMatrixRowKeyToggle(BindingExtension extension)
        {
            return new TypedBinding<PumpMatrixRowVm, string>(
                BindingCache.RowKeyToggleSelector ?? (BindingCache.RowKeyToggleSelector = BindingCache.Instance.SelectRowKeyToggle),
                null,
                new[] { new Tuple<Func<PumpMatrixRowVm, object>, string>(BindingCache.RowKeyToggleObjectSelector ?? (BindingCache.RowKeyToggleObjectSelector = BindingCache.Instance.SelectRowKeyToggleObject), StringTable.oJ()) });
        }

        /// <summary>
        /// Binds to PumpTabViewModel.SolidsRows and listens on the view model for the property name
        /// from StringTable.Ms().
        /// </summary>
        internal static BindingBase BindSolidsRows(BindingExtension extension)
        {
            return new TypedBinding<PumpTabViewModel, ObservableCollection<SolidsEquipmentRowVm>>(
                BindingCache.SolidsRowsSelector ?? (BindingCache.SolidsRowsSelector = BindingCache.Instance.SelectSolidsRows),
                null,
                new[] { new Tuple<Func<PumpTabViewModel, object>, string>(BindingCache.ViewModelSolidsSelector ?? (BindingCache.ViewModelSolidsSelector = BindingCache.Instance.SelectViewModelSolidsObject), StringTable.Ms()) });
        }

        /// <summary>
        /// Binds a single SolidsEquipmentRowVm's EquipmentKey; the handler's selector comes from
        /// SelectSolidsRow and is cached in SolidsRowObjectSelector, watched under the name from
        /// StringTable.oj().
        /// </summary>
        internal static BindingBase BindSolidsEquipmentKey(BindingExtension extension)
        {
            var binding = new TypedBinding<SolidsEquipmentRowVm, string>(
                BindingCache.EquipmentKeySelector ?? (BindingCache.EquipmentKeySelector = BindingCache.Instance.SelectEquipmentKey),
                null,
                new[] { new Tuple<Func<SolidsEquipmentRowVm, object>, string>(BindingCache.SolidsRowObjectSelector ?? (BindingCache.SolidsRowObjectSelector = BindingCache.Instance.SelectSolidsRow), StringTable.oj()) });
            // This is the only binding in this file that copies StringFormat from the markup
            // extension, so a format such as "Unit {0}" with an EquipmentKey of "A" displays "Unit
            // A"; the other bindings drop any StringFormat given in markup.
            binding.StringFormat = extension.StringFormat;
            return binding;
        }

        /// <summary>
        /// Builds a binding for the time distribution row collection from SelectTimeRows, whose
        /// cached delegate type yields an ObservableCollection of TimeDistributionRowVm with a
        /// flag, and watches the object from SelectViewModel under the name from StringTable.oi().
        /// </summary>
        internal static BindingBase BindTimeDistributionRows(BindingExtension extension)
        {
            return new TypedBinding<PumpTabViewModel, ObservableCollection<TimeDistributionRowVm>>(
                BindingCache.TimeDistributionRowsSelector ?? (BindingCache.TimeDistributionRowsSelector = BindingCache.Instance.SelectTimeRows),
                null,
                new[] { new Tuple<Func<PumpTabViewModel, object>, string>(BindingCache.TimeDistributionObjectSelector ?? (BindingCache.TimeDistributionObjectSelector = BindingCache.Instance.SelectViewModel), StringTable.oi()) });
        }

        [Serializable]
        private sealed partial class BindingCache
        {
            /// <summary>
            /// Every field starts null and is filled by its Bind method on first call through ??
            /// and =, so the method group becomes a delegate once per field and is reused after
            /// that.
            /// </summary>
            public static Func<PumpTabViewModel, (ObservableCollection<PumpMatrixRowVm>, bool)> MatrixRowsSelector;
            /// <summary>
            /// Each getter field is paired with an object-returning field that the binding uses as
            /// the source to watch for property changes.
            /// </summary>
            public static Func<PumpTabViewModel, object> ViewModelSelector;
            /// <summary>
            /// Getter fields return a tuple whose second item reports whether the value could be
            /// read; every Select method here always reports true.
            /// </summary>
            public static Func<PumpMatrixRowVm, (string, bool)> QuantitySelector;
            public static Func<PumpMatrixRowVm, object> RowSelector;
            public static Func<PumpMatrixRowVm, (string, bool)> QuantityTextSelector;
            public static Func<PumpMatrixRowVm, object> QuantityTextObjectSelector;
            /// <summary>
            /// The (bool, bool) fields carry IsCalcRow, read by four separate bindings.
            /// </summary>
            public static Func<PumpMatrixRowVm, (bool, bool)> CalcFlagSelector;
            public static Func<PumpMatrixRowVm, object> CalcRowSelector;
            public static Func<PumpMatrixRowVm, (string, bool)> RowKeySelector;
            public static Func<PumpMatrixRowVm, object> RowKeyObjectSelector;
            public static Func<PumpMatrixRowVm, (string, bool)> QuantityDisplaySelector;
            public static Func<PumpMatrixRowVm, object> QuantityDisplayObjectSelector;
            public static Func<PumpMatrixRowVm, (bool, bool)> CalcFlagDisplaySelector;
            public static Func<PumpMatrixRowVm, object> CalcFlagDisplayObjectSelector;
            public static Func<PumpMatrixRowVm, (string, bool)> RowKeyDisplaySelector;
            public static Func<PumpMatrixRowVm, object> RowKeyDisplayObjectSelector;
            public static Func<PumpMatrixRowVm, (string, bool)> QuantityEditSelector;
            public static Func<PumpMatrixRowVm, object> QuantityEditObjectSelector;
            public static Func<PumpMatrixRowVm, (bool, bool)> CalcFlagEditSelector;
            public static Func<PumpMatrixRowVm, object> CalcFlagEditObjectSelector;
            public static Func<PumpMatrixRowVm, (string, bool)> RowKeyEditSelector;
            public static Func<PumpMatrixRowVm, object> RowKeyEditObjectSelector;
            /// <summary>
            /// The QuantityToggle pair feeds BindMatrixRowKeyLabel, which reads Quantity.
            /// </summary>
            public static Func<PumpMatrixRowVm, (string, bool)> QuantityToggleSelector;
            public static Func<PumpMatrixRowVm, object> QuantityToggleObjectSelector;
            public static Func<PumpMatrixRowVm, (bool, bool)> CalcFlagToggleSelector;
            public static Func<PumpMatrixRowVm, object> CalcFlagToggleObjectSelector;
            public static Func<PumpMatrixRowVm, (string, bool)> RowKeyToggleSelector;
            public static Func<PumpMatrixRowVm, object> RowKeyToggleObjectSelector;
            /// <summary>
            /// The Solids and TimeDistribution fields start from PumpTabViewModel, unlike the
            /// matrix row fields above them.
            /// </summary>
            public static Func<PumpTabViewModel, (ObservableCollection<SolidsEquipmentRowVm>, bool)> SolidsRowsSelector;
            public static Func<PumpTabViewModel, object> ViewModelSolidsSelector;
            /// <summary>
            /// EquipmentKeySelector is the only getter here typed on SolidsEquipmentRowVm.
            /// </summary>
            public static Func<SolidsEquipmentRowVm, (string, bool)> EquipmentKeySelector;
            public static Func<SolidsEquipmentRowVm, object> SolidsRowObjectSelector;
            public static Func<PumpTabViewModel, (ObservableCollection<TimeDistributionRowVm>, bool)> TimeDistributionRowsSelector;
            public static Func<PumpTabViewModel, object> TimeDistributionObjectSelector;

            /// <summary>
            /// Single instance that every cached delegate is bound to; the Select methods shown
            /// keep no state, so sharing it among all bindings changes no result.
            /// </summary>
            public static readonly BindingCache Instance = new BindingCache();

            /// <summary>
            /// Pairs whatever PumpMatrixRows returns with true, so even a null collection counts as
            /// a successful read and the target receives null.
            /// </summary>
            internal (ObservableCollection<PumpMatrixRowVm>, bool) SelectMatrixRows(PumpTabViewModel viewModel)
            {
                return (viewModel.PumpMatrixRows, true);
            }

            /// <summary>
            /// Returns the view model itself, making it the object whose change notifications
            /// refresh the matrix rows binding.
            /// </summary>
            internal object SelectViewModelObject(PumpTabViewModel viewModel)
            {
                return viewModel;
            }

            /// <summary>
            /// Pairs row.Quantity with true; a null Quantity is still reported as read, so the
            /// control gets null rather than a fallback.
            /// </summary>
            internal (string, bool) SelectQuantity(PumpMatrixRowVm row)
            {
                return (row.Quantity, true);
            }

            /// <summary>
            /// Identity selector: the binding watches the row itself for the Quantity change name.
            /// </summary>
            internal object SelectRowObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectQuantity, delivered through QuantityTextSelector.
            /// </summary>
            internal (string, bool) SelectQuantityText(PumpMatrixRowVm row)
            {
                return (row.Quantity, true);
            }

            internal object SelectRowObjectText(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Pairs row.IsCalcRow with true, so the bool target always gets the current flag.
            /// </summary>
            internal (bool, bool) SelectCalcFlag(PumpMatrixRowVm row)
            {
                return (row.IsCalcRow, true);
            }

            internal object SelectCalcRowObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Pairs row.RowKey with true.
            /// </summary>
            internal (string, bool) SelectRowKey(PumpMatrixRowVm row)
            {
                return (row.RowKey, true);
            }

            internal object SelectRowKeyObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectQuantity, delivered through QuantityDisplaySelector.
            /// </summary>
            internal (string, bool) SelectQuantityDisplay(PumpMatrixRowVm row)
            {
                return (row.Quantity, true);
            }

            internal object SelectQuantityDisplayObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectCalcFlag, delivered through CalcFlagDisplaySelector.
            /// </summary>
            internal (bool, bool) SelectCalcFlagDisplay(PumpMatrixRowVm row)
            {
                return (row.IsCalcRow, true);
            }

            internal object SelectCalcFlagDisplayObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectRowKey, delivered through RowKeyDisplaySelector.
            /// </summary>
            internal (string, bool) SelectRowKeyDisplay(PumpMatrixRowVm row)
            {
                return (row.RowKey, true);
            }

            internal object SelectRowKeyDisplayObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectQuantity, delivered through QuantityEditSelector.
            /// </summary>
            internal (string, bool) SelectQuantityEdit(PumpMatrixRowVm row)
            {
                return (row.Quantity, true);
            }

            internal object SelectQuantityEditObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectCalcFlag, delivered through CalcFlagEditSelector.
            /// </summary>
            internal (bool, bool) SelectCalcFlagEdit(PumpMatrixRowVm row)
            {
                return (row.IsCalcRow, true);
            }

            internal object SelectCalcFlagEditObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Reads RowKey and is used by BindMatrixCalcFlagLabel.
            /// </summary>
            internal (string, bool) SelectRowKeyEdit(PumpMatrixRowVm row)
            {
                return (row.RowKey, true);
            }

            internal object SelectRowKeyEditObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Reads Quantity and is used by BindMatrixRowKeyLabel.
            /// </summary>
            internal (string, bool) SelectQuantityToggle(PumpMatrixRowVm row)
            {
                return (row.Quantity, true);
            }

            internal object SelectQuantityToggleObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectCalcFlag, delivered through CalcFlagToggleSelector.
            /// </summary>
            internal (bool, bool) SelectCalcFlagToggle(PumpMatrixRowVm row)
            {
                return (row.IsCalcRow, true);
            }

            internal object SelectCalcFlagToggleObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Same read as SelectRowKey, delivered through RowKeyToggleSelector.
            /// </summary>
            internal (string, bool) SelectRowKeyToggle(PumpMatrixRowVm row)
            {
                return (row.RowKey, true);
            }

            internal object SelectRowKeyToggleObject(PumpMatrixRowVm row)
            {
                return row;
            }

            /// <summary>
            /// Pairs whatever SolidsRows returns with true, including null.
            /// </summary>
            internal (ObservableCollection<SolidsEquipmentRowVm>, bool) SelectSolidsRows(PumpTabViewModel viewModel)
            {
                return (viewModel.SolidsRows, true);
            }

            /// <summary>
            /// Returns the view model so the binding watches it for the solids rows change name.
            /// </summary>
            internal object SelectViewModelSolidsObject(PumpTabViewModel viewModel)
            {
                return viewModel;
            }

            /// <summary>
            /// Pairs row.EquipmentKey with true; the StringFormat copied in BindSolidsEquipmentKey
            /// is applied to this value.
            /// </summary>
            internal (string, bool) SelectEquipmentKey(SolidsEquipmentRowVm row)
            {
                return (row.EquipmentKey, true);
            }
        }
    }
}
