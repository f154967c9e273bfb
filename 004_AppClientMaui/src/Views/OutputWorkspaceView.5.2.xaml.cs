/*
 * Builds two row layouts in code, a five-column detailed summary and a four-column compact
 * summary, each a Grid of small labels. Each label's text is bound through an OutputWorkspaceView
 * helper that wraps a BindingExtension whose path comes from StringTable. Its text colour is
 * linked to a StringTable resource key. Each call creates new controls and shares no state with
 * the other method.
 */
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Resources;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    private sealed partial class BindingAccessors
    {
        /// <summary>
        /// Returns the grid typed as object, so a caller must cast it before using it as a Grid or
        /// View.
        /// </summary>
        internal object BuildDetailedSummaryGrid()
        {
            // The first column takes whatever width the row has left after the fixed columns,
            // which total 56 + 64 + 64 + 72 = 256 units. For example, a 400-unit-wide row leaves
            // 400 − 256 − 8 of horizontal padding = 136 for the first column. Thickness(4, 2)
            // gives 4 units left and right and 2 units top and bottom.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(56d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(64d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(64d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(72d, GridUnitType.Absolute))
                },
                Padding = new Thickness(4d, 2d)
            };

            // With no Grid.SetColumn call this label stays in column 0, the star column, and tail
            // truncation shortens long text to fit the leftover width instead of wrapping it.
            var codeLabel = new Label
            {
                FontSize = 11d,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // The binding has no Source set, so it resolves against the BindingContext that the
            // grid's children inherit from wherever the grid is placed.
            codeLabel.SetBinding(Label.TextProperty,
                OutputWorkspaceView.CreateRowCodeBinding(new BindingExtension { Path = StringTable.RowCodePath() }));
            // SetDynamicResource looks the colour up by key at runtime, so replacing the resource
            // under that key recolours the label without rebuilding the grid.
            codeLabel.SetDynamicResource(Label.TextColorProperty, StringTable.PrimaryTextColorKey());
            grid.Children.Add(codeLabel);

            var descriptionLabel = new Label { FontSize = 11d };
            // Column indexes must stay in step with the ColumnDefinitions above; index 1 is the
            // 56-unit column.
            Grid.SetColumn(descriptionLabel, 1);
            descriptionLabel.SetBinding(Label.TextProperty,
                OutputWorkspaceView.CreateRowDescriptionBinding(new BindingExtension { Path = StringTable.RowDescriptionPath() }));
            descriptionLabel.SetDynamicResource(Label.TextColorProperty, StringTable.SecondaryTextColorKey());
            grid.Children.Add(descriptionLabel);

            var currencyLabel = new Label
            {
                FontSize = 11d,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(currencyLabel, 2);
            currencyLabel.SetBinding(Label.TextProperty,
                OutputWorkspaceView.CreateRowCurrencyBinding(new BindingExtension { Path = StringTable.RowCurrencyPath() }));
            currencyLabel.SetDynamicResource(Label.TextColorProperty, StringTable.ValueTextColorKey());
            grid.Children.Add(currencyLabel);

            // UnitLabel's bound property is BaseTextProperty rather than Label.TextProperty, so
            // its bindings must target that property.
            var statusLabel = new UnitLabel
            {
                FontSize = 11d,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(statusLabel, 3);
            statusLabel.SetBinding(UnitLabel.BaseTextProperty,
                OutputWorkspaceView.CreateRowStatusBinding(new BindingExtension { Path = StringTable.RowStatusPath() }));
            statusLabel.SetDynamicResource(Label.TextColorProperty, StringTable.ValueTextColorKey());
            // IsMoneyProperty is set once as a fixed value, not bound, so every row built here has
            // it set to true.
            statusLabel.SetValue(UnitLabel.IsMoneyProperty, true);
            grid.Children.Add(statusLabel);

            var sourceLabel = new UnitLabel
            {
                FontSize = 11d,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(sourceLabel, 4);
            sourceLabel.SetBinding(UnitLabel.BaseTextProperty,
                OutputWorkspaceView.CreateRowSourceBinding(new BindingExtension { Path = StringTable.RowSourcePath() }));
            sourceLabel.SetDynamicResource(Label.TextColorProperty, StringTable.ValueTextColorKey());
            sourceLabel.SetValue(UnitLabel.IsMoneyProperty, true);
            grid.Children.Add(sourceLabel);

            // The children are placed by their column settings, so the order they were added does
            // not decide their position.
            return grid;
        }

        /// <summary>
        /// Builds the four-column compact layout, using the same pattern, font size and padding as
        /// the detailed grid.
        /// </summary>
        internal object BuildCompactSummaryGrid()
        {
            // The fixed columns total 84 + 84 + 76 = 244 units, and the star column absorbs the
            // rest of the row width.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(84d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(84d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(76d, GridUnitType.Absolute))
                },
                Padding = new Thickness(4d, 2d)
            };

            // The group label also falls into column 0 by default. It has no truncation mode, so
            // long text keeps Label's default line breaking.
            var groupLabel = new Label { FontSize = 11d };
            groupLabel.SetBinding(Label.TextProperty,
                OutputWorkspaceView.CreateGroupLabelBinding(new BindingExtension { Path = StringTable.GroupLabelPath() }));
            groupLabel.SetDynamicResource(Label.TextColorProperty, StringTable.PrimaryTextColorKey());
            grid.Children.Add(groupLabel);

            var valueLabel = new UnitLabel
            {
                FontSize = 11d,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(UnitLabel.BaseTextProperty,
                OutputWorkspaceView.CreateGroupValueBinding(new BindingExtension { Path = StringTable.GroupValuePath() }));
            valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.ValueTextColorKey());
            valueLabel.SetValue(UnitLabel.IsMoneyProperty, true);
            grid.Children.Add(valueLabel);

            var noteLabel = new UnitLabel
            {
                FontSize = 11d,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(noteLabel, 2);
            noteLabel.SetBinding(UnitLabel.BaseTextProperty,
                OutputWorkspaceView.CreateGroupNoteBinding(new BindingExtension { Path = StringTable.GroupNotePath() }));
            noteLabel.SetDynamicResource(Label.TextColorProperty, StringTable.ValueTextColorKey());
            noteLabel.SetValue(UnitLabel.IsMoneyProperty, true);
            grid.Children.Add(noteLabel);

            // This last column uses a plain Label bound to TextProperty, unlike the two UnitLabel
            // columns before it, and IsMoney is not set on it.
            var statusLabel = new Label
            {
                FontSize = 11d,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(statusLabel, 3);
            statusLabel.SetBinding(Label.TextProperty,
                OutputWorkspaceView.CreateGroupStatusBinding(new BindingExtension { Path = StringTable.GroupStatusPath() }));
            statusLabel.SetDynamicResource(Label.TextColorProperty, StringTable.ValueTextColorKey());
            grid.Children.Add(statusLabel);

            return grid;
        }
    }
}
