/*
 * A picker page that binds the injected OptionPickerViewModel and reinitializes it each time the
 * page is shown as an overlay.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views
{
    public partial class OptionPickerPage : ContentPage, IOverlayContentPage
    {
        public OptionPickerPage(OptionPickerViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }

        /// <summary>
        /// The query is not read; Initialize runs only while BindingContext is still an
        /// OptionPickerViewModel, and the returned task is already completed.
        /// </summary>
        public Task OnOverlayShownAsync(IDictionary<string, object> query = null)
        {
            if (BindingContext is OptionPickerViewModel viewModel)
            {
                viewModel.Initialize();
            }
            return Task.CompletedTask;
        }
    }
}
