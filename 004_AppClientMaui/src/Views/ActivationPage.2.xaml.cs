/*
 * Switches the activation screen between a sign-in panel and a registration panel, either
 * instantly or with a cross-fade. The constructor and OnAppearing both give the view model this
 * page's transition routine through TransitionToPortalAsync, so the view model requests switches
 * and the page runs the animation. ApplyPanelState sets the end state at once, while
 * HandlePanelTransitionAsync animates. Both keep _showRegistrationPortal and the view model's
 * ShowRegistrationPortal equal. On appearing, the page also refreshes the view model and shows any
 * failure in a message box.
 */
using VeldaNex.Core.Auth.Dto;
using global::App.Client.Maui.Models;
using global::App.Client.Maui.Resources.Localization;
using global::App.Client.Maui.Services;
using global::App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class ActivationPage : ContentPage
{
    /// <summary>
    /// The outgoing panel fades over 260 ms and the incoming one over 300 ms, so a swap lasts about
    /// 300 ms.
    /// </summary>
    private const uint SignInPanelFadeOutMs = 260;
    private const uint RegisterPanelFadeInMs = 300;
    /// <summary>
    /// The incoming panel starts 5 units low and slides up to 0.
    /// </summary>
    private const double PortalSlideOffsetY = 5;
    private ActivationViewModel? _viewModel;
    /// <summary>
    /// While an animation runs, a second animated request is dropped rather than queued.
    /// </summary>
    private bool _isPanelTransitionInProgress;
    private bool _showRegistrationPortal;

    public ActivationPage(ActivationViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _viewModel = viewModel;

        viewModel.TransitionToPortalAsync = HandlePanelTransitionAsync;
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        if (BindingContext is not ActivationViewModel current)
        {
            return;
        }

        _viewModel = current;
        current.TransitionToPortalAsync = HandlePanelTransitionAsync;
        ApplyPanelState(current.ShowRegistrationPortal);

        try
        {
            // If the captcha image has no size yet, the page waits 50 ms once before refreshing,
            // without checking the size again.
            if (_accountVerifyCaptchaImage.Width <= 0 || _accountVerifyCaptchaImage.Height <= 0)
            {
                await Task.Delay(50);
            }

            await current.RefreshOnAppearAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // Showing the error here keeps the exception from escaping an async void method.
            await RuntimeMessageBox.ShowMessageAsync(Strings.BootstrapFailureTitle, ex.Message).ConfigureAwait(false);
        }
    }

    private async Task HandlePanelTransitionAsync(bool showRegistrationPortal, bool animated)
    {
        if (_viewModel is null)
        {
            return;
        }

        // A request for the panel already shown is applied directly. For example, asking for
        // registration while _showRegistrationPortal is true skips the animation.
        if (!animated || _showRegistrationPortal == showRegistrationPortal)
        {
            ApplyPanelState(showRegistrationPortal);
            _viewModel.ShowRegistrationPortal = showRegistrationPortal;
            return;
        }

        if (_isPanelTransitionInProgress)
        {
            return;
        }

        _isPanelTransitionInProgress = true;
        try
        {
            var outgoingPanel = showRegistrationPortal ? _signInPanel : _registerPanel;
            var incomingPanel = showRegistrationPortal ? _registerPanel : _signInPanel;
            incomingPanel.IsVisible = true;
            incomingPanel.Opacity = 0;
            incomingPanel.TranslationY = PortalSlideOffsetY;
            incomingPanel.TranslationX = 0;
            incomingPanel.Scale = 1;
            // Both panels ignore taps during the fade.
            incomingPanel.InputTransparent = true;

            outgoingPanel.TranslationX = 0;
            outgoingPanel.Scale = 1;
            outgoingPanel.InputTransparent = true;

            await Task.WhenAll(
                outgoingPanel.FadeToAsync(0, SignInPanelFadeOutMs, Easing.SinInOut),
                outgoingPanel.TranslateToAsync(0, -3, SignInPanelFadeOutMs, Easing.SinInOut),
                incomingPanel.FadeToAsync(1, RegisterPanelFadeInMs, Easing.SinInOut),
                incomingPanel.TranslateToAsync(0, 0, RegisterPanelFadeInMs, Easing.SinInOut));

            outgoingPanel.IsVisible = false;
            // The reset restores full opacity on the now hidden panel, ready for its next
            // entrance.
            ResetPanelPresentation(outgoingPanel);
            incomingPanel.InputTransparent = false;
            // Flags change only after the animation finishes. If it throws, the finally block
            // still clears the guard, but the flags keep their old values.
            _showRegistrationPortal = showRegistrationPortal;
            _viewModel.ShowRegistrationPortal = showRegistrationPortal;
        }
        finally
        {
            _isPanelTransitionInProgress = false;
        }
    }

    private void ApplyPanelState(bool showRegistrationPortal)
    {
        _showRegistrationPortal = showRegistrationPortal;
        _signInPanel.IsVisible = !showRegistrationPortal;
        _registerPanel.IsVisible = showRegistrationPortal;

        ResetPanelPresentation(_signInPanel);
        ResetPanelPresentation(_registerPanel);

        _signInPanel.InputTransparent = showRegistrationPortal;
        _registerPanel.InputTransparent = !showRegistrationPortal;

        // Restores opacity 0 on the hidden panel, because the resets above set it to 1.
        if (showRegistrationPortal)
        {
            _signInPanel.Opacity = 0;
            _signInPanel.IsVisible = false;
        }
        else
        {
            _registerPanel.Opacity = 0;
            _registerPanel.IsVisible = false;
        }
    }

    /// <summary>
    /// Callers override only the properties that differ from this neutral state.
    /// </summary>
    private static void ResetPanelPresentation(VisualElement panel)
    {
        panel.Opacity = 1;
        panel.TranslationX = 0;
        panel.TranslationY = 0;
        panel.Scale = 1;
        panel.InputTransparent = false;
    }
}
