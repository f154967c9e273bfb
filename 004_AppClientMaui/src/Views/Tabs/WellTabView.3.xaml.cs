/*
 * Builds typed bindings from markup binding extensions, each pairing a view-model property with
 * the control that displays or edits it. Three source types are served: WellTabViewModel for the
 * drill-string table's command, collection, selection, read-only flag and status text;
 * DrillStringRowVm for the cells of each drill-string row; and OpenHoleRowVm for one row-number
 * label. Every getter reads one property straight off the source and returns it with true. Every
 * handler array names that property on the source itself, so a PropertyChanged event for that name
 * refreshes the target. Commands and the DrillStringRows collection get no setter, so values can
 * only flow from the view model to the view.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs
{
    public partial class WellTabView : ContentView
    {
        // Binding RowNumber with the markup's StringFormat
        internal static BindingBase nfz(BindingExtension extension) => new TypedBinding<OpenHoleRowVm, int>(
            static source => (source.RowNumber, true),
            static (source, value) => source.RowNumber = value,
            new[] { new Tuple<Func<OpenHoleRowVm, object>, string>(static source => source, "RowNumber") })
        {
            // The format string comes from the markup extension, not from this code, and is
            // applied to the int when it is shown. For example, a format of "{0}." turns RowNumber
            // 3 into "3.". Without this copy, the label would show the bare number.
            StringFormat = extension.StringFormat
        };

        // Binding AddDrillStringRowCommand
        internal static BindingBase nga(BindingExtension extension) => new TypedBinding<WellTabViewModel, ICommand>(
            static source => ((ICommand)source.AddDrillStringRowCommand, true),
            null,
            new[] { new Tuple<Func<WellTabViewModel, object>, string>(static source => source, "AddDrillStringRowCommand") });

        // Binding IsReadOnly with the markup's converter
        internal static BindingBase ngb(BindingExtension extension) => new TypedBinding<WellTabViewModel, bool>(
            static source => (source.IsReadOnly, true),
            static (source, value) => source.IsReadOnly = value,
            new[] { new Tuple<Func<WellTabViewModel, object>, string>(static source => source, "IsReadOnly") })
        {
            // The markup's converter sits between IsReadOnly and the target property and turns the
            // bool into whatever the control needs before display. Because a setter is supplied, a
            // write from the control is converted back and then assigned to IsReadOnly. Leaving
            // this out would hand the raw bool to the target.
            Converter = extension.Converter
        };

        // Binding OpenTubularPickerCommand
        internal static BindingBase ngc(BindingExtension extension) => new TypedBinding<WellTabViewModel, ICommand>(
            static source => ((ICommand)source.OpenTubularPickerCommand, true),
            null,
            new[] { new Tuple<Func<WellTabViewModel, object>, string>(static source => source, "OpenTubularPickerCommand") });

        // Binding DrillStringRows
        internal static BindingBase ngd(BindingExtension extension) => new TypedBinding<WellTabViewModel, ObservableCollection<DrillStringRowVm>>(
            static source => (source.DrillStringRows, true),
            null,
            new[] { new Tuple<Func<WellTabViewModel, object>, string>(static source => source, "DrillStringRows") });

        // Binding SelectedDrillStringRow with the markup's mode
        internal static BindingBase nge(BindingExtension extension) => new TypedBinding<WellTabViewModel, DrillStringRowVm>(
            static source => (source.SelectedDrillStringRow, true),
            static (source, value) => source.SelectedDrillStringRow = value,
            new[] { new Tuple<Func<WellTabViewModel, object>, string>(static source => source, "SelectedDrillStringRow") })
        {
            // The direction comes from the markup. With TwoWay, a row picked in the list reaches
            // SelectedDrillStringRow through the setter above. With OneWay, the setter is never
            // called and only the view model can change the selection. If no mode is given, the
            // target property's default decides.
            Mode = extension.Mode
        };

        // Binding RowNumber
        internal static BindingBase ngf(BindingExtension extension) => new TypedBinding<DrillStringRowVm, int>(
            static source => (source.RowNumber, true),
            static (source, value) => source.RowNumber = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "RowNumber") });

        // Binding Description
        internal static BindingBase ngg(BindingExtension extension) => new TypedBinding<DrillStringRowVm, string>(
            static source => (source.Description, true),
            static (source, value) => source.Description = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "Description") });

        // Binding RowNumber with the markup's StringFormat
        internal static BindingBase ngh(BindingExtension extension) => new TypedBinding<DrillStringRowVm, int>(
            static source => (source.RowNumber, true),
            static (source, value) => source.RowNumber = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "RowNumber") })
        {
            // This builds the same formatted RowNumber binding as nfz, but it reads
            // DrillStringRowVm rather than OpenHoleRowVm. A row of the other type as the binding
            // context would not match this typed getter.
            StringFormat = extension.StringFormat
        };

        // Binding Od
        internal static BindingBase ngi(BindingExtension extension) => new TypedBinding<DrillStringRowVm, string>(
            static source => (source.Od, true),
            static (source, value) => source.Od = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "Od") });

        // Binding RowNumber with the markup's StringFormat
        internal static BindingBase ngj(BindingExtension extension) => new TypedBinding<DrillStringRowVm, int>(
            static source => (source.RowNumber, true),
            static (source, value) => source.RowNumber = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "RowNumber") })
        {
            // The methods ngh, ngj, ngl, ngn and ngp have identical bodies. Each is a separate
            // static method, so every call returns a fresh binding object and no two controls
            // share one instance.
            StringFormat = extension.StringFormat
        };

        // Binding Weight
        internal static BindingBase ngk(BindingExtension extension) => new TypedBinding<DrillStringRowVm, string>(
            static source => (source.Weight, true),
            static (source, value) => source.Weight = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "Weight") });

        // Binding RowNumber with the markup's StringFormat
        internal static BindingBase ngl(BindingExtension extension) => new TypedBinding<DrillStringRowVm, int>(
            static source => (source.RowNumber, true),
            static (source, value) => source.RowNumber = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "RowNumber") })
        {
            // The handler entry returns the row itself with "RowNumber". When a row raises
            // PropertyChanged for RowNumber, every label built from these bindings redraws with
            // the new number and its format.
            StringFormat = extension.StringFormat
        };

        // Binding Id
        internal static BindingBase ngm(BindingExtension extension) => new TypedBinding<DrillStringRowVm, string>(
            static source => (source.Id, true),
            static (source, value) => source.Id = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "Id") });

        // Binding RowNumber with the markup's StringFormat
        internal static BindingBase ngn(BindingExtension extension) => new TypedBinding<DrillStringRowVm, int>(
            static source => (source.RowNumber, true),
            static (source, value) => source.RowNumber = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "RowNumber") })
        {
            // The true in the getter's tuple reports that the value could be read. The path is a
            // single property on the source, so there is no intermediate object that could be
            // missing.
            StringFormat = extension.StringFormat
        };

        // Binding Length
        internal static BindingBase ngo(BindingExtension extension) => new TypedBinding<DrillStringRowVm, string>(
            static source => (source.Length, true),
            static (source, value) => source.Length = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "Length") });

        // Binding RowNumber with the markup's StringFormat
        internal static BindingBase ngp(BindingExtension extension) => new TypedBinding<DrillStringRowVm, int>(
            static source => (source.RowNumber, true),
            static (source, value) => source.RowNumber = value,
            new[] { new Tuple<Func<DrillStringRowVm, object>, string>(static source => source, "RowNumber") })
        {
            // This is the last formatted RowNumber cell. The ngq binding that follows reads
            // DrillStringStatusText with a setter but sets no mode, format or converter, so its
            // direction is left to the target property's default.
            StringFormat = extension.StringFormat
        };

        // Binding DrillStringStatusText
        internal static BindingBase ngq(BindingExtension extension) => new TypedBinding<WellTabViewModel, string>(
            static source => (source.DrillStringStatusText, true),
            static (source, value) => source.DrillStringStatusText = value,
            new[] { new Tuple<Func<WellTabViewModel, object>, string>(static source => source, "DrillStringStatusText") });
    }
}
