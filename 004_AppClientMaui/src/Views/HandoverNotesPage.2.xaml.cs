/*
 * Hosts a handover-notes view model as its binding context and, each time the page is shown as an
 * overlay, awaits that view model's initialization command.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace App.Client.Maui.Views;

public partial class HandoverNotesPage : ContentPage, IOverlayContentPage
{
    public HandoverNotesPage(HandoverNotesViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    public async Task OnOverlayShownAsync(IDictionary<string, object?>? query = null)
    {
        // If the binding context is not this view model type, nothing runs; the query argument is
        // never used.
        if (BindingContext is HandoverNotesViewModel vm)
        {
            await vm.InitializeCommand.ExecuteAsync(null);
        }
    }
}
