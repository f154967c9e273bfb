/*
 * Page showing a choice about unsaved changes: its three buttons run the view model's cancel,
 * discard and save commands, and each time the overlay is shown it has the view model initialize.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class UnsavedChangesPage : ContentPage, IOverlayContentPage
{
    private readonly UnsavedChangesViewModel _vm;

    public UnsavedChangesPage(UnsavedChangesViewModel vm)
    {
        _vm = vm;
        InitializeComponent();

        BindingContext = vm;

        BtnCancel.Command = vm.CancelCommand;
        BtnDiscard.Command = vm.DiscardCommand;
        BtnSave.Command = vm.SaveCommand;
    }

    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        // The query argument is ignored here.
        _vm.Initialize();
        return Task.CompletedTask;
    }
}
