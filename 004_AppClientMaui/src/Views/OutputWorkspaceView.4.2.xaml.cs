/*
 * Builds four row layouts in code, each a fresh Grid with one star-width name column and one or
 * more value columns. Each column holds a label whose text comes from a binding made by a factory
 * method. Each factory is given a BindingExtension whose path comes from the string table. Label
 * colors come from dynamic resources rather than fixed values. The helpers are local functions
 * that add their labels straight into the enclosing grid, so every call returns a new, independent
 * tree typed as object.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.Controls;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    private sealed partial class BindingAccessors
    {
        /// <summary>
        /// Four fixed 52-unit columns follow the star column, so the name gets what is left. At 300
        /// units wide, the 4+4 padding and 208 fixed units leave 84 for the name.
        /// </summary>
        internal object BuildUnitGrid()
        {
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(52)),
                    new ColumnDefinition(new GridLength(52)),
                    new ColumnDefinition(new GridLength(52)),
                    new ColumnDefinition(new GridLength(52))),
                Padding = new Thickness(4, 2)
            };

            var nameLabel = new UnitLabel { FontSize = 11 };
            // The same string-table path is later used for every value label's quantity binding,
            // so the name and each value share one source property.
            nameLabel.SetBinding(UnitLabel.BaseTextProperty, CreateSolidsRowLabelBinding(new BindingExtension { Path = StringTable.LV() }));
            // A dynamic resource keeps the color in step if that resource is replaced at run time,
            // which a one-time lookup would not do.
            nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(nameLabel);

            // Column must be 1 to 4 to match the four fixed columns; the name label stays in the
            // default column 0.
            void AddValue(int column, string valuePath, Func<BindingExtension, BindingBase> valueBinding, Func<BindingExtension, BindingBase> quantityBinding)
            {
                var valueLabel = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
                Grid.SetColumn(valueLabel, column);
                valueLabel.SetBinding(UnitLabel.BaseTextProperty, valueBinding(new BindingExtension { Path = valuePath }));
                valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
                // Only BaseText varies per column; the quantity always comes from the row's shared
                // path, passed through the column's own binding factory.
                valueLabel.SetBinding(UnitLabel.QuantityProperty, quantityBinding(new BindingExtension { Path = StringTable.LV() }));
                grid.Children.Add(valueLabel);
            }

            // Each call pairs a text factory with a quantity factory, so reordering arguments
            // would mix converters between columns.
            AddValue(1, StringTable.Lv(), CreateSolidsRowValueBinding, CreateSolidsRowUnitBinding);
            AddValue(2, StringTable.LW(), CreateSolidsRowStatusBinding, CreateSolidsRowTooltipBinding);
            AddValue(3, StringTable.Lw(), CreateSolidsRowNoteBinding, CreateSolidsRowExtraBinding);
            AddValue(4, StringTable.LX(), CreateSolidsRowDetailBinding, CreateSolidsRowSummaryBinding);
            return grid;
        }

        /// <summary>
        /// Two equal star columns split the width evenly, for example 288 units each at 588 units
        /// wide with 6+6 padding.
        /// </summary>
        internal object BuildCompactGrid()
        {
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)),
                Padding = new Thickness(6, 3)
            };

            var nameLabel = new UnitLabel { FontSize = 11 };
            nameLabel.SetBinding(UnitLabel.BaseTextProperty, CreateMetricRowLabelBinding(new BindingExtension { Path = StringTable.aV() }));
            nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
            grid.Children.Add(nameLabel);

            var valueLabel = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(UnitLabel.BaseTextProperty, CreateMetricRowValueBinding(new BindingExtension { Path = StringTable.Z() }));
            valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            // The quantity binds to the same path as the name label, through a different factory.
            valueLabel.SetBinding(UnitLabel.QuantityProperty, CreateMetricRowUnitBinding(new BindingExtension { Path = StringTable.aV() }));
            grid.Children.Add(valueLabel);
            return grid;
        }

        /// <summary>
        /// Laid out like the compact grid but with an outer margin of 2 and a separate set of
        /// binding factories.
        /// </summary>
        internal object BuildMarginGrid()
        {
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)),
                Padding = new Thickness(6, 4),
                Margin = new Thickness(2)
            };

            var nameLabel = new UnitLabel { FontSize = 11 };
            nameLabel.SetBinding(UnitLabel.BaseTextProperty, CreateMetricRowStatusBinding(new BindingExtension { Path = StringTable.aV() }));
            nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
            grid.Children.Add(nameLabel);

            var valueLabel = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(UnitLabel.BaseTextProperty, CreateMetricRowTooltipBinding(new BindingExtension { Path = StringTable.Z() }));
            valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            // SetValue fixes the quantity to one string-table value, so unlike the other grids it
            // does not follow the binding context.
            valueLabel.SetValue(UnitLabel.QuantityProperty, StringTable.lW());
            grid.Children.Add(valueLabel);
            return grid;
        }

        /// <summary>
        /// The fixed widths add up to 256, plus 8 for padding. At 400 units wide, the name column
        /// gets 136.
        /// </summary>
        internal object BuildTextGrid()
        {
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(56)),
                    new ColumnDefinition(new GridLength(64)),
                    new ColumnDefinition(new GridLength(64)),
                    new ColumnDefinition(new GridLength(72))),
                Padding = new Thickness(4, 2)
            };

            // Tail truncation matters here because the star column can shrink to very little when
            // the row is narrow.
            var nameLabel = new Label { FontSize = 11, LineBreakMode = LineBreakMode.TailTruncation };
            nameLabel.SetBinding(Label.TextProperty, CreateRowLabelBinding(new BindingExtension { Path = StringTable.BL() }));
            nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(nameLabel);

            // These are plain Labels, so they have no quantity or money handling, only bound text.
            var valueLabel = new Label { FontSize = 11 };
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(Label.TextProperty, CreateRowValueBinding(new BindingExtension { Path = StringTable.aw() }));
            valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
            grid.Children.Add(valueLabel);

            var noteLabel = new Label { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(noteLabel, 2);
            noteLabel.SetBinding(Label.TextProperty, CreateRowNoteBinding(new BindingExtension { Path = StringTable.bg() }));
            noteLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            grid.Children.Add(noteLabel);

            // Money labels set IsMoney instead of binding a quantity. Column must be 3 or 4, the
            // two widest fixed columns.
            void AddMoney(int column, string path, Func<BindingExtension, BindingBase> createBinding)
            {
                var moneyLabel = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
                Grid.SetColumn(moneyLabel, column);
                moneyLabel.SetBinding(UnitLabel.BaseTextProperty, createBinding(new BindingExtension { Path = path }));
                moneyLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
                moneyLabel.SetValue(UnitLabel.IsMoneyProperty, true);
                grid.Children.Add(moneyLabel);
            }

            AddMoney(3, StringTable.bF(), CreateRowUnitBinding);
            AddMoney(4, StringTable.ap(), CreateRowTotalBinding);
            // Columns 0 to 4 now each hold exactly one label.
            return grid;
        }
    }
}
