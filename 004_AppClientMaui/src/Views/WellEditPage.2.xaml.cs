/*
 * Wraps a well-editing view model as overlay content and raises RequestClose on Done, on Cancel,
 * or when the view model asks to close. The constructor subscribes to the view model's close
 * request, and Done and Cancel unsubscribe before closing.
 */
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    public event EventHandler? RequestClose;

    public WellEditPage(WellEditViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;

        viewModel.RequestClose += OnDialogRequestClose;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        UpdateContentMargin();
    }

    private void OnLoaded(object? sender, EventArgs e)
        => UpdateContentMargin();

    private void OnSizeChanged(object? sender, EventArgs e)
        => UpdateContentMargin();

    private void UpdateContentMargin()
    {
        if (RootGrid is null)
        {
            return;
        }

        // Seven percent of width, clamped to 18–48; width 400 gives 28, width 200 gives 18.
        double sideMargin = Math.Max(18, Math.Min(48, Width * 0.07));
        RootGrid.Margin = new Thickness(sideMargin, 0);
    }

    private void OnDone(object? sender, EventArgs e)
    {
        // Unsubscribing first stops a later view-model close request from raising RequestClose
        // again.
        if (BindingContext is WellEditViewModel viewModel)
            viewModel.RequestClose -= OnDialogRequestClose;

        RequestClose?.Invoke(this, EventArgs.Empty);
    }

    private void OnDialogRequestClose(object? sender, EventArgs e)
        => RequestClose?.Invoke(this, EventArgs.Empty);

    private async void OnCancel(object? sender, EventArgs e)
    {
        if (BindingContext is WellEditViewModel viewModel)
        {
            viewModel.RequestClose -= OnDialogRequestClose;
            // Any close request Cancel raises goes unforwarded now; RequestClose is raised once
            // below.
            viewModel.Cancel.Execute(null);
        }

        RequestClose?.Invoke(this, EventArgs.Empty);
        await Task.CompletedTask;
    }
}
