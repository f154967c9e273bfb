/*
 * Builds a one-row header strip in code and returns it as a plain object. A truncating text label
 * sits in the first column, and four right-aligned UnitLabel cells fill the fixed-width columns
 * after it. Every cell takes its text from a binding by property name, so the values come from
 * whatever BindingContext the returned grid receives or inherits.
 */
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView
{
    private sealed partial class BindingAccessors
    {
        /// <summary>
        /// Shared single instance, so callers reach BuildContent without creating their own
        /// accessor object.
        /// </summary>
        public static readonly BindingAccessors Instance = new BindingAccessors();

        internal object BuildContent()
        {
            // Column 0 takes the width left after the fixed columns: 56+56+56+64 = 232, plus 4
            // gaps of 2 and 4+4 padding, gives 248. At a width of 400 the label gets 152.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(56)),
                    new ColumnDefinition(new GridLength(56)),
                    new ColumnDefinition(new GridLength(56)),
                    new ColumnDefinition(new GridLength(64))),
                Padding = new Thickness(4, 2),
                ColumnSpacing = 2
            };
            // No column is set here, so the grid places the label in column 0 by default.
            var label = new Label { FontSize = 11, LineBreakMode = LineBreakMode.TailTruncation };
            label.SetBinding(Label.TextProperty, new Binding("Output_Metrics_Measurement"));
            // A dynamic resource is used rather than a fixed color, so the text follows later
            // changes to "TextSecondary".
            label.SetDynamicResource(Label.TextColorProperty, "TextSecondary");
            grid.Children.Add(label);
            var unitMetric = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End, Quantity = "Length" };
            Grid.SetColumn(unitMetric, 1);
            unitMetric.SetBinding(UnitLabel.BaseTextProperty, new Binding("HorizontalProfileUnitDisplayLabel"));
            unitMetric.SetDynamicResource(Label.TextColorProperty, "TextSecondary");
            grid.Children.Add(unitMetric);
            var unitImp = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End, Quantity = "Length" };
            Grid.SetColumn(unitImp, 2);
            unitImp.SetBinding(UnitLabel.BaseTextProperty, new Binding("ImperialDepthUnitDisplayLabel"));
            unitImp.SetDynamicResource(Label.TextColorProperty, "TextSecondary");
            grid.Children.Add(unitImp);
            var gradeUnitMetric = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End, Quantity = "Dimensionless" };
            Grid.SetColumn(gradeUnitMetric, 3);
            gradeUnitMetric.SetBinding(UnitLabel.BaseTextProperty, new Binding("StreamGradeUnitDisplayLabel"));
            gradeUnitMetric.SetDynamicResource(Label.TextColorProperty, "TextSecondary");
            grid.Children.Add(gradeUnitMetric);
            var gradeUnitImp = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End, Quantity = "Dimensionless" };
            Grid.SetColumn(gradeUnitImp, 4);
            gradeUnitImp.SetBinding(UnitLabel.BaseTextProperty, new Binding("StreamGradeUnitDisplayLabel"));
            gradeUnitImp.SetDynamicResource(Label.TextColorProperty, "TextSecondary");
            grid.Children.Add(gradeUnitImp);
            // Each call builds a new grid with its own child controls.
            return grid;
        }
    }
}
