/*
 * Builds the shell's workspace in code: a dashboard button above a grid that holds an empty
 * dashboard placeholder and nine report tab views. Each tab view sits in a wrapper whose
 * visibility is bound to SelectedTab through the supplied converter, with the tab's key as the
 * converter parameter, while the inner view's binding context comes from that tab's own view model
 * property. All binding paths are MainShellViewModel property names, so they resolve only when the
 * inherited binding context exposes those properties.
 */
namespace App.Client.Maui.Views;

using global::App.Client.Maui.ViewModels;
using global::App.Client.Maui.Views.Tabs;
using Microsoft.Maui.Controls;

/// <summary>
/// Code-behind for the main shell page. Hosts the dashboard button and the
/// report tabs (Well, Survey, Mud, Inventory, Pump, Volume, Concentration, FenmeRix, Remarks),
/// each shown only while it is the selected tab.
/// </summary>
public partial class MainShellPage : ContentPage
{
    public MainShellPage()
    {
        InitializeComponent();
    }

    private View BuildWorkspaceArea(IValueConverter tabVisibilityConverter)
    {
        var dashboardButton = new Button();
        dashboardButton.SetBinding(Button.TextProperty, nameof(MainShellViewModel.BtnDashboardLabel));
        dashboardButton.SetBinding(Button.CommandProperty, nameof(MainShellViewModel.OpenDashboardCommand));

        // Children are added without row or column settings, so they all share the grid's first
        // cell and overlap; their visibility bindings decide which one shows.
        var reportTabs = new Grid();
        reportTabs.SetBinding(IsVisibleProperty, nameof(MainShellViewModel.ShowReportTabs));

        var dashboardView = new ContentView();
        // The placeholder has no content of its own; only its visibility reacts to the Dashboard
        // key.
        BindTabVisibility(dashboardView, "Dashboard", tabVisibilityConverter);
        reportTabs.Add(dashboardView);

        reportTabs.Add(CreateTabView(new WellTabView(), nameof(MainShellViewModel.WellTab), "Well", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new SurveyTabView(), nameof(MainShellViewModel.SurveyTab), "Survey", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new MudTabView(), nameof(MainShellViewModel.MudTab), "Mud", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new InventoryTabView(), nameof(MainShellViewModel.InventoryTab), "Inventory", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new PumpTabView(), nameof(MainShellViewModel.PumpTab), "Pump", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new VolumeTabView(), nameof(MainShellViewModel.VolumeTab), "Volume", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new ConcentrationTabView(), nameof(MainShellViewModel.ConcentrationTab), "Concentration", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new FenmeRixTabView(), nameof(MainShellViewModel.FenmeRixTab), "FenmeRix", tabVisibilityConverter));
        reportTabs.Add(CreateTabView(new RemarksTabView(), nameof(MainShellViewModel.RemarksTab), "Remarks", tabVisibilityConverter));

        var layout = new VerticalStackLayout();
        layout.Add(dashboardButton);
        layout.Add(reportTabs);
        return layout;
    }

    private static View CreateTabView(View content, string tabViewModelPath, string tabKey, IValueConverter tabVisibilityConverter)
    {
        // The tab view takes its tab view model; the wrapper keeps the shell's context for the visibility binding.
        var tabView = new ContentView { Content = content };
        content.SetBinding(BindingContextProperty, tabViewModelPath);
        BindTabVisibility(tabView, tabKey, tabVisibilityConverter);
        return tabView;
    }

    private static void BindTabVisibility(View view, string tabKey, IValueConverter tabVisibilityConverter)
    {
        // The converter receives the current SelectedTab value and this view's key, so its result
        // alone sets IsVisible, and it is evaluated again whenever SelectedTab raises a change
        // notification.
        view.SetBinding(
            IsVisibleProperty,
            new Binding(nameof(MainShellViewModel.SelectedTab), converter: tabVisibilityConverter, converterParameter: tabKey));
    }
}
