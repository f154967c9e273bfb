/*
 * Code-behind for a page whose binding context is expected to be a RecapViewModel, which it asks
 * to load whenever the workspace appearing hook runs. The nested BindingCache builds four-column
 * row grids for money and quantity rows, binding each cell through a binding factory passed in
 * from RecapPage. It also holds pairs of accessors for every view-model and row property shown on
 * the page: one returns the property value with a success flag, the other returns the object that
 * owns that property. The page also implements IOverlayContentPage, whose members are not declared
 * here.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using App.Client.Maui.Controls;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class RecapPage : ContentPage, App.Client.Maui.Services.IOverlayContentPage
{
    public RecapPage()
    {
        // Runs before InitializeComponent, so the environment check happens before any XAML-built
        // content exists on the page.
        InitializeBindingSafe();
        InitializeComponent();
    }

    private void InitializeBindingSafe()
    {
        // The comparison is ordinal and exact, so only the literal "1" matches; values such as
        // "true", "01" or " 1" do not, and an unset variable yields null, which never equals "1".
        if (string.Equals(System.Environment.GetEnvironmentVariable("SOLDEVAN_SUITE_DISABLE_XAML_BINDINGFACTORY"), "1", System.StringComparison.Ordinal))
        {
            return;
        }
    }

    protected void OnWorkspaceAppearing()
    {
        // The pattern match also fails when BindingContext is null or of another type, and then
        // nothing is loaded.
        if (BindingContext is RecapViewModel vm)
        {
            // The task is discarded, not awaited, so this method returns at once while loading
            // continues in the background; calling it again starts another LoadAsync call.
            _ = vm.LoadAsync();
        }
    }

    protected void OnWorkspaceDisappearing()
    {
    }

    private sealed partial class BindingCache
    {
        /// <summary>
        /// Every row shares this layout: column 0 takes the leftover width, and columns 1 to 3 are
        /// fixed at 48, 72 and 72. With Padding(4, 3), the row has 4 on the left and right and 3 on
        /// the top and bottom. For example, a 400-wide row leaves 400 - 8 - 192 = 200 for column 0.
        /// </summary>
        private static Grid CreateRowGrid()
        {
            return new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(48d)),
                    new ColumnDefinition(new GridLength(72d)),
                    new ColumnDefinition(new GridLength(72d)),
                },
                Padding = new Thickness(4d, 3d),
            };
        }

        /// <summary>
        /// Used for every cell in both row builders: it places the cell in a column, binds the
        /// given text property with the given path, and applies an 11-point font. End alignment is
        /// set only when alignEnd is true, so left-hand cells keep their default alignment. The
        /// cell joins the grid only after it is fully configured.
        /// </summary>
        private static void AddCell(Grid grid, View cell, int column, string path, Func<BindingExtension, BindingBase> createBinding, BindableProperty textProperty, bool alignEnd)
        {
            Grid.SetColumn(cell, column);
            // createBinding turns a bare BindingExtension holding only the path into the
            // BindingBase actually applied, so each row type can supply its own binding factory
            // while sharing this code.
            cell.SetBinding(textProperty, createBinding(new BindingExtension { Path = path }));
            cell.SetValue(Label.FontSizeProperty, 11d);
            if (alignEnd)
            {
                cell.SetValue(Label.HorizontalTextAlignmentProperty, Microsoft.Maui.TextAlignment.End);
            }
            grid.Add(cell);
        }

        /// <summary>
        /// Columns 2 and 3 are right-aligned. The last column is a UnitLabel in money mode, bound
        /// through BaseTextProperty instead of Label.TextProperty, so the label shows its base text
        /// according to that mode.
        /// </summary>
        internal object BuildMoneyRow()
        {
            var grid = CreateRowGrid();
            AddCell(grid, new Label(), 0, global::Resources.StringTable.EY(), RecapPage.CreateInventoryRowFirstBinding, Label.TextProperty, false);
            AddCell(grid, new Label(), 1, global::Resources.StringTable.aw(), RecapPage.CreateInventoryRowSecondBinding, Label.TextProperty, false);
            AddCell(grid, new Label(), 2, global::Resources.StringTable.BFW(), RecapPage.CreateInventoryRowThirdBinding, Label.TextProperty, true);

            var cost = new UnitLabel();
            // Set before AddCell binds BaseTextProperty, so the money mode is already in place
            // when the first bound value arrives.
            cost.SetValue(UnitLabel.IsMoneyProperty, true);
            AddCell(grid, cost, 3, global::Resources.StringTable.BFw(), RecapPage.CreateInventoryRowFourthBinding, UnitLabel.BaseTextProperty, true);
            return grid;
        }

        /// <summary>
        /// Mirrors BuildMoneyRow, using the first three paths and the same alignment. The
        /// differences are the concentration binding factories and a last cell that carries a
        /// quantity setting instead of money mode, bound to a different path.
        /// </summary>
        internal object BuildQuantityRow2()
        {
            var grid = CreateRowGrid();
            AddCell(grid, new Label(), 0, global::Resources.StringTable.EY(), RecapPage.CreateConcentrationRowFirstBinding, Label.TextProperty, false);
            AddCell(grid, new Label(), 1, global::Resources.StringTable.aw(), RecapPage.CreateConcentrationRowSecondBinding, Label.TextProperty, false);
            AddCell(grid, new Label(), 2, global::Resources.StringTable.BFW(), RecapPage.CreateConcentrationRowThirdBinding, Label.TextProperty, true);

            var quantity = new UnitLabel();
            quantity.SetValue(UnitLabel.QuantityProperty, global::Resources.StringTable.aUp());
            AddCell(grid, quantity, 3, global::Resources.StringTable.br(), RecapPage.CreateConcentrationRowFourthBinding, UnitLabel.BaseTextProperty, true);
            return grid;
        }

        /// <summary>
        /// Each Get method returns the value paired with true, so a caller never sees a failed
        /// lookup. A null property value is passed through as the value with the flag still true.
        /// </summary>
        internal (ObservableCollection<string>, bool) GetIntervalOptions(RecapViewModel vm) => (vm.IntervalOptions, true);
        /// <summary>
        /// Each Source method returns the object that owns the property read by its Get partner:
        /// the view model for page-level values, or the row item for per-row values.
        /// </summary>
        internal object IntervalOptionsSource(RecapViewModel vm) => vm;

        internal (IReadOnlyList<string>, bool) GetTabs(RecapViewModel vm) => (vm.Tabs, true);
        internal object TabsSource(RecapViewModel vm) => vm;

        /// <summary>
        /// Unlike the other pairs, these four work directly on a string: both the value and the
        /// source slot return the string itself together with true.
        /// </summary>
        internal (string, bool) GetText(string text) => (text, true);
        internal (string, bool) TextSource(string text) => (text, true);
        internal (string, bool) GetLabelText(string text) => (text, true);
        internal (string, bool) LabelTextSource(string text) => (text, true);

        /// <summary>
        /// Rows is the main report list. The accessors from here through RecapRemarksSource read
        /// the fields of each RecapRowVm item in that list.
        /// </summary>
        internal (ObservableCollection<RecapRowVm>, bool) GetRows(RecapViewModel vm) => (vm.Rows, true);
        internal object RowsSource(RecapViewModel vm) => vm;

        /// <summary>
        /// All per-row values are exposed as strings, so any formatting of numbers and dates must
        /// already be done in RecapRowVm.
        /// </summary>
        internal (string, bool) GetReportNumber(RecapRowVm row) => (row.ReportNumber, true);
        internal object ReportNumberSource(RecapRowVm row) => row;
        internal (string, bool) GetReportDate(RecapRowVm row) => (row.ReportDate, true);
        internal object ReportDateSource(RecapRowVm row) => row;
        internal (string, bool) GetInterval(RecapRowVm row) => (row.Interval, true);
        internal object IntervalSource(RecapRowVm row) => row;
        internal (string, bool) GetMdFt(RecapRowVm row) => (row.MdFt, true);
        internal object MdFtSource(RecapRowVm row) => row;
        internal (string, bool) GetTvdFt(RecapRowVm row) => (row.TvdFt, true);
        internal object TvdFtSource(RecapRowVm row) => row;
        internal (string, bool) GetMudWeight(RecapRowVm row) => (row.MudWeight, true);
        internal object MudWeightSource(RecapRowVm row) => row;
        internal (string, bool) GetPv(RecapRowVm row) => (row.Pv, true);
        internal object PvSource(RecapRowVm row) => row;
        internal (string, bool) GetYp(RecapRowVm row) => (row.Yp, true);
        internal object YpSource(RecapRowVm row) => row;
        internal (string, bool) GetApiFiltrate(RecapRowVm row) => (row.ApiFiltrate, true);
        internal object ApiFiltrateSource(RecapRowVm row) => row;
        internal (string, bool) GetPh(RecapRowVm row) => (row.Ph, true);
        internal object PhSource(RecapRowVm row) => row;
        internal (string, bool) GetDailyCost(RecapRowVm row) => (row.DailyCost, true);
        internal object DailyCostSource(RecapRowVm row) => row;
        internal (string, bool) GetCumulativeCost(RecapRowVm row) => (row.CumulativeCost, true);
        internal object CumulativeCostSource(RecapRowVm row) => row;
        internal (string, bool) GetDepthDrilled(RecapRowVm row) => (row.DepthDrilled, true);
        internal object DepthDrilledSource(RecapRowVm row) => row;
        internal (string, bool) GetAdditionBbl(RecapRowVm row) => (row.AdditionBbl, true);
        internal object AdditionBblSource(RecapRowVm row) => row;
        internal (string, bool) GetLossBbl(RecapRowVm row) => (row.LossBbl, true);
        internal object LossBblSource(RecapRowVm row) => row;
        internal (string, bool) GetActivity(RecapRowVm row) => (row.Activity, true);
        internal object ActivitySource(RecapRowVm row) => row;
        internal (string, bool) GetRecapRemarks(RecapRowVm row) => (row.RecapRemarks, true);
        internal object RecapRemarksSource(RecapRowVm row) => row;

        /// <summary>
        /// CostSummaryLine, MudTrackingLine and BolSummaryLine are single text values on the view
        /// model that sit above their matching collections.
        /// </summary>
        internal (string, bool) GetCostSummaryLine(RecapViewModel vm) => (vm.CostSummaryLine, true);
        internal object CostSummaryLineSource(RecapViewModel vm) => vm;

        /// <summary>
        /// CostGroups and CostItems are separate collections: the group accessors read only Label
        /// and Amount, while cost items expose category, name, unit, total used and total cost.
        /// </summary>
        internal (ObservableCollection<RecapCostGroupVm>, bool) GetCostGroups(RecapViewModel vm) => (vm.CostGroups, true);
        internal object CostGroupsSource(RecapViewModel vm) => vm;

        internal (string, bool) GetCostGroupLabel(RecapCostGroupVm group) => (group.Label, true);
        internal object CostGroupLabelSource(RecapCostGroupVm group) => group;
        internal (string, bool) GetCostGroupAmount(RecapCostGroupVm group) => (group.Amount, true);
        internal object CostGroupAmountSource(RecapCostGroupVm group) => group;

        internal (ObservableCollection<RecapCostRowVm>, bool) GetCostItems(RecapViewModel vm) => (vm.CostItems, true);
        internal object CostItemsSource(RecapViewModel vm) => vm;

        internal (string, bool) GetCostCategory(RecapCostRowVm cost) => (cost.Category, true);
        internal object CostCategorySource(RecapCostRowVm cost) => cost;
        internal (string, bool) GetCostName(RecapCostRowVm cost) => (cost.Name, true);
        internal object CostNameSource(RecapCostRowVm cost) => cost;
        internal (string, bool) GetCostUnit(RecapCostRowVm cost) => (cost.Unit, true);
        internal object CostUnitSource(RecapCostRowVm cost) => cost;
        internal (string, bool) GetCostTotalUsed(RecapCostRowVm cost) => (cost.TotalUsed, true);
        internal object CostTotalUsedSource(RecapCostRowVm cost) => cost;
        internal (string, bool) GetCostTotalCost(RecapCostRowVm cost) => (cost.TotalCost, true);
        internal object CostTotalCostSource(RecapCostRowVm cost) => cost;

        internal (string, bool) GetMudTrackingLine(RecapViewModel vm) => (vm.MudTrackingLine, true);
        internal object MudTrackingLineSource(RecapViewModel vm) => vm;

        /// <summary>
        /// MudAdditions and MudLosses both hold RecapMudRowVm items. Their accessor pairs read the
        /// same Label and Bbl properties and differ only in name, so each list can be bound on its
        /// own.
        /// </summary>
        internal (ObservableCollection<RecapMudRowVm>, bool) GetMudAdditions(RecapViewModel vm) => (vm.MudAdditions, true);
        internal object MudAdditionsSource(RecapViewModel vm) => vm;

        internal (string, bool) GetMudAdditionLabel(RecapMudRowVm mud) => (mud.Label, true);
        internal object MudAdditionLabelSource(RecapMudRowVm mud) => mud;
        internal (string, bool) GetMudAdditionBbl(RecapMudRowVm mud) => (mud.Bbl, true);
        internal object MudAdditionBblSource(RecapMudRowVm mud) => mud;

        internal (ObservableCollection<RecapMudRowVm>, bool) GetMudLosses(RecapViewModel vm) => (vm.MudLosses, true);
        internal object MudLossesSource(RecapViewModel vm) => vm;

        internal (string, bool) GetMudLossLabel(RecapMudRowVm mud) => (mud.Label, true);
        internal object MudLossLabelSource(RecapMudRowVm mud) => mud;
        internal (string, bool) GetMudLossBbl(RecapMudRowVm mud) => (mud.Bbl, true);
        internal object MudLossBblSource(RecapMudRowVm mud) => mud;

        /// <summary>
        /// Each RecapIntervalRowVm exposes seven string fields, from the interval name through
        /// report count, depth, cost, start and end MD, and average mud weight.
        /// </summary>
        internal (ObservableCollection<RecapIntervalRowVm>, bool) GetIntervalRows(RecapViewModel vm) => (vm.IntervalRows, true);
        internal object IntervalRowsSource(RecapViewModel vm) => vm;

        internal (string, bool) GetIntervalRowInterval(RecapIntervalRowVm interval) => (interval.Interval, true);
        internal object IntervalRowIntervalSource(RecapIntervalRowVm interval) => interval;
        internal (string, bool) GetReportCount(RecapIntervalRowVm interval) => (interval.ReportCount, true);
        internal object ReportCountSource(RecapIntervalRowVm interval) => interval;
        internal (string, bool) GetIntervalDepthDrilled(RecapIntervalRowVm interval) => (interval.DepthDrilled, true);
        internal object IntervalDepthDrilledSource(RecapIntervalRowVm interval) => interval;
        internal (string, bool) GetIntervalTotalCost(RecapIntervalRowVm interval) => (interval.TotalCost, true);
        internal object IntervalTotalCostSource(RecapIntervalRowVm interval) => interval;
        internal (string, bool) GetStartMd(RecapIntervalRowVm interval) => (interval.StartMd, true);
        internal object StartMdSource(RecapIntervalRowVm interval) => interval;
        internal (string, bool) GetEndMd(RecapIntervalRowVm interval) => (interval.EndMd, true);
        internal object EndMdSource(RecapIntervalRowVm interval) => interval;
        internal (string, bool) GetAvgMw(RecapIntervalRowVm interval) => (interval.AvgMw, true);
        internal object AvgMwSource(RecapIntervalRowVm interval) => interval;

        internal (ObservableCollection<string>, bool) GetTrendMetrics(RecapViewModel vm) => (vm.TrendMetrics, true);
        internal object TrendMetricsSource(RecapViewModel vm) => vm;

        /// <summary>
        /// TrendChart is typed as IDrawable, so anything bound to it receives a drawing object
        /// instead of text. TrendMetrics is a separate string collection.
        /// </summary>
        internal (IDrawable, bool) GetTrendChart(RecapViewModel vm) => (vm.TrendChart, true);
        internal object TrendChartSource(RecapViewModel vm) => vm;

        internal (string, bool) GetBolSummaryLine(RecapViewModel vm) => (vm.BolSummaryLine, true);
        internal object BolSummaryLineSource(RecapViewModel vm) => vm;

        /// <summary>
        /// These last pairs read each RecapBolRowVm in BolRows: report identity plus received and
        /// returned amounts, split into leased and non-leased values.
        /// </summary>
        internal (ObservableCollection<RecapBolRowVm>, bool) GetBolRows(RecapViewModel vm) => (vm.BolRows, true);
        internal object BolRowsSource(RecapViewModel vm) => vm;

        internal (string, bool) GetBolReportNumber(RecapBolRowVm bol) => (bol.ReportNumber, true);
        internal object BolReportNumberSource(RecapBolRowVm bol) => bol;
        internal (string, bool) GetBolReportDate(RecapBolRowVm bol) => (bol.ReportDate, true);
        internal object BolReportDateSource(RecapBolRowVm bol) => bol;
        internal (string, bool) GetLeasedReceived(RecapBolRowVm bol) => (bol.LeasedReceived, true);
        internal object LeasedReceivedSource(RecapBolRowVm bol) => bol;
        internal (string, bool) GetLeasedReturned(RecapBolRowVm bol) => (bol.LeasedReturned, true);
        internal object LeasedReturnedSource(RecapBolRowVm bol) => bol;
        internal (string, bool) GetNonLeasedReceived(RecapBolRowVm bol) => (bol.NonLeasedReceived, true);
        internal object NonLeasedReceivedSource(RecapBolRowVm bol) => bol;
        internal (string, bool) GetNonLeasedReturned(RecapBolRowVm bol) => (bol.NonLeasedReturned, true);
        internal object NonLeasedReturnedSource(RecapBolRowVm bol) => bol;
    }
}
