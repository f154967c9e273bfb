using Microsoft.Maui;
using Microsoft.Maui.Controls;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views
{
    public partial class OutputWorkspaceView : ContentView
    {
        private static DataTemplate CreateHydraulicsRowTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { ColumnSpacing = 8 };
                for (int i = 0; i < 8; i++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                }

                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.CritRe)), 0);
                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.AnnRe)), 1);
                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.EffVisc)), 2);
                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.Flow)), 3);
                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.Ecd)), 4);
                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.Cci)), 5);
                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.PressureDrop)), 6);
                grid.Add(CreateBoundLabel(nameof(OutputHydraulicsDisplayRow.SlipVel)), 7);
                return grid;
            });
        }

        private static CollectionView CreateSolidsTable()
        {
            var solids = new CollectionView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var row = new HorizontalStackLayout { Spacing = 8 };
                    row.Add(CreateBoundLabel(nameof(OutputSolidsDisplayRow.Metric)));
                    row.Add(CreateBoundLabel(nameof(OutputSolidsDisplayRow.Sample1)));
                    row.Add(CreateBoundLabel(nameof(OutputSolidsDisplayRow.Sample2)));
                    row.Add(CreateBoundLabel(nameof(OutputSolidsDisplayRow.Sample3)));
                    row.Add(CreateBoundLabel(nameof(OutputSolidsDisplayRow.Sample4)));
                    return row;
                })
            };
            solids.SetBinding(ItemsView.ItemsSourceProperty, nameof(MainShellViewModel.OutputSolids));
            return solids;
        }

        private static CollectionView CreateBitHydraulicsTable()
        {
            var bitHydraulics = new CollectionView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var grid = new Grid { ColumnSpacing = 8 };
                    grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                    grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                    grid.Add(CreateBoundLabel(nameof(OutputMetricDisplayRow.Label)), 0);
                    grid.Add(CreateBoundLabel(nameof(OutputMetricDisplayRow.Value)), 1);
                    return grid;
                })
            };
            bitHydraulics.SetBinding(ItemsView.ItemsSourceProperty, nameof(MainShellViewModel.OutputBitHydraulics));
            return bitHydraulics;
        }

        private static Label CreateBoundLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
