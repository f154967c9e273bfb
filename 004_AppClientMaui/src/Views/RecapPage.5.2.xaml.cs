/*
 * Builds three row layouts in code for the recap page: an interval row with seven columns, a
 * totals row with six and a summary row with three. Each builder places labels by column index.
 * Each label is bound through a Create...Binding helper that receives a BindingExtension whose
 * path comes from the string table. Numeric cells use UnitLabel, which takes its text through
 * BaseTextProperty plus either a quantity key or the money flag; plain text cells use Label. The
 * totals and summary rows use the same binding paths for their first two columns.
 */
namespace App.Client.Maui.Views;

using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using Microsoft.Maui.Controls.Xaml;

public partial class RecapPage : ContentPage, IOverlayContentPage
{
    private sealed partial class BindingCache
    {
        /// <summary>
        /// 区間行テンプレートのグリッドを生成する。7 列の固定幅で、数値列は右寄せ・単位付きで表示する。
        /// </summary>
        internal object BuildDetailGrid()
        {
            // The fixed widths sum to 536 units (120+56+72+80+72+72+64), so with 4 units of
            // padding on each side a row is 544 wide and does not stretch. No RowDefinitions are
            // given, so every cell sits in the single implicit row.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(120)),
                    new ColumnDefinition(new GridLength(56)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(new GridLength(80)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(new GridLength(64)),
                },
                Padding = new Thickness(4, 3),
            };

            // The start cell stays in column 0 by default, since no Grid.SetColumn call is made
            // for it.
            var startLabel = new Label { FontSize = 11 };
            startLabel.SetBinding(Label.TextProperty, CreateIntervalRowStartBinding(new BindingExtension { Path = global::Resources.StringTable.bS() }));
            // Only this cell takes its text color from the resource key FJ. The end cell sets no
            // color, and every numeric cell shares the key FO. Because these are dynamic
            // resources, a change to those keys recolors existing rows without rebuilding them.
            startLabel.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.FJ());
            grid.Children.Add(startLabel);

            // The end text is right-aligned in the narrow 56-wide column, unlike the start text.
            var endLabel = new Label { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(endLabel, 1);
            endLabel.SetBinding(Label.TextProperty, CreateIntervalRowEndBinding(new BindingExtension { Path = global::Resources.StringTable.aE() }));
            grid.Children.Add(endLabel);

            var labelValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(labelValue, 2);
            labelValue.SetBinding(UnitLabel.BaseTextProperty, CreateIntervalRowLabelBinding(new BindingExtension { Path = global::Resources.StringTable.ek() }));
            labelValue.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.FO());
            // Columns 2, 4 and 5 share the quantity key bA, while column 6 uses tW, so changing
            // one group's setting leaves the other unchanged.
            labelValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.bA());
            grid.Children.Add(labelValue);

            var rateValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(rateValue, 3);
            rateValue.SetBinding(UnitLabel.BaseTextProperty, CreateIntervalRowRateBinding(new BindingExtension { Path = global::Resources.StringTable.BFw() }));
            rateValue.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.FO());
            // The rate cell sets IsMoneyProperty instead of a quantity key, making it the only
            // value in this row shown as money.
            rateValue.SetValue(UnitLabel.IsMoneyProperty, true);
            grid.Children.Add(rateValue);

            var totalValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(totalValue, 4);
            totalValue.SetBinding(UnitLabel.BaseTextProperty, CreateIntervalRowTotalBinding(new BindingExtension { Path = global::Resources.StringTable.BFX() }));
            totalValue.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.FO());
            totalValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.bA());
            grid.Children.Add(totalValue);

            var noteValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(noteValue, 5);
            noteValue.SetBinding(UnitLabel.BaseTextProperty, CreateIntervalRowNoteBinding(new BindingExtension { Path = global::Resources.StringTable.BFx() }));
            noteValue.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.FO());
            noteValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.bA());
            grid.Children.Add(noteValue);

            var unitValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(unitValue, 6);
            unitValue.SetBinding(UnitLabel.BaseTextProperty, CreateIntervalRowUnitBinding(new BindingExtension { Path = global::Resources.StringTable.BFY() }));
            unitValue.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.FO());
            unitValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.tW());
            grid.Children.Add(unitValue);

            // The grid is returned as object, so callers must cast it before using any Grid
            // members.
            return grid;
        }

        /// <summary>
        /// 搬入行テンプレートのグリッドを生成する。先頭 2 列はテキスト、残り 4 列は右寄せ・単位付きで表示する。
        /// </summary>
        internal object BuildTotalsGrid()
        {
            // One column of 48 and five of 72 give 408 units, or 416 with padding. No cell in this
            // row sets a dynamic text color, so these labels keep whatever color they would
            // otherwise get.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(48)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(new GridLength(72)),
                },
                Padding = new Thickness(4, 3),
            };

            // This cell binds the same path, BFr, as the summary row's first cell, and the second
            // cell likewise shares ed. Changing either string table entry therefore affects both
            // templates.
            var firstLabel = new Label { FontSize = 11 };
            firstLabel.SetBinding(Label.TextProperty, CreateBolRowFirstBinding(new BindingExtension { Path = global::Resources.StringTable.BFr() }));
            grid.Children.Add(firstLabel);

            var secondLabel = new Label { FontSize = 11 };
            Grid.SetColumn(secondLabel, 1);
            secondLabel.SetBinding(Label.TextProperty, CreateBolRowSecondBinding(new BindingExtension { Path = global::Resources.StringTable.ed() }));
            grid.Children.Add(secondLabel);

            // The four numeric cells in columns 2 to 5 all use the quantity key lW, so they share
            // one quantity setting.
            var thirdValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(thirdValue, 2);
            thirdValue.SetBinding(UnitLabel.BaseTextProperty, CreateBolRowThirdBinding(new BindingExtension { Path = global::Resources.StringTable.BFy() }));
            thirdValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.lW());
            grid.Children.Add(thirdValue);

            var fourthValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(fourthValue, 3);
            fourthValue.SetBinding(UnitLabel.BaseTextProperty, CreateBolRowFourthBinding(new BindingExtension { Path = global::Resources.StringTable.BFZ() }));
            fourthValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.lW());
            grid.Children.Add(fourthValue);

            var fifthValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(fifthValue, 4);
            fifthValue.SetBinding(UnitLabel.BaseTextProperty, CreateBolRowFifthBinding(new BindingExtension { Path = global::Resources.StringTable.BFz() }));
            fifthValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.lW());
            grid.Children.Add(fifthValue);

            var sixthValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(sixthValue, 5);
            sixthValue.SetBinding(UnitLabel.BaseTextProperty, CreateBolRowSixthBinding(new BindingExtension { Path = global::Resources.StringTable.BfA() }));
            sixthValue.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.lW());
            grid.Children.Add(sixthValue);

            return grid;
        }

        /// <summary>
        /// ツアー行テンプレートのグリッドを生成する。最終列は残り幅を使い、折り返して表示する。
        /// </summary>
        internal object BuildSummaryGrid()
        {
            // Only the first two columns are fixed, at 48 and 72. GridLength.Star gives the third
            // column all remaining width, so unlike the other two templates this row widens with
            // its container.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(48)),
                    new ColumnDefinition(new GridLength(72)),
                    new ColumnDefinition(GridLength.Star),
                },
                Padding = new Thickness(4, 3),
            };

            var firstLabel = new Label { FontSize = 11 };
            firstLabel.SetBinding(Label.TextProperty, CreateTourRowFirstBinding(new BindingExtension { Path = global::Resources.StringTable.BFr() }));
            grid.Children.Add(firstLabel);

            var secondLabel = new Label { FontSize = 11 };
            Grid.SetColumn(secondLabel, 1);
            secondLabel.SetBinding(Label.TextProperty, CreateTourRowSecondBinding(new BindingExtension { Path = global::Resources.StringTable.ed() }));
            grid.Children.Add(secondLabel);

            // WordWrap lets long text in the star column break onto further lines rather than run
            // past the column edge.
            var thirdLabel = new Label { FontSize = 11, LineBreakMode = LineBreakMode.WordWrap };
            Grid.SetColumn(thirdLabel, 2);
            thirdLabel.SetBinding(Label.TextProperty, CreateTourRowThirdBinding(new BindingExtension { Path = global::Resources.StringTable.KG() }));
            grid.Children.Add(thirdLabel);

            // Like the other builders, each call creates a new grid and new labels, so no control
            // is shared between rows.
            return grid;
        }
    }
}
