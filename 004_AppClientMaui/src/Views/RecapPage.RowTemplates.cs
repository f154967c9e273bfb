using Microsoft.EntityFrameworkCore;
using App.Client.Maui.Controls;
using App.Client.Maui.Services;
using Microsoft.Extensions.DependencyInjection;

#if MACCATALYST
using UniformTypeIdentifiers;
using Foundation;
using ObjCRuntime;
#endif

namespace App.Client.Maui.Views;

/// <summary>
/// Recap of all daily reports for a well.
/// </summary>
public partial class RecapPage : ContentPage, IOverlayContentPage
{
    private sealed class RowTemplates
    {
        internal Grid CreateIntervalRow()
        {
            var grid = CreateGrid(120, 56, 72, 80, 72, 72, 64);

            var interval = CreateLabel("Interval");
            interval.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
            grid.Add(interval, 0);

            var reportCount = CreateLabel("ReportCount");
            reportCount.HorizontalTextAlignment = TextAlignment.End;
            grid.Add(reportCount, 1);

            var depthDrilled = CreateUnitLabel("DepthDrilled", "MudCalcText");
            depthDrilled.SetValue(UnitLabel.QuantityProperty, "Length");
            grid.Add(depthDrilled, 2);

            var totalCost = CreateUnitLabel("TotalCost", "MudCalcText");
            totalCost.SetValue(UnitLabel.IsMoneyProperty, true);
            grid.Add(totalCost, 3);

            var startMd = CreateUnitLabel("StartMd", "MudCalcText");
            startMd.SetValue(UnitLabel.QuantityProperty, "Length");
            grid.Add(startMd, 4);

            var endMd = CreateUnitLabel("EndMd", "MudCalcText");
            endMd.SetValue(UnitLabel.QuantityProperty, "Length");
            grid.Add(endMd, 5);

            var avgMw = CreateUnitLabel("AvgMw", "MudCalcText");
            avgMw.SetValue(UnitLabel.QuantityProperty, "Mud weight");
            grid.Add(avgMw, 6);

            return grid;
        }

        internal Grid CreateFluidRow()
        {
            var grid = CreateGrid(48, 72, 72, 72, 72, 72);

            grid.Add(CreateLabel("ReportNumber"), 0);
            grid.Add(CreateLabel("ReportDate"), 1);

            var leasedReceived = CreateUnitLabel("LeasedReceived", null);
            leasedReceived.SetValue(UnitLabel.QuantityProperty, "Fluid volume");
            grid.Add(leasedReceived, 2);

            var leasedReturned = CreateUnitLabel("LeasedReturned", null);
            leasedReturned.SetValue(UnitLabel.QuantityProperty, "Fluid volume");
            grid.Add(leasedReturned, 3);

            var nonLeasedReceived = CreateUnitLabel("NonLeasedReceived", null);
            nonLeasedReceived.SetValue(UnitLabel.QuantityProperty, "Fluid volume");
            grid.Add(nonLeasedReceived, 4);

            var nonLeasedReturned = CreateUnitLabel("NonLeasedReturned", null);
            nonLeasedReturned.SetValue(UnitLabel.QuantityProperty, "Fluid volume");
            grid.Add(nonLeasedReturned, 5);

            return grid;
        }

        internal Grid CreateRemarkRow()
        {
            var grid = CreateGrid(48, 72, GridLength.Star);

            grid.Add(CreateLabel("ReportNumber"), 0);
            grid.Add(CreateLabel("ReportDate"), 1);

            var text = CreateLabel("Text");
            text.LineBreakMode = LineBreakMode.WordWrap;
            grid.Add(text, 2);

            return grid;
        }

        private static Grid CreateGrid(params GridLength[] widths)
        {
            var grid = new Grid { Padding = new Thickness(4, 3) };
            foreach (var width in widths)
                grid.ColumnDefinitions.Add(new ColumnDefinition(width));
            return grid;
        }

        private static Label CreateLabel(string path)
        {
            var label = new Label { FontSize = 11 };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        private static UnitLabel CreateUnitLabel(string path, string colorKey)
        {
            var label = new UnitLabel { FontSize = 11 };
            label.SetBinding(UnitLabel.BaseTextProperty, path);
            if (colorKey != null)
                label.SetDynamicResource(Label.TextColorProperty, colorKey);
            label.HorizontalTextAlignment = TextAlignment.End;
            return label;
        }
    }
}
