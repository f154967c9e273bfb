/*
 * Builds one MAUI Binding per method from a BindingExtension. The binding paths come from nameof
 * on FenmeRixTabViewModel for tab-level values, or on FenmeRixBenchmarkRowVm for each benchmark
 * row. Each method chooses which settings it copies from the extension (converter, converter
 * parameter or mode). Settings it does not copy are dropped.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views.Tabs {
    public partial class FenmeRixTabView : ContentView {
        /// <summary>
        /// The extension argument is ignored, so LossTotals binds against the current
        /// BindingContext with default mode and no converter, even if markup sets one.
        /// </summary>
        internal static BindingBase LossTotalsBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixTabViewModel.LossTotals));
        }

        /// <summary>
        /// Copies only Converter and ConverterParameter; the mode stays default.
        /// RetentionSectionBinding builds an identical binding, so the two sections can show
        /// different results only through the converter parameter each one passes.
        /// </summary>
        internal static BindingBase BenchmarkSectionBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixTabViewModel.SelectedSection),
                converter: extension.Converter,
                converterParameter: extension.ConverterParameter);
        }

        internal static BindingBase BenchmarkRowsBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixTabViewModel.BenchmarkRows));
        }

        /// <summary>
        /// Row bindings resolve against each FenmeRixBenchmarkRowVm item of BenchmarkRows.
        /// </summary>
        internal static BindingBase BenchmarkLabelBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Label));
        }

        /// <summary>
        /// The label, Today, ToDate, TargetMin and TargetMax unit bindings all use the same Unit
        /// path, so every cell in a row shows the row's single unit.
        /// </summary>
        internal static BindingBase LabelUnitBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Unit));
        }

        internal static BindingBase TodayBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Today));
        }

        internal static BindingBase TodayUnitBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Unit));
        }

        internal static BindingBase ToDateBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.ToDate));
        }

        internal static BindingBase ToDateUnitBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Unit));
        }

        internal static BindingBase TargetMinBinding(BindingExtension extension) {
            // Only the two target bindings forward extension.Mode, so a mode set in markup, such
            // as TwoWay, applies here but not to the unit bindings beside them.
            return new Binding(nameof(FenmeRixBenchmarkRowVm.TargetMin), extension.Mode);
        }

        internal static BindingBase TargetMinUnitBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Unit));
        }

        internal static BindingBase TargetMaxBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.TargetMax), extension.Mode);
        }

        internal static BindingBase TargetMaxUnitBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Unit));
        }

        /// <summary>
        /// Any converter set in markup for Status is discarded because the extension is ignored.
        /// </summary>
        internal static BindingBase StatusBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixBenchmarkRowVm.Status));
        }

        internal static BindingBase RetentionSectionBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixTabViewModel.SelectedSection),
                converter: extension.Converter,
                converterParameter: extension.ConverterParameter);
        }

        internal static BindingBase AddRetentionRowCommandBinding(BindingExtension extension) {
            return new Binding(nameof(FenmeRixTabViewModel.AddRetentionRowCommand));
        }

        internal static BindingBase IsReadOnlyBinding(BindingExtension extension) {
            // Forwards Converter but not ConverterParameter, so a parameter given in markup has no
            // effect on IsReadOnly.
            return new Binding(nameof(FenmeRixTabViewModel.IsReadOnly), converter: extension.Converter);
        }
    }
}
