using Microsoft.Maui.Controls;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views.Tabs;

/// <summary>
/// Survey tab. Shows the rows of the <see cref="SurveyTabViewModel"/> in an editable table
/// with a toolbar for the row commands and a calculation warning strip.
///
/// Column layout:   [name / delete]   length   angle   angle   length
///
/// Each row's name cell offers a delete menu; the numeric cells become read-only
/// when the hosting view model says so.
/// </summary>
public partial class SurveyTabView : ContentView
{
    public SurveyTabView()
    {
        // Builds the XAML tree, including the TabHost name that row cells use to reach the view
        // model's DeleteRowCommand and IsReadOnly.
        InitializeComponent();
    }
}
