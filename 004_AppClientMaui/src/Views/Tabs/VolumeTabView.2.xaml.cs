/*
 * Builds one row of the volume sheet in code: a five-column grid holding a label, a text entry,
 * two unit entries and a picker, with a delete-row flyout attached to the grid. Per-row values
 * bind without a source, so they resolve against the BindingContext the grid inherits. Read-only
 * state, the recalc command, the picker choices and the delete command bind to ContextView
 * instead. Styles and the converter are looked up in ContextView.Resources, so those keys must
 * exist before BuildContent2 runs, or the indexer throws.
 */
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui.Views.Tabs;

public partial class VolumeTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildContent2()
        {
            // Column 0 is fixed at 28 and the remaining width is split 6:2:2:4 across 14 stars.
            // For example, at a width of 400, subtracting 28, four gaps of 6 and the right padding
            // of 8 leaves 340. That gives about 24.3 per star, or roughly 145.7, 48.6, 48.6 and
            // 97.1.
            var grid = new Grid
            {
                Style = (Style)ContextView.Resources["SubGridStyle"],
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(28)),
                    new ColumnDefinition(new GridLength(6, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(4, GridUnitType.Star)),
                },
                ColumnSpacing = 6,
                Padding = new Thickness(0, 0, 8, 0),
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 34,
                Margin = new Thickness(0),
            };

            var deleteBehavior = new DeleteRowFlyoutBehavior();
            var menuText = new LocExtension { Key = global::Resources.StringTable.aBn() };
            // The localization extension is resolved to a BindingBase through a service provider
            // built from Owner. MenuText is bound to that binding rather than set to a fixed
            // string.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, ((IMarkupExtension<BindingBase>)menuText).ProvideValue(new XamlServiceProvider(Owner)));
            // This binding is sourced from ContextView, so the delete command is shared by every
            // row rather than coming from the row's own item.
            deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(global::Resources.StringTable.Biw(), source: ContextView));
            grid.Behaviors.Add(deleteBehavior);

            var label = new Label
            {
                FontSize = 10,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Colors.Transparent,
                Padding = new Thickness(0, 4),
            };
            label.SetBinding(Label.TextProperty, new Binding(global::Resources.StringTable.aK()));
            label.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.Fk());
            // With no column or row given, the label goes to column 0, row 0, which is the fixed
            // 28-wide column.
            grid.Add(label);

            var faceTypeEntry = new SheetEntry
            {
                Style = (Style)ContextView.Resources["SheetEntryStyle"],
            };
            // The two-way binding writes back to the row when the named control event fires, not
            // on every text change.
            faceTypeEntry.SetBinding(Entry.TextProperty, new Binding(nameof(VolumeTabViewModel.FaceTypeText), BindingMode.TwoWay) { UpdateSourceEventName = global::Resources.StringTable.Biu() });
            faceTypeEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(nameof(VolumeTabViewModel.ReadOnly), source: ContextView));
            faceTypeEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(nameof(VolumeTabViewModel.Recalc), source: ContextView));
            grid.Add(faceTypeEntry, 1, 0);

            var hViewEntry = new UnitEntry
            {
                Style = (Style)ContextView.Resources["SheetEntryStyle"],
                Quantity = nameof(VolumeTabViewModel.HorizontalViewSec),
                Keyboard = (Keyboard)new KeyboardTypeConverter().ConvertFromInvariantString(nameof(Keyboard.Numeric))!,
            };
            // BaseText is the bound value, while Quantity above only names the quantity this
            // entry's unit handling uses.
            hViewEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(nameof(VolumeTabViewModel.HorizontalViewDeg), BindingMode.TwoWay) { UpdateSourceEventName = global::Resources.StringTable.Biu() });
            hViewEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(nameof(VolumeTabViewModel.ReadOnly), source: ContextView));
            hViewEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(nameof(VolumeTabViewModel.Recalc), source: ContextView));
            grid.Add(hViewEntry, 2, 0);

            var vViewEntry = new UnitEntry
            {
                Style = (Style)ContextView.Resources["SheetEntryStyle"],
                Quantity = nameof(VolumeTabViewModel.VerticalViewSec),
                Keyboard = (Keyboard)new KeyboardTypeConverter().ConvertFromInvariantString(nameof(Keyboard.Numeric))!,
            };
            vViewEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(nameof(VolumeTabViewModel.VerticalViewDeg), BindingMode.TwoWay) { UpdateSourceEventName = global::Resources.StringTable.Biu() });
            vViewEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(nameof(VolumeTabViewModel.ReadOnly), source: ContextView));
            vViewEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(nameof(VolumeTabViewModel.Recalc), source: ContextView));
            grid.Add(vViewEntry, 3, 0);

            var gammaEntry = new Picker
            {
                Style = (Style)ContextView.Resources["SheetPickerStyle"],
                FontSize = 11,
            };
            gammaEntry.SetBinding(Picker.ItemsSourceProperty, new Binding(nameof(VolumeTabViewModel.GammaVariantChoices), source: ContextView));
            // No UpdateSourceEventName is set here, so the row's value is written on each
            // selection change.
            gammaEntry.SetBinding(Picker.SelectedItemProperty, new Binding(nameof(VolumeTabViewModel.GammaVariantText), BindingMode.TwoWay));
            // Picker has no IsReadOnly, so ReadOnly is passed through the converter resource and
            // drives IsEnabled instead.
            gammaEntry.SetBinding(IsEnabledProperty, new Binding(nameof(VolumeTabViewModel.ReadOnly), converter: (IValueConverter)ContextView.Resources["InvertedBoolConverter"], source: ContextView));
            grid.Add(gammaEntry, 4, 0);

            return grid;
        }
    }
}
