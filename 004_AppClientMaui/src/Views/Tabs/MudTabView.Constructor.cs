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
        // The dial-reading rows, one CreateRheologySampleRow (four samples) per row of the view model.
        var rheologyRows = new VerticalStackLayout();
        BindableLayout.SetItemTemplate(rheologyRows, new DataTemplate(CreateRheologySampleRow));
        rheologyRows.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(global::App.Client.Maui.ViewModels.MudTabViewModel.RheologyRows)));
        RheologyRowsHost.Content = rheologyRows;
    }
}
