/*
 * Builds parts of a mud tab view in code: a summary section of editors, badges and notes, and a
 * list of property rows with four numeric sample entries each. Each binding is given only a
 * property path on MudTabViewModel or MudPropertyRowVm and no source, so it resolves against
 * whatever BindingContext the control inherits. Converters are looked up by key in application
 * resources.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace App.Client.Maui.Views.Tabs;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MudTabView : ContentView
{
    /// <summary>
    /// Returns null when there is no current application, when the key is missing, or when the
    /// resource is not an IValueConverter.
    /// </summary>
    private static IValueConverter? FindConverter(string key) =>
        Application.Current?.Resources.TryGetValue(key, out var value) == true ? value as IValueConverter : null;

    private View BuildMudSummarySection()
    {
        var insightEditor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges, Placeholder = "Mud insight" };
        insightEditor.SetBinding(Editor.TextProperty, new Binding(nameof(MudTabViewModel.MudInsight)));

        var insightPreview = new Label { LineBreakMode = LineBreakMode.WordWrap };
        // This is bound to the same MudInsight path as the editor above, so the label echoes the
        // text typed there.
        insightPreview.SetBinding(Label.TextProperty, new Binding(nameof(MudTabViewModel.MudInsight)));

        // One converter is shared by all three badges. Each badge passes its own code as the
        // converter parameter, so a MudSystemType of "OBM" is compared with "WBM", "OBM" and "SBM"
        // in turn.
        var stringEquals = FindConverter("StringEqualsConverter");

        var waterBasedBadge = new Label { Text = "Water-based" };
        waterBasedBadge.SetBinding(IsVisibleProperty,
            new Binding(nameof(MudTabViewModel.MudSystemType), BindingMode.OneWay, stringEquals, "WBM"));

        var oilBasedBadge = new Label { Text = "Oil-based" };
        oilBasedBadge.SetBinding(IsVisibleProperty,
            new Binding(nameof(MudTabViewModel.MudSystemType), BindingMode.OneWay, stringEquals, "OBM"));

        var syntheticBasedBadge = new Label { Text = "Synthetic-based" };
        syntheticBasedBadge.SetBinding(IsVisibleProperty,
            new Binding(nameof(MudTabViewModel.MudSystemType), BindingMode.OneWay, stringEquals, "SBM"));

        var baseOilSgEntry = new Entry { Placeholder = "Base oil SG", Keyboard = Keyboard.Numeric };
        baseOilSgEntry.SetBinding(Entry.TextProperty, new Binding(nameof(MudTabViewModel.BaseOilSg)));

        var weightedMudSwitch = new Switch();
        weightedMudSwitch.SetBinding(Switch.IsToggledProperty, new Binding(nameof(MudTabViewModel.WeightedMud)));

        var selectedReadingsNote = new Label { Text = "Using selected rheology readings" };
        // These two notes read the same flag. This one goes through the inverted converter and so
        // tracks a false UseAllRheologyReadings. The next note binds the flag directly.
        selectedReadingsNote.SetBinding(IsVisibleProperty,
            new Binding(nameof(MudTabViewModel.UseAllRheologyReadings), BindingMode.OneWay, FindConverter("InvertedBoolConverter")));

        var allReadingsNote = new Label { Text = "Using all rheology readings" };
        allReadingsNote.SetBinding(IsVisibleProperty,
            new Binding(nameof(MudTabViewModel.UseAllRheologyReadings), BindingMode.OneWay));

        return new VerticalStackLayout
        {
            Spacing = 8,
            Children =
            {
                insightEditor,
                insightPreview,
                new HorizontalStackLayout { Spacing = 8, Children = { waterBasedBadge, oilBasedBadge, syntheticBasedBadge } },
                baseOilSgEntry,
                new HorizontalStackLayout { Spacing = 8, Children = { new Label { Text = "Weighted mud" }, weightedMudSwitch } },
                selectedReadingsNote,
                allReadingsNote
            }
        };
    }

    private View BuildPropertyRowsView()
    {
        // The template calls CreatePropertyRow for each realised item, so each row gets its own
        // controls, bound to its MudPropertyRowVm item.
        var rows = new CollectionView { ItemTemplate = new DataTemplate(CreatePropertyRow) };
        rows.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(MudTabViewModel.PropertyRows), BindingMode.OneWay));
        return rows;
    }

    private static object CreatePropertyRow()
    {
        var firstSample = new Entry { Keyboard = Keyboard.Numeric };
        firstSample.SetBinding(SemanticProperties.DescriptionProperty, new Binding(nameof(MudPropertyRowVm.Label)));
        firstSample.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(MudPropertyRowVm.Quantity)));
        firstSample.SetBinding(Entry.TextProperty, new Binding(nameof(MudPropertyRowVm.S0)));
        // AutomationId is Key plus the sample suffix, so a row whose Key is "density" gives
        // "density_S0" here.
        firstSample.SetBinding(AutomationIdProperty, new Binding(nameof(MudPropertyRowVm.Key), stringFormat: "{0}_S0"));

        // Only the later samples turn read-only for calculated rows; the first always stays
        // editable.
        static Entry LaterSample(string path, int index)
        {
            var sample = new Entry { Keyboard = Keyboard.Numeric };
            sample.SetBinding(SemanticProperties.DescriptionProperty, new Binding(nameof(MudPropertyRowVm.Label)));
            sample.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(MudPropertyRowVm.Quantity)));
            sample.SetBinding(InputView.IsReadOnlyProperty, new Binding(nameof(MudPropertyRowVm.IsCalculated)));
            sample.SetBinding(Entry.TextProperty, new Binding(path));
            // The index is joined into the format string, so index 2 gives "{0}_S2" and Key
            // "density" yields "density_S2".
            sample.SetBinding(AutomationIdProperty, new Binding(nameof(MudPropertyRowVm.Key), stringFormat: "{0}_S" + index));
            return sample;
        }

        // Four equal star columns hold S0 to S3 in order in row 0; each sample's column matches
        // its index.
        var row = new Grid
        {
            ColumnSpacing = 8,
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) }
        };
        row.Add(firstSample, 0, 0);
        row.Add(LaterSample(nameof(MudPropertyRowVm.S1), 1), 1, 0);
        row.Add(LaterSample(nameof(MudPropertyRowVm.S2), 2), 2, 0);
        row.Add(LaterSample(nameof(MudPropertyRowVm.S3), 3), 3, 0);
        return row;
    }
}
