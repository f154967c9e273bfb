/*
 * Connects page events to the shell overlay's commands and the view model's initialization, and
 * builds tab content in code. Each async void handler catches exceptions and shows their message
 * in an alert. OnAppearing runs on every appearance: it rebinds commands, resubscribes to overlay
 * notifications, moves the view-model subscription when the binding context changes, then
 * initializes. PageTemplateScope creates a tappable bordered tab label whose colors combine a page
 * value with the item's value.
 */
using App.Bootstrap;
using App.Client.Maui.ViewModels;
using App.Infrastructure.Diagnostics;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace App.Client.Maui.Views;

public partial class MainShellPage : ContentPage
{
    private async void OnActivatedAsync(object? sender, EventArgs e)
    {
        // The catch matters because an exception leaving an async void method cannot be observed
        // by any caller.
        try
        {
            await shellOverlay.BackCommand.ExecuteAsync(null);
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert("", ex.Message, "");
        }
    }

    private async void OnOverlayTappedAsync(object? sender, TappedEventArgs e)
    {
        try
        {
            await shellOverlay.DismissCommand.ExecuteAsync(null);
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert("", ex.Message, "");
        }
    }

    private async void OnStateChangedAsync(object? sender, EventArgs e)
    {
        try
        {
            await shellOverlay.CloseCommand.ExecuteAsync(null);
        }
        catch (Exception ex)
        {
            await ShellDialogs.ShowAlert("", ex.Message, "");
        }
    }

    protected override async void OnAppearing()
    {
        HandlerChanged += OnItemsChanged;
        BindCommands();
        HandleAppearing();
        // Removing before adding keeps a single subscription even though this runs each time the
        // page appears.
        shellOverlay.PropertyChanged -= OnOverlayPropertyChanged;
        shellOverlay.PropertyChanged += OnOverlayPropertyChanged;

        // A context of another type skips the view-model wiring and initialization, but the
        // overlay subscription above is already in place.
        if (BindingContext is not MainShellViewModel currentViewModel)
        {
            return;
        }

        // Only a new instance triggers the swap: the old handler is detached, and the stored
        // delegate lets this same one be removed later.
        if (!ReferenceEquals(viewModel, currentViewModel))
        {
            if (viewModel is not null && viewModelChangedHandler is not null)
            {
                viewModel.PropertyChanged -= viewModelChangedHandler;
            }

            viewModel = currentViewModel;
            viewModelChangedHandler = OnViewModelPropertyChanged;
            currentViewModel.PropertyChanged += viewModelChangedHandler;
        }

        try
        {
            // Initialization repeats on every appearance, so the command must tolerate running
            // more than once.
            await currentViewModel.InitializeCommand.ExecuteAsync(null);
        }
        catch (Exception ex)
        {
            AppDiagnostics.Warn("", ex.Message, ex);
            await ShellDialogs.ShowAlert("", ex.Message, "");
        }
    }

    /// <summary>
    /// The menu is hidden first in every case, even when the command is null. Async relay commands
    /// are awaited so completion follows the command's own work.
    /// </summary>
    private async Task ExecuteCommandAsync(ICommand? command, string? parameter)
    {
        HideMenu();

        if (command is IAsyncRelayCommand asyncCommand)
        {
            await asyncCommand.ExecuteAsync(parameter);
            return;
        }

        command?.Execute(parameter);
    }

    private sealed partial class PageTemplateScope
    {
        internal object CreateContent()
        {
            var tabBorder = new Border
            {
                Style = (Style)FindResource(""),
            };

            // Sources with no explicit source resolve against the tab item's binding context, so
            // the color depends on both page state and the item.
            var backgroundBinding = new MultiBinding
            {
                Converter = (IMultiValueConverter)FindResource(""),
                ConverterParameter = "",
            };
            backgroundBinding.Bindings.Add(new Binding("", source: ShellPage));
            backgroundBinding.Bindings.Add(new Binding(""));
            tabBorder.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);

            // The command comes from the page and the parameter from the item, so one page command
            // serves every tab.
            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("", source: ShellPage));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(""));
            tabBorder.GestureRecognizers.Add(tapGesture);

            var tabLabel = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            tabLabel.SetBinding(Label.TextProperty, new Binding(""));

            var textColorBinding = new MultiBinding
            {
                Converter = (IMultiValueConverter)FindResource(""),
                ConverterParameter = "",
            };
            textColorBinding.Bindings.Add(new Binding("", source: ShellPage));
            textColorBinding.Bindings.Add(new Binding(""));
            tabLabel.SetBinding(Label.TextColorProperty, textColorBinding);

            tabBorder.Content = tabLabel;
            return tabBorder;
        }

        /// <summary>
        /// Page resources win over application resources with the same key.
        /// </summary>
        private object FindResource(string key)
        {
            if (OwnerPage.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current!.Resources[key];
        }
    }
}
