/*
 * Builds the page's recap, batch-report, well-transfer, import and report-export controls as one
 * vertical stack, created in code rather than markup. Each button binds its Command to a member of
 * OutputHubViewModel by path, and many also bind IsEnabled to HasActiveWell or HasActiveReport, so
 * enabling follows the view model. The bindings resolve against whatever BindingContext the
 * returned view inherits, so that context must be the view model for them to work.
 * CreateCommandButton holds the shared wiring for the command buttons with an optional
 * HasActiveWell gate.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using VeldaNex.Core;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Views;

public partial class OutputHubPage : ContentPage, IOverlayContentPage
{
    private View BuildRecapAndTransferSection()
    {
        var layout = new VerticalStackLayout();

        // Recap exports need an active well.
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportRecapConcentrationCommand), true, "Menu_ExportRecapConcentration"));
        // Every call passing true adds its own HasActiveWell binding, so each of these recap
        // buttons greys out when no well is active.
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportRecapCostGroupCommand), true, "Hub_ExportRecapCostGroup"));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportRecapCostProductCommand), true, "Hub_ExportRecapCostProduct"));

        // Multi-day daily reports over a date range.
        var dailyRange = new VerticalStackLayout();
        // The two batch buttons below pass false, so this binding on the container is the only
        // HasActiveWell gate for the whole date-range group.
        dailyRange.SetBinding(VisualElement.IsEnabledProperty, nameof(OutputHubViewModel.HasActiveWell));

        var fromDateEntry = new Entry();
        // ProvideValue's result goes to SetBinding, so the placeholder is a binding to the string
        // table's text, not a fixed string. Null is passed as the service provider because no XAML
        // parsing context exists here.
        fromDateEntry.SetBinding(Entry.PlaceholderProperty, new LocExtension { Key = "Hub_FromDate" }.ProvideValue(null!));
        // Entry.Text binds two-way by default, so typed text is written back to FromDateText.
        fromDateEntry.SetBinding(Entry.TextProperty, nameof(OutputHubViewModel.FromDateText));
        dailyRange.Children.Add(fromDateEntry);

        var toDateEntry = new Entry();
        toDateEntry.SetBinding(Entry.PlaceholderProperty, new LocExtension { Key = "Hub_ToDate" }.ProvideValue(null!));
        toDateEntry.SetBinding(Entry.TextProperty, nameof(OutputHubViewModel.ToDateText));
        dailyRange.Children.Add(toDateEntry);

        dailyRange.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportMultiDailyCalvorixCommand), false, "Hub_ExportCalvorixBatch"));
        dailyRange.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportMultiDailyPdfCommand), false, "Hub_ExportPdfBatch"));
        layout.Children.Add(dailyRange);

        // Well transfer.
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportWellCommand), false, "Menu_ImportWell"));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ExportWellCommand), false, "Menu_ExportWell"));

        // External imports.
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportMudProCommand), true, "Menu_ImportMudPro"));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportWitsmlCommand), false, "Menu_ImportWitsml"));
        // This label is a heading for the two Excel import buttons that follow it.
        var excelImports = new Label();
        excelImports.SetBinding(Label.TextProperty, new LocExtension { Key = "Menu_ImportExcel" }.ProvideValue(null!));
        layout.Children.Add(excelImports);
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportExcelWellCommand), false, "Excel_AsWell"));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.ImportExcelReportCommand), false, "Excel_AsReport"));
        layout.Children.Add(CreateCommandButton(nameof(OutputHubViewModel.FetchWitsmlFromServerCommand), true, "Menu_FetchWitsmlServer"));

        // The output folder with its buttons, as the code-built twin lays them out.
        var outputFolder = new Label { FontSize = 13, LineBreakMode = LineBreakMode.MiddleTruncation };
        outputFolder.SetBinding(Label.TextProperty, nameof(OutputHubViewModel.OutputFolder));
        layout.Children.Add(outputFolder);
        // These folder buttons use fixed captions rather than string-table keys, and neither is
        // gated on a well.
        var goToFolder = new Button { Text = "Open folder" };
        goToFolder.SetBinding(Button.CommandProperty, nameof(OutputHubViewModel.GoToFolderCommand));
        var setFolder = new Button { Text = "Change folder" };
        setFolder.SetBinding(Button.CommandProperty, nameof(OutputHubViewModel.SetFolderCommand));
        layout.Children.Add(new HorizontalStackLayout { Spacing = 8, Children = { goToFolder, setFolder } });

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
        // No caption key is passed, so Text is left unbound and the assignment below is the only
        // caption.
        var importCalvorix = CreateCommandButton(nameof(OutputHubViewModel.ImportCalvorixCommand), true);
        importCalvorix.Text = "Import CALVORIX";
        layout.Children.Add(importCalvorix);

        return layout;
    }

    /// <summary>
    /// Paths come from nameof, so renaming a view-model member keeps them in step. With
    /// requiresActiveWell false, the button is not tied to HasActiveWell. The caption is the
    /// string table's text for captionKey.
    /// </summary>
    private static Button CreateCommandButton(string commandPath, bool requiresActiveWell, string? captionKey = null)
    {
        var button = new Button();
        // With a null key, Text stays empty and the caller must set it.
        if (captionKey is not null)
        {
            button.SetBinding(Button.TextProperty, new LocExtension { Key = captionKey }.ProvideValue(null!));
        }
        if (requiresActiveWell)
        {
            button.SetBinding(VisualElement.IsEnabledProperty, nameof(OutputHubViewModel.HasActiveWell));
        }
        // A Button with a bound Command is also disabled while the command's CanExecute is false.
        // A true requiresActiveWell therefore needs both an active well and CanExecute before the
        // button can be used.
        button.SetBinding(Button.CommandProperty, commandPath);
        return button;
    }
}
