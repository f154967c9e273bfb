/*
 * Builds two row layouts for the output workspace. The summary layout has three text columns and
 * the detail layout has thirteen. Each factory creates a fresh Grid, fills each column with a
 * label whose text is bound through a matching helper method and whose colour comes from a dynamic
 * resource key, and returns the Grid as an object. Binding paths, resource keys and quantity
 * values all come from StringTable calls. No state is shared between calls, so each call yields an
 * independent row.
 */
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    private sealed partial class BindingAccessors
    {
        /// <summary>
        /// Returns a new three-column Grid typed as object, so callers must cast it to use it as a
        /// Grid. The first column is Star and the other two are fixed at 64 units. With
        /// Thickness(4, 2) padding and no column spacing set, a row 300 wide leaves 300 - 8 - 128 =
        /// 164 units for the first column.
        /// </summary>
        internal object CreateSummaryGrid()
        {
            Grid grid = new()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(64, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(64, GridUnitType.Absolute))
                },
                Padding = new Thickness(4, 2)
            };

            // No Grid.SetColumn call is made here, so this label stays in the default column 0,
            // the Star column.
            Label firstLabel = new() { FontSize = 11 };
            // The BindingExtension carries only the path from StringTable.LN(). The helper
            // receives it and returns the binding that SetBinding attaches to Text.
            firstLabel.SetBinding(Label.TextProperty, BindCirculationRowFirstText(new BindingExtension { Path = StringTable.LN() }));
            // SetDynamicResource makes the colour follow the resource dictionary entry, so it
            // updates if that entry is replaced at runtime.
            firstLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(firstLabel);

            // End alignment right-aligns the text inside the fixed 64-unit column.
            Label secondLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(secondLabel, 1);
            secondLabel.SetBinding(Label.TextProperty, BindCirculationRowSecondText(new BindingExtension { Path = StringTable.Ln() }));
            secondLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            grid.Children.Add(secondLabel);

            Label thirdLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(thirdLabel, 2);
            thirdLabel.SetBinding(Label.TextProperty, BindCirculationRowThirdText(new BindingExtension { Path = StringTable.LO() }));
            thirdLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            grid.Children.Add(thirdLabel);

            return grid;
        }

        /// <summary>
        /// Returns a new thirteen-column Grid typed as object, built in the same way as the summary
        /// grid. The twelve fixed columns total 602 units. The 2-unit spacing between thirteen
        /// columns adds 24, and the padding adds 8. At a width of 800, that leaves 800 - 634 = 166
        /// units for the Star column in column 0.
        /// </summary>
        internal object CreateDetailGrid()
        {
            Grid grid = new()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(48, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(52, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(52, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(54, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(54, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(52, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(52, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(46, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(46, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(46, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(54, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(46, GridUnitType.Absolute))
                },
                Padding = new Thickness(4, 2),
                ColumnSpacing = 2
            };

            // Tail truncation keeps long text in the Star column on one line, because that column
            // is the only one whose width shrinks.
            Label firstTextLabel = new() { FontSize = 11, LineBreakMode = LineBreakMode.TailTruncation };
            firstTextLabel.SetBinding(Label.TextProperty, BindHydraulicsRowFirstText(new BindingExtension { Path = StringTable.Lo() }));
            firstTextLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(firstTextLabel);

            // UnitLabel is fed through BaseTextProperty rather than Label.TextProperty. Its
            // quantity is set once with SetValue and is not bound.
            UnitLabel secondTextLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(secondTextLabel, 1);
            secondTextLabel.SetBinding(UnitLabel.BaseTextProperty, BindHydraulicsRowSecondText(new BindingExtension { Path = StringTable.LP() }));
            secondTextLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            // The second column takes its quantity from StringTable.bA(). The third, fourth and
            // thirteenth columns share StringTable.aUo().
            secondTextLabel.SetValue(UnitLabel.QuantityProperty, StringTable.bA());
            grid.Children.Add(secondTextLabel);

            UnitLabel thirdTextLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(thirdTextLabel, 2);
            thirdTextLabel.SetBinding(UnitLabel.BaseTextProperty, BindHydraulicsRowThirdText(new BindingExtension { Path = StringTable.Lp() }));
            thirdTextLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            thirdTextLabel.SetValue(UnitLabel.QuantityProperty, StringTable.aUo());
            grid.Children.Add(thirdTextLabel);

            UnitLabel fourthTextLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(fourthTextLabel, 3);
            fourthTextLabel.SetBinding(UnitLabel.BaseTextProperty, BindHydraulicsRowFourthText(new BindingExtension { Path = StringTable.LQ() }));
            fourthTextLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            fourthTextLabel.SetValue(UnitLabel.QuantityProperty, StringTable.aUo());
            grid.Children.Add(fourthTextLabel);

            UnitLabel fifthTextLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(fifthTextLabel, 4);
            fifthTextLabel.SetBinding(UnitLabel.BaseTextProperty, BindHydraulicsRowFifthText(new BindingExtension { Path = StringTable.Lq() }));
            fifthTextLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            fifthTextLabel.SetValue(UnitLabel.QuantityProperty, StringTable.Os());
            grid.Children.Add(fifthTextLabel);

            // Columns 5 and 6 are plain Labels with no quantity, so their bound text goes straight
            // to Text.
            Label sixthTextLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(sixthTextLabel, 5);
            sixthTextLabel.SetBinding(Label.TextProperty, BindHydraulicsRowSixthText(new BindingExtension { Path = StringTable.LR() }));
            sixthTextLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            grid.Children.Add(sixthTextLabel);

            Label seventhTextLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(seventhTextLabel, 6);
            seventhTextLabel.SetBinding(Label.TextProperty, BindHydraulicsRowSeventhText(new BindingExtension { Path = StringTable.Lr() }));
            seventhTextLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            grid.Children.Add(seventhTextLabel);

            // Despite its variable name, this is the UnitLabel in column 7. It has its own
            // quantity from StringTable.aUP().
            UnitLabel labelColumnLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(labelColumnLabel, 7);
            labelColumnLabel.SetBinding(UnitLabel.BaseTextProperty, CreateHydraulicsRowLabelBinding(new BindingExtension { Path = StringTable.LS() }));
            labelColumnLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            labelColumnLabel.SetValue(UnitLabel.QuantityProperty, StringTable.aUP());
            grid.Children.Add(labelColumnLabel);

            // Column 8 is the only detail column coloured from key StringTable.Fp(). Every other
            // column uses FO(), apart from column 0, which uses FJ() like the summary grid's first
            // column.
            Label valueLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(valueLabel, 8);
            valueLabel.SetBinding(Label.TextProperty, CreateHydraulicsRowValueBinding(new BindingExtension { Path = StringTable.Ls() }));
            valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
            grid.Children.Add(valueLabel);

            UnitLabel unitLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(unitLabel, 9);
            unitLabel.SetBinding(UnitLabel.BaseTextProperty, CreateHydraulicsRowUnitBinding(new BindingExtension { Path = StringTable.LT() }));
            unitLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            unitLabel.SetValue(UnitLabel.QuantityProperty, StringTable.tW());
            grid.Children.Add(unitLabel);

            // Column 10 is a plain Label bound through the status helper, with no quantity value.
            Label statusLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(statusLabel, 10);
            statusLabel.SetBinding(Label.TextProperty, CreateHydraulicsRowStatusBinding(new BindingExtension { Path = StringTable.Lt() }));
            statusLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            grid.Children.Add(statusLabel);

            // Column 11 is a UnitLabel whose quantity comes from StringTable.Bk(). Its width of 54
            // matches columns 4 and 5.
            UnitLabel tooltipLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(tooltipLabel, 11);
            tooltipLabel.SetBinding(UnitLabel.BaseTextProperty, CreateHydraulicsRowTooltipBinding(new BindingExtension { Path = StringTable.LU() }));
            tooltipLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            tooltipLabel.SetValue(UnitLabel.QuantityProperty, StringTable.Bk());
            grid.Children.Add(tooltipLabel);

            // The last column index, 12, must stay below the thirteen column definitions. Adding a
            // label without adding a definition would put it past the declared columns.
            UnitLabel noteLabel = new() { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(noteLabel, 12);
            noteLabel.SetBinding(UnitLabel.BaseTextProperty, CreateHydraulicsRowNoteBinding(new BindingExtension { Path = StringTable.Lu() }));
            noteLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            noteLabel.SetValue(UnitLabel.QuantityProperty, StringTable.aUo());
            grid.Children.Add(noteLabel);

            // Every child is added before the Grid is returned, so callers get a fully built row
            // with its bindings in place, ready for a binding context.
            return grid;
        }
    }
}
