/*
 * Supplies static factory methods that each build a MAUI Binding whose path is a property name
 * taken with nameof from ServiceRowVm or InventoryTabViewModel. Since nameof yields only the bare
 * name, each path is resolved at runtime against whatever BindingContext the target holds. The
 * Engineering and Inventory sets use identical row paths, and only the NameKey factories read
 * anything from the passed extension.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs {
    partial class InventoryTabView {
        /// <summary>
        /// With no mode given, BindingMode.Default applies, so the target property's own default
        /// mode decides direction; the extension argument is ignored.
        /// </summary>
        internal static BindingBase EngineeringNameBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Name));
        internal static BindingBase EngineeringUnitBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Unit));
        internal static BindingBase EngineeringPriceBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Price));
        internal static BindingBase EngineeringAdjustedBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Adjusted));
        internal static BindingBase EngineeringUsageBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Usage));
        internal static BindingBase EngineeringCostBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Cost));
        /// <summary>
        /// StringFormat is copied from the markup extension so any format written in XAML survives;
        /// when it is null the value is shown unformatted.
        /// </summary>
        internal static BindingBase EngineeringNameKeyBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.NameKey), BindingMode.OneWay, stringFormat: extension.StringFormat);
        internal static BindingBase EngineeringRowsBinding(BindingExtension extension) =>
            new Binding(nameof(InventoryTabViewModel.EngineeringRows), BindingMode.OneWay);
        /// <summary>
        /// These mirror the Engineering factories path for path, so renaming a ServiceRowVm
        /// property through nameof changes both sets together.
        /// </summary>
        internal static BindingBase InventoryNameBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Name));
        internal static BindingBase InventoryUnitBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Unit));
        internal static BindingBase InventoryPriceBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Price));
        internal static BindingBase InventoryAdjustedBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Adjusted));
        internal static BindingBase InventoryUsageBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Usage));
        internal static BindingBase InventoryCostBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.Cost));
        internal static BindingBase InventoryNameKeyBinding(BindingExtension extension) =>
            new Binding(nameof(ServiceRowVm.NameKey), BindingMode.OneWay, stringFormat: extension.StringFormat);
        /// <summary>
        /// CostSummary keeps the default mode, unlike EngineeringRows, which is fixed to OneWay.
        /// </summary>
        internal static BindingBase CostSummaryBinding(BindingExtension extension) =>
            new Binding(nameof(InventoryTabViewModel.CostSummary));
    }
}
