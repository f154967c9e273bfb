/*
 * Builds the page's XAML content, then binds it to the view model passed to its constructor.
 */
namespace App.Client.Maui.Views;

public partial class ImportTextPage : ContentPage
{
    public ImportTextPage(ViewModels.ImportTextViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }
}
