/*
 * Builds the tab's scrolling layout in code; all three Recalculate buttons share one command.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views.Tabs
{
    public partial class ConcentrationTabView : ContentView
    {
        private void InitializeComponent()
        {
            var insightLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
            insightLabel.SetBinding(Label.TextProperty, static (ConcentrationTabViewModel vm) => vm.InsightText);
            insightLabel.SetBinding(SemanticProperties.DescriptionProperty, static (ConcentrationTabViewModel vm) => vm.InsightText);

            var recalculateTopButton = new Button { Text = "Recalculate" };
            recalculateTopButton.SetBinding(Button.CommandProperty, static (ConcentrationTabViewModel vm) => vm.RecalculateCommand);

            var premixMatrix = new CollectionView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var rowGrid = new Grid
                    {
                        ColumnSpacing = 8,
                        ColumnDefinitions =
                        {
                            new ColumnDefinition(GridLength.Star),
                            new ColumnDefinition(GridLength.Star),
                            new ColumnDefinition(GridLength.Star),
                            new ColumnDefinition(GridLength.Star)
                        }
                    };

                    var rowLabel = new Label { VerticalOptions = LayoutOptions.Center };
                    rowLabel.SetBinding(Label.TextProperty, static (PremixMatrixRowVm row) => row.Label);

                    var pm1Entry = new Entry { Keyboard = Keyboard.Numeric };
                    pm1Entry.SetBinding(Entry.TextProperty, static (PremixMatrixRowVm row) => row.Pm1);
                    pm1Entry.SetBinding(InputView.IsReadOnlyProperty, static (PremixMatrixRowVm row) => row.IsCalcRow);

                    var pm2Entry = new Entry { Keyboard = Keyboard.Numeric };
                    pm2Entry.SetBinding(Entry.TextProperty, static (PremixMatrixRowVm row) => row.Pm2);
                    pm2Entry.SetBinding(InputView.IsReadOnlyProperty, static (PremixMatrixRowVm row) => row.IsCalcRow);

                    var pm3Entry = new Entry { Keyboard = Keyboard.Numeric };
                    pm3Entry.SetBinding(Entry.TextProperty, static (PremixMatrixRowVm row) => row.Pm3);
                    pm3Entry.SetBinding(InputView.IsReadOnlyProperty, static (PremixMatrixRowVm row) => row.IsCalcRow);

                    rowGrid.Add(rowLabel, 0, 0);
                    rowGrid.Add(pm1Entry, 1, 0);
                    rowGrid.Add(pm2Entry, 2, 0);
                    rowGrid.Add(pm3Entry, 3, 0);
                    return rowGrid;
                })
            };
            premixMatrix.SetBinding(ItemsView.ItemsSourceProperty, static (ConcentrationTabViewModel vm) => vm.PremixMatrixRows);

            var recalculateMatrixButton = new Button { Text = "Recalculate" };
            recalculateMatrixButton.SetBinding(Button.CommandProperty, static (ConcentrationTabViewModel vm) => vm.RecalculateCommand);

            var summaryStartLabel = new Label();
            summaryStartLabel.SetBinding(Label.TextProperty, static (ConcentrationTabViewModel vm) => vm.SummaryStart);

            var summaryAdditionLabel = new Label();
            summaryAdditionLabel.SetBinding(Label.TextProperty, static (ConcentrationTabViewModel vm) => vm.SummaryAddition);

            var summaryLossLabel = new Label();
            summaryLossLabel.SetBinding(Label.TextProperty, static (ConcentrationTabViewModel vm) => vm.SummaryLoss);

            var summaryFromStorageLabel = new Label();
            summaryFromStorageLabel.SetBinding(Label.TextProperty, static (ConcentrationTabViewModel vm) => vm.SummaryFromStorage);

            var summaryToStorageLabel = new Label();
            summaryToStorageLabel.SetBinding(Label.TextProperty, static (ConcentrationTabViewModel vm) => vm.SummaryToStorage);

            var summaryEndLabel = new Label();
            summaryEndLabel.SetBinding(Label.TextProperty, static (ConcentrationTabViewModel vm) => vm.SummaryEnd);

            var recalculateSummaryButton = new Button { Text = "Recalculate" };
            recalculateSummaryButton.SetBinding(Button.CommandProperty, static (ConcentrationTabViewModel vm) => vm.RecalculateCommand);

            Content = new ScrollView
            {
                Content = new VerticalStackLayout
                {
                    Spacing = 12,
                    Padding = new Thickness(12),
                    Children =
                    {
                        insightLabel,
                        recalculateTopButton,
                        premixMatrix,
                        recalculateMatrixButton,
                        summaryStartLabel,
                        summaryAdditionLabel,
                        summaryLossLabel,
                        summaryFromStorageLabel,
                        summaryToStorageLabel,
                        summaryEndLabel,
                        recalculateSummaryButton
                    }
                }
            };
        }
    }
}
