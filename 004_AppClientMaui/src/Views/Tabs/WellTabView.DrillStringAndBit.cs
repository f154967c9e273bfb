/*
 * Builds the drill string and bit section of the well tab in code and returns one vertical stack
 * for the caller to place. No binding sets a source, so each one resolves by property name against
 * the binding context the returned layout inherits, which must expose the WellTabViewModel members
 * named here. Entries and the picker carry bit details, the two buttons run view-model commands,
 * and two collection views draw one templated row per nozzle and per well plan item.
 */
using App.Client.Maui.ViewModels;
namespace App.Client.Maui.Views.Tabs;
public partial class WellTabView : ContentView
{
    private View BuildDrillStringAndBitSection()
    {
        // The converter is looked up by key in this view's Resources; if the key is absent or the
        // value is not an IValueConverter, the colour binding gets a null converter and has no
        // conversion step.
        var warningConverter = Resources.TryGetValue("BoolToWarningColorConverter", out var converter)
            ? converter as IValueConverter
            : null;

        var drillStringTotal = new Label();
        // The total's colour follows the warning flag through the converter, while its text binds
        // separately to the total itself.
        drillStringTotal.SetBinding(Label.TextColorProperty,
            new Binding(nameof(WellTabViewModel.DrillStringStatusIsWarning), converter: warningConverter));
        drillStringTotal.SetBinding(Label.TextProperty, new Binding(nameof(WellTabViewModel.DrillStringTotal)));

        var adjustLength = new Button { Text = "Adjust length" };
        adjustLength.SetBinding(Button.CommandProperty, new Binding(nameof(WellTabViewModel.AdjustDrillStringLengthCommand)));

        var bitManufacturer = new Entry();
        bitManufacturer.SetBinding(Entry.TextProperty, new Binding(nameof(WellTabViewModel.BitManufacturer)));

        var bitType = new Picker();
        bitType.SetBinding(Picker.ItemsSourceProperty, new Binding(nameof(WellTabViewModel.BitTypeOptions)));
        // ItemsSource supplies the choices and the two-way SelectedItem binding writes the user's
        // pick back to BitType.
        bitType.SetBinding(Picker.SelectedItemProperty, new Binding(nameof(WellTabViewModel.BitType), BindingMode.TwoWay));

        var bitNumber = new Entry();
        bitNumber.SetBinding(Entry.TextProperty, new Binding(nameof(WellTabViewModel.BitNumber)));

        var bitSize = new Entry();
        bitSize.SetBinding(Entry.TextProperty, new Binding(nameof(WellTabViewModel.BitSize)));

        var bitDepthOut = new Entry();
        bitDepthOut.SetBinding(Entry.TextProperty, new Binding(nameof(WellTabViewModel.BitDepthOut)));

        var bitDepthIn = new Entry();
        bitDepthIn.SetBinding(Entry.TextProperty, new Binding(nameof(WellTabViewModel.BitDepthIn)));
        // Pressing return in this entry runs the same RecalculateCommand as the Recalculate
        // button, so finishing the depth-in value triggers a recalculation.
        bitDepthIn.SetBinding(Entry.ReturnCommandProperty, new Binding(nameof(WellTabViewModel.RecalculateCommand)));

        var nozzles = new CollectionView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                // Inside the template the binding context is one NozzleRowVm item, not the tab
                // view model.
                var number = new Label();
                number.SetBinding(Label.TextProperty, new Binding(nameof(NozzleRowVm.RowNumber)));

                var value = new Entry();
                value.SetBinding(Entry.TextProperty, new Binding(nameof(NozzleRowVm.Value)));
                // The placeholder formats the row number, so row 3 shows "Nozzle 3" while its
                // value is empty.
                value.SetBinding(Entry.PlaceholderProperty,
                    new Binding(nameof(NozzleRowVm.RowNumber), stringFormat: "Nozzle {0}"));

                return new HorizontalStackLayout { Children = { number, value } };
            })
        };
        nozzles.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(WellTabViewModel.NozzleRows)));

        var tfa = new Label();
        tfa.SetBinding(Label.TextProperty, new Binding(nameof(WellTabViewModel.Tfa)));

        var recalculate = new Button { Text = "Recalculate" };
        recalculate.SetBinding(Button.CommandProperty, new Binding(nameof(WellTabViewModel.RecalculateCommand)));

        var wellPlan = new CollectionView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                // Each well plan row exposes its interval and planned measured depth as editable
                // entries bound to that row's WellPlanRowVm.
                var interval = new Entry();
                interval.SetBinding(Entry.TextProperty, new Binding(nameof(WellPlanRowVm.Interval)));

                var plannedMd = new Entry();
                plannedMd.SetBinding(Entry.TextProperty, new Binding(nameof(WellPlanRowVm.PlannedMdFt)));

                return new HorizontalStackLayout { Children = { interval, plannedMd } };
            })
        };
        wellPlan.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(WellTabViewModel.WellPlanRows)));

        // Children are stacked in this order, which fixes the top-to-bottom layout on screen.
        return new VerticalStackLayout
        {
            Children =
            {
                drillStringTotal,
                adjustLength,
                bitManufacturer,
                bitType,
                bitNumber,
                bitSize,
                bitDepthOut,
                bitDepthIn,
                nozzles,
                tfa,
                recalculate,
                wellPlan
            }
        };
    }
}
