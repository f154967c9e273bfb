namespace App.Client.Maui.Views.Tabs;

public partial class MudTabView : ContentView
{
    /// <summary>
    /// Bindings reference this view as "this", so RowHeight and IsReadOnly live here.
    /// </summary>
    public MudTabView() => InitializeComponent();
}
