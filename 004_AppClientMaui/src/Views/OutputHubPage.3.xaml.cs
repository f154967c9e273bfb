using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using VeldaNex.Core;

namespace App.Client.Maui.Views;

public partial class OutputHubPage : ContentPage, IOverlayContentPage
{
    /// <summary>
    /// Builds the recap, date-range, transfer and import controls. No binding sets a source, so
    /// every path resolves against the inherited BindingContext, which must be an
    /// OutputHubViewModel.
    /// </summary>
    private View BuildRecapAndTransferSection()
    {
        var layout = new VerticalStackLayout();

        // Recap exports need an active well.
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportRecapConcentrationCommand), true));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportRecapCostGroupCommand), true));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportRecapCostProductCommand), true));

        // Multi-day daily reports over a date range.
        var dailyRange = new VerticalStackLayout();
        // Disabling this container also disables the two date entries and both export buttons
        // inside it, which is why those buttons pass false.
        dailyRange.SetBinding(VisualElement.IsEnabledProperty, nameof(OutputHubViewModel.HasActiveWell));

        var fromDateEntry = new Entry();
        fromDateEntry.SetBinding(Entry.TextProperty, nameof(OutputHubViewModel.FromDateText));
        dailyRange.Children.Add(fromDateEntry);

        var toDateEntry = new Entry();
        toDateEntry.SetBinding(Entry.TextProperty, nameof(OutputHubViewModel.ToDateText));
        dailyRange.Children.Add(toDateEntry);

        dailyRange.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportMultiDailyCalvorixCommand), false));
        dailyRange.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportMultiDailyPdfCommand), false));
        layout.Children.Add(dailyRange);

        // Well transfer.
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportWellCommand), false));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportWellCommand), false));

        // External imports.
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportMudProCommand), true));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportWitsmlCommand), false));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportExcelWellCommand), false));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportExcelReportCommand), false));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.FetchWitsmlFromServerCommand), true));

        // Report exports (as the code-built twin OutputHubPage.xaml.cs lays them out); they need an active report.
        foreach (var (text, command) in new[]
        {
            ("Export CALVORIX", nameof(OutputHubViewModel.ExportCalvorixCommand)), ("Export PDF", nameof(OutputHubViewModel.ExportPdfCommand)),
            ("Export Word", nameof(OutputHubViewModel.ExportWordCommand)), ("Export PowerPoint", nameof(OutputHubViewModel.ExportPptCommand)),
            ("Export WITSML", nameof(OutputHubViewModel.ExportWitsmlCommand)), ("Export WITSML package", nameof(OutputHubViewModel.ExportWitsmlPackageCommand))
        })
        {
            var button = new Button { Text = text };
            button.SetBinding(VisualElement.IsEnabledProperty, nameof(OutputHubViewModel.HasActiveReport));
            button.SetBinding(Button.CommandProperty, command);
            layout.Children.Add(button);
        }
        var importCalvorix = CreateCommandButton(nameof(OutputHubViewModel.ImportCalvorixCommand), true);
        importCalvorix.Text = "Import CALVORIX";
        layout.Children.Add(importCalvorix);

        return layout;
    }

    /// <summary>
    /// Paths come from nameof, so renaming a view-model member keeps them in step. With
    /// requiresActiveWell false, the button is not tied to HasActiveWell.
    /// </summary>
    private static Button CreateCommandButton(string commandPath, bool requiresActiveWell)
    {
        var button = new Button();
        if (requiresActiveWell)
        {
            button.SetBinding(VisualElement.IsEnabledProperty, nameof(OutputHubViewModel.HasActiveWell));
        }
        button.SetBinding(Button.CommandProperty, commandPath);
        return button;
    }
}
