/*
 * Builds the output-hub page in code, binds its labels and buttons to a view model it creates, and
 * calls that view model's LoadAsync each time the page appears.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using VeldaNex.Core;

namespace App.Client.Maui.Views;

public partial class OutputHubPage : ContentPage, IOverlayContentPage
{
    private readonly OutputHubViewModel _viewModel;

    public OutputHubPage()
    {
        InitializeComponent();
        _viewModel = new OutputHubViewModel();
        BindingContext = _viewModel;
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        await _viewModel.LoadAsync();
    }

    private void InitializeComponent()
    {
        var subtitle = new Label { FontSize = 14 };
        subtitle.SetBinding(Label.TextProperty, nameof(OutputHubViewModel.HeaderSubtitle));

        var outputFolder = new Label { FontSize = 13, LineBreakMode = LineBreakMode.MiddleTruncation };
        outputFolder.SetBinding(Label.TextProperty, nameof(OutputHubViewModel.OutputFolder));

        var goToFolder = new Button { Text = "Open folder" };
        goToFolder.SetBinding(Button.CommandProperty, nameof(OutputHubViewModel.GoToFolderCommand));

        var setFolder = new Button { Text = "Change folder" };
        setFolder.SetBinding(Button.CommandProperty, nameof(OutputHubViewModel.SetFolderCommand));

        var printPreview = new Button { Text = "Print preview" };
        printPreview.SetBinding(Button.CommandProperty, nameof(OutputHubViewModel.PrintPreviewCommand));

        var importCalvorix = new Button { Text = "Import CALVORIX" };
        importCalvorix.SetBinding(Button.CommandProperty, nameof(OutputHubViewModel.ImportCalvorixCommand));
        importCalvorix.SetBinding(IsEnabledProperty, nameof(OutputHubViewModel.HasActiveWell));

        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Padding = 16,
                Spacing = 12,
                Children =
                {
                    subtitle,
                    outputFolder,
                    new HorizontalStackLayout
                    {
                        Spacing = 8,
                        Children = { goToFolder, setFolder }
                    },
                    printPreview,
                    CreateReportButton("Export CALVORIX", nameof(OutputHubViewModel.ExportCalvorixCommand)),
                    CreateReportButton("Export PDF", nameof(OutputHubViewModel.ExportPdfCommand)),
                    CreateReportButton("Export Word", nameof(OutputHubViewModel.ExportWordCommand)),
                    CreateReportButton("Export PowerPoint", nameof(OutputHubViewModel.ExportPptCommand)),
                    CreateReportButton("Export WITSML", nameof(OutputHubViewModel.ExportWitsmlCommand)),
                    CreateReportButton("Export WITSML package", nameof(OutputHubViewModel.ExportWitsmlPackageCommand)),
                    importCalvorix
                }
            }
        };
    }

    private static Button CreateReportButton(string text, string commandPath)
    {
        var button = new Button { Text = text };
        // Every export button gets this binding, so all of them stay disabled until
        // HasActiveReport is true, while the import button follows HasActiveWell instead.
        button.SetBinding(IsEnabledProperty, nameof(OutputHubViewModel.HasActiveReport));
        button.SetBinding(Button.CommandProperty, commandPath);
        return button;
    }
}
