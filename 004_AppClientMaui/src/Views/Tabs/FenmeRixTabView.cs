/*
 * Builds typed MAUI bindings for the tab's XAML, one static factory per bound property. Each
 * factory takes the parsed BindingExtension and returns a TypedBinding whose getter and setter
 * read and write the view-model property directly. The bindings span four source types: the tab
 * view model, tank rows, extra test rows and summary lines, so each factory only fits where the
 * element's BindingContext has that type. Each getter pairs the value with true to mark the read
 * as successful, and each handler entry names the property whose PropertyChanged notification
 * makes the binding read again. Only some factories copy Mode, Converter or ConverterParameter
 * from the extension; the rest keep TypedBinding defaults.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using FenmeRixTabViewModel = App.Client.Maui.ViewModels.FenmeRixTabViewModel;
using FenmeRixTankRowVm = App.Client.Maui.ViewModels.FenmeRixTankRowVm;
using FenmeRixExtraTestRowVm = App.Client.Maui.ViewModels.FenmeRixExtraTestRowVm;
using FenmeRixSummaryLineVm = App.Client.Maui.ViewModels.FenmeRixSummaryLineVm;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView
{
    /// <summary>
    /// The setter writes an edited string back to Density, but Mode comes from the markup, so
    /// whether edits flow back depends on the Mode written in XAML. The single handler makes a
    /// PropertyChanged for "Density" on the row run the getter again.
    /// </summary>
    internal static BindingBase DensityBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixTankRowVm, string>(
            static (FenmeRixTankRowVm source) => (source.Density, true),
            static (FenmeRixTankRowVm source, string value) => source.Density = value,
            new Tuple<Func<FenmeRixTankRowVm, object>, string>[]
            {
                new((FenmeRixTankRowVm source) => source, "Density"),
            })
        {
            // Without copying Mode here, a Mode=TwoWay in markup would be dropped and the target
            // property's default mode used instead.
            Mode = extension.Mode,
        };
    /// <summary>
    /// Same shape as DensityBinding, on the same row type; the two differ only in the property read
    /// and written.
    /// </summary>
    internal static BindingBase VolumeBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixTankRowVm, string>(
            static (FenmeRixTankRowVm source) => (source.Volume, true),
            static (FenmeRixTankRowVm source, string value) => source.Volume = value,
            new Tuple<Func<FenmeRixTankRowVm, object>, string>[]
            {
                new((FenmeRixTankRowVm source) => source, "Volume"),
            })
        {
            Mode = extension.Mode,
        };
    /// <summary>
    /// Binds on the tab view model rather than a row, so it only works where the BindingContext is
    /// the tab itself. Mode is not copied, so the target property's default mode decides the
    /// direction, while Converter and ConverterParameter are passed through.
    /// </summary>
    internal static BindingBase SelectedSectionBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixTabViewModel, string>(
            static (FenmeRixTabViewModel source) => (source.SelectedSection, true),
            static (FenmeRixTabViewModel source, string value) => source.SelectedSection = value,
            new Tuple<Func<FenmeRixTabViewModel, object>, string>[]
            {
                new((FenmeRixTabViewModel source) => source, "SelectedSection"),
            })
        {
            // Both converter settings are copied together; if Converter were passed without
            // ConverterParameter, the converter would be called with a null parameter.
            Converter = extension.Converter,
            ConverterParameter = extension.ConverterParameter,
        };
    /// <summary>
    /// The setter is null, so the command flows only from view model to control and nothing is
    /// written back. The cast fits the property's concrete command type to the binding's ICommand
    /// value type.
    /// </summary>
    internal static BindingBase AddExtraRowCommandBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixTabViewModel, ICommand>(
            static (FenmeRixTabViewModel source) => ((ICommand)source.AddExtraRowCommand, true),
            null,
            new Tuple<Func<FenmeRixTabViewModel, object>, string>[]
            {
                new((FenmeRixTabViewModel source) => source, "AddExtraRowCommand"),
            });
    /// <summary>
    /// A setter exists, but Mode is not copied, so write-back happens only if the target property
    /// defaults to a two-way mode.
    /// </summary>
    internal static BindingBase IsReadOnlyBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixTabViewModel, bool>(
            static (FenmeRixTabViewModel source) => (source.IsReadOnly, true),
            static (FenmeRixTabViewModel source, bool value) => source.IsReadOnly = value,
            new Tuple<Func<FenmeRixTabViewModel, object>, string>[]
            {
                new((FenmeRixTabViewModel source) => source, "IsReadOnly"),
            })
        {
            // Only Converter is passed through; a ConverterParameter given in markup is not
            // copied, and the converter receives null.
            Converter = extension.Converter,
        };
    /// <summary>
    /// Read-only binding to the collection instance. The handler reacts only when the ExtraRows
    /// property itself is replaced, while adds and removes inside the collection reach the view
    /// through the ObservableCollection's own change events.
    /// </summary>
    internal static BindingBase ExtraRowsBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixExtraTestRowVm>>(
            static (FenmeRixTabViewModel source) => (source.ExtraRows, true),
            null,
            new Tuple<Func<FenmeRixTabViewModel, object>, string>[]
            {
                new((FenmeRixTabViewModel source) => source, "ExtraRows"),
            });
    /// <summary>
    /// No Mode or Converter is taken from the markup here, so the target property's defaults apply
    /// to this int value.
    /// </summary>
    internal static BindingBase ExtraRowNumberBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixExtraTestRowVm, int>(
            static (FenmeRixExtraTestRowVm source) => (source.RowNumber, true),
            static (FenmeRixExtraTestRowVm source, int value) => source.RowNumber = value,
            new Tuple<Func<FenmeRixExtraTestRowVm, object>, string>[]
            {
                new((FenmeRixExtraTestRowVm source) => source, "RowNumber"),
            });
    /// <summary>
    /// Label, Unit and Value of an extra row each take the markup's Mode, so all three fields of a
    /// row can be edited when the XAML asks for TwoWay.
    /// </summary>
    internal static BindingBase ExtraRowLabelBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixExtraTestRowVm, string>(
            static (FenmeRixExtraTestRowVm source) => (source.Label, true),
            static (FenmeRixExtraTestRowVm source, string value) => source.Label = value,
            new Tuple<Func<FenmeRixExtraTestRowVm, object>, string>[]
            {
                new((FenmeRixExtraTestRowVm source) => source, "Label"),
            })
        {
            Mode = extension.Mode,
        };
    internal static BindingBase ExtraRowUnitBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixExtraTestRowVm, string>(
            static (FenmeRixExtraTestRowVm source) => (source.Unit, true),
            static (FenmeRixExtraTestRowVm source, string value) => source.Unit = value,
            new Tuple<Func<FenmeRixExtraTestRowVm, object>, string>[]
            {
                new((FenmeRixExtraTestRowVm source) => source, "Unit"),
            })
        {
            Mode = extension.Mode,
        };
    internal static BindingBase ExtraRowValueBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixExtraTestRowVm, string>(
            static (FenmeRixExtraTestRowVm source) => (source.Value, true),
            static (FenmeRixExtraTestRowVm source, string value) => source.Value = value,
            new Tuple<Func<FenmeRixExtraTestRowVm, object>, string>[]
            {
                new((FenmeRixExtraTestRowVm source) => source, "Value"),
            })
        {
            Mode = extension.Mode,
        };
    /// <summary>
    /// Like ExtraRows, this binding reads again only when the Summary collection itself is
    /// replaced; changes within a line go through that line's own bindings below.
    /// </summary>
    internal static BindingBase SummaryBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixTabViewModel, ObservableCollection<FenmeRixSummaryLineVm>>(
            static (FenmeRixTabViewModel source) => (source.Summary, true),
            null,
            new Tuple<Func<FenmeRixTabViewModel, object>, string>[]
            {
                new((FenmeRixTabViewModel source) => source, "Summary"),
            });
    /// <summary>
    /// Summary line bindings take nothing from the extension, so Mode, Converter and parameter all
    /// stay at their defaults.
    /// </summary>
    internal static BindingBase SummaryLabelBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixSummaryLineVm, string>(
            static (FenmeRixSummaryLineVm source) => (source.Label, true),
            static (FenmeRixSummaryLineVm source, string value) => source.Label = value,
            new Tuple<Func<FenmeRixSummaryLineVm, object>, string>[]
            {
                new((FenmeRixSummaryLineVm source) => source, "Label"),
            });
    internal static BindingBase SummaryTodayBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixSummaryLineVm, string>(
            static (FenmeRixSummaryLineVm source) => (source.Today, true),
            static (FenmeRixSummaryLineVm source, string value) => source.Today = value,
            new Tuple<Func<FenmeRixSummaryLineVm, object>, string>[]
            {
                new((FenmeRixSummaryLineVm source) => source, "Today"),
            });
    /// <summary>
    /// This factory, SummaryToDateUnitBinding and SummaryTrailingUnitBinding all read the same Unit
    /// property, so one line's unit appears in three places and a change to Unit refreshes all
    /// three together.
    /// </summary>
    internal static BindingBase SummaryTodayUnitBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixSummaryLineVm, string>(
            static (FenmeRixSummaryLineVm source) => (source.Unit, true),
            static (FenmeRixSummaryLineVm source, string value) => source.Unit = value,
            new Tuple<Func<FenmeRixSummaryLineVm, object>, string>[]
            {
                new((FenmeRixSummaryLineVm source) => source, "Unit"),
            });
    /// <summary>
    /// ToDate and Today are separate properties on the same line, so each refreshes only on its own
    /// change notification.
    /// </summary>
    internal static BindingBase SummaryToDateBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixSummaryLineVm, string>(
            static (FenmeRixSummaryLineVm source) => (source.ToDate, true),
            static (FenmeRixSummaryLineVm source, string value) => source.ToDate = value,
            new Tuple<Func<FenmeRixSummaryLineVm, object>, string>[]
            {
                new((FenmeRixSummaryLineVm source) => source, "ToDate"),
            });
    internal static BindingBase SummaryToDateUnitBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixSummaryLineVm, string>(
            static (FenmeRixSummaryLineVm source) => (source.Unit, true),
            static (FenmeRixSummaryLineVm source, string value) => source.Unit = value,
            new Tuple<Func<FenmeRixSummaryLineVm, object>, string>[]
            {
                new((FenmeRixSummaryLineVm source) => source, "Unit"),
            });
    internal static BindingBase SummaryTrailingUnitBinding(Microsoft.Maui.Controls.Xaml.BindingExtension extension) =>
        new TypedBinding<FenmeRixSummaryLineVm, string>(
            static (FenmeRixSummaryLineVm source) => (source.Unit, true),
            static (FenmeRixSummaryLineVm source, string value) => source.Unit = value,
            new Tuple<Func<FenmeRixSummaryLineVm, object>, string>[]
            {
                new((FenmeRixSummaryLineVm source) => source, "Unit"),
            });
}
