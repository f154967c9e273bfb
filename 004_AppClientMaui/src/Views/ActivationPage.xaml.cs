/*
 * Switches a MAUI page between a sign-in panel and a registration panel. The constructor and
 * OnAppearing give the view model the TransitionToPortalAsync callback, so the view model can
 * request a switch. The callback either snaps the panels into place or cross-fades them, then
 * writes ShowRegistrationPortal back to the view model. _showingRegistration tracks the visible
 * panel, and _isAnimating drops requests while a cross-fade runs.
 */
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class ActivationPage : ContentPage
{
    /// <summary>
    /// Exit (260 ms) is shorter than enter (300 ms), so the outgoing panel is gone before the
    /// incoming one settles.
    /// </summary>
    private const uint ExitMs = 260;
    private const uint EnterMs = 300;
    /// <summary>
    /// The incoming panel rises from 5 units below to 0, while the outgoing one drifts up by 5 ×
    /// 0.6 = 3 units.
    /// </summary>
    private const double DriftY = 5;

    private ActivationViewModel? _vm;
    private bool _isAnimating;
    private bool _showingRegistration;

    public ActivationPage(ActivationViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _vm = viewModel;
        viewModel.TransitionToPortalAsync = AnimatePortalTransitionAsync;
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext is not ActivationViewModel vm)
        {
            return;
        }

        _vm = vm;
        vm.TransitionToPortalAsync = AnimatePortalTransitionAsync;
        try
        {
            // This matches only when both width and height are zero or less, meaning the panel has
            // not been laid out yet, so the page waits briefly before refreshing.
            if (this.AuthPanelHost is { Width: <= 0, Height: <= 0 })
            {
                await Task.Delay(50);
            }

            await vm.RefreshOnAppearAsync();
        }
        catch (Exception ex)
        {
            // Since OnAppearing is async void, any refresh failure is shown as an alert here
            // rather than left to escape.
            await ShellUi.AlertAsync("Activation", ex.Message, "OK");
        }
    }

    private async Task AnimatePortalTransitionAsync(bool showRegistrationPortal, bool animate)
    {
        if (_vm is null)
        {
            return;
        }

        // If animation is off, or the requested panel is already the tracked one, the panels are
        // set directly.
        if (!animate || _showingRegistration == showRegistrationPortal)
        {
            ApplyPanelState(showRegistrationPortal);
            _vm.ShowRegistrationPortal = showRegistrationPortal;
            return;
        }

        // A second animated request made during a cross-fade is discarded, and the view model flag
        // is not updated for it.
        if (_isAnimating)
        {
            return;
        }

        _isAnimating = true;
        try
        {
            var outgoing = showRegistrationPortal ? this.SignInPanel : this.RegistrationPanel;
            var incoming = showRegistrationPortal ? this.RegistrationPanel : this.SignInPanel;

            incoming.IsVisible = true;
            incoming.Opacity = 0;
            incoming.TranslationY = DriftY;
            incoming.TranslationX = 0;
            incoming.Scale = 1;
            // Both panels ignore input until the cross-fade finishes.
            incoming.InputTransparent = true;

            outgoing.TranslationX = 0;
            outgoing.Scale = 1;
            outgoing.InputTransparent = true;

            await Task.WhenAll(
                outgoing.FadeToAsync(0, ExitMs, Easing.SinInOut),
                outgoing.TranslateToAsync(0, -DriftY * 0.6, ExitMs, Easing.SinInOut),
                incoming.FadeToAsync(1, EnterMs, Easing.SinInOut),
                incoming.TranslateToAsync(0, 0, EnterMs, Easing.SinInOut));

            outgoing.IsVisible = false;
            ResetPanelVisual(outgoing);
            incoming.InputTransparent = false;

            // State is recorded only after all four animations complete; the finally block clears
            // the flag even if one throws.
            _showingRegistration = showRegistrationPortal;
            _vm.ShowRegistrationPortal = showRegistrationPortal;
        }
        finally
        {
            _isAnimating = false;
        }
    }

    private void ApplyPanelState(bool showRegistrationPortal)
    {
        _showingRegistration = showRegistrationPortal;
        this.SignInPanel.IsVisible = !showRegistrationPortal;
        this.RegistrationPanel.IsVisible = showRegistrationPortal;
        ResetPanelVisual(this.SignInPanel);
        ResetPanelVisual(this.RegistrationPanel);
        // These lines must follow the resets, because ResetPanelVisual re-enables input on both
        // panels.
        this.SignInPanel.InputTransparent = showRegistrationPortal;
        this.RegistrationPanel.InputTransparent = !showRegistrationPortal;
        if (showRegistrationPortal)
        {
            this.SignInPanel.Opacity = 0;
            this.SignInPanel.IsVisible = false;
        }
        else
        {
            this.RegistrationPanel.Opacity = 0;
            this.RegistrationPanel.IsVisible = false;
        }
    }

    /// <summary>
    /// Returns a panel to rest: fully opaque, untranslated, unscaled and accepting input.
    /// </summary>
    private static void ResetPanelVisual(VisualElement panel)
    {
        panel.Opacity = 1;
        panel.TranslationX = 0;
        panel.TranslationY = 0;
        panel.Scale = 1;
        panel.InputTransparent = false;
    }
}
