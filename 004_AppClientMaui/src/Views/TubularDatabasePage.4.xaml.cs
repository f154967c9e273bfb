/*
 * Binds the page to its view model and runs the view model's InitializeAsync each time the page
 * appears, showing any failure as an alert.
 */
using App.Bootstrap;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Client.Maui.Views
{
    public partial class TubularDatabasePage : ContentPage, IOverlayContentPage
    {
        public TubularDatabasePage(TubularDatabaseViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }

        public async Task OnOverlayShownAsync(IDictionary<string, object?>? query = null)
        {
            // When the binding context is not this view model, the method completes without
            // loading anything.
            if (BindingContext is TubularDatabaseViewModel vm)
                await vm.InitializeAsync();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                await OnOverlayShownAsync();
            }
            catch (Exception ex)
            {
                // An exception from InitializeAsync ends here, because no caller could catch it
                // from this async void override.
                await ShellDialogs.ShowAlert("Tubular Database", ex.Message, "OK");
            }
        }
    }
}
