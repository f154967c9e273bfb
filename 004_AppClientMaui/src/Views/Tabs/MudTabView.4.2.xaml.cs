namespace App.Client.Maui.Views.Tabs;

public partial class MudTabView : ContentView
{
    /// <summary>
    /// Bindings reference this view as "this", so RowHeight and IsReadOnly live here.
    /// </summary>
    public MudTabView()
    {
        InitializeComponent();
        // The mud summary and the property rows are built in code.
        MudSummaryHost.Content = BuildMudSummarySection();
        PropertyRowsHost.Content = BuildPropertyRowsView();
    }
}
