/*
 * Gives the concentration tab view its parameterless constructor, which calls InitializeComponent
 * before the view is used.
 */
using App.Client.Maui.Resources.Fonts;
using App.Client.Maui.ViewModels;
using App.Core.Features.Concentration;
using App.Infrastructure.Services;
using App.Shared.Dto.Concentration;

namespace App.Client.Maui.Views.Tabs;

public partial class ConcentrationTabView
{
    public ConcentrationTabView()
    {
        InitializeComponent();
    }
}
