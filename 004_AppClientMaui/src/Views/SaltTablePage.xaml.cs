/*
 * Page whose XAML bindings resolve against the view model passed to its constructor.
 */
namespace App.Client.Maui.Views;

public partial class SaltTablePage : ContentPage
{
    public SaltTablePage(global::App.Client.Maui.ViewModels.SaltTableViewModel vm) { InitializeComponent(); BindingContext = vm; }
}
