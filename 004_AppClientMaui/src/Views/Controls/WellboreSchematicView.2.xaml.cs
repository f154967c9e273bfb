/*
 * Draws a wellbore schematic on a canvas through a single drawable that is given the bound
 * segments, planned depth and current bit depth. A change to any of these three properties reloads
 * all three values into the drawable and redraws. While the view is loaded, it also listens to the
 * static display-units change event and queues a redraw on its dispatcher.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views.Controls;

using VeldaNex.Core.Engineering;
using VeldaNex.Core.Services.WellboreSimulator;
using App.Client.Maui.Output;

/// <summary>
/// Schematic wellbore view for the Simulator.
/// <para>
/// Bind <see cref="Segments"/> to the segment set,
/// <see cref="MaxMdFt"/> to the planned depth, and <see cref="CurrentMdFt"/>
/// to the current bit depth. Every change reloads the drawable and
/// invalidates the canvas.
/// </para>
/// </summary>
public partial class WellboreSchematicView : ContentView
{
    /// <summary>
    /// Defaults to null; UpdateDrawable passes an empty array in its place.
    /// </summary>
    public static readonly BindableProperty SegmentsProperty =
        BindableProperty.Create(
            nameof(Segments),
            typeof(IReadOnlyList<Segment>),
            typeof(WellboreSchematicView),
            defaultValue: null,
            propertyChanged: OnLayoutPropertyChanged);

    public static readonly BindableProperty MaxMdFtProperty =
        BindableProperty.Create(
            nameof(MaxMdFt),
            typeof(decimal),
            typeof(WellboreSchematicView),
            defaultValue: 1000m,
            propertyChanged: OnLayoutPropertyChanged);

    public static readonly BindableProperty CurrentMdFtProperty =
        BindableProperty.Create(
            nameof(CurrentMdFt),
            typeof(decimal),
            typeof(WellboreSchematicView),
            defaultValue: 0m,
            propertyChanged: OnLayoutPropertyChanged);

    public IReadOnlyList<Segment>? Segments
    {
        get => (IReadOnlyList<Segment>?)GetValue(SegmentsProperty);
        set => SetValue(SegmentsProperty, value);
    }

    public decimal MaxMdFt
    {
        get => (decimal)GetValue(MaxMdFtProperty);
        set => SetValue(MaxMdFtProperty, value);
    }

    public decimal CurrentMdFt
    {
        get => (decimal)GetValue(CurrentMdFtProperty);
        set => SetValue(CurrentMdFtProperty, value);
    }

    /// <summary>
    /// Created once and attached to the canvas in the constructor; each property change reloads
    /// this same instance.
    /// </summary>
    private readonly WellboreSchematicDrawable _drawable = new();

    public WellboreSchematicView()
    {
        InitializeComponent();
        SchematicCanvas.Drawable = _drawable;
        // Listen for unit switches so the schematic redraws on a unit change.
        // Subscribe on Loaded, unsubscribe on Unloaded.
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    private void OnLoaded(object? sender, EventArgs e)
    {
        // The static event keeps a reference to this view until OnUnloaded removes the handler,
        // and the redraw here picks up any unit change made while the view was unloaded.
        VeldaNex.Core.Engineering.DisplayUnits.Changed += OnUnitsChanged;
        SchematicCanvas.Invalidate();
    }

    private void OnUnloaded(object? sender, EventArgs e)
    {
        VeldaNex.Core.Engineering.DisplayUnits.Changed -= OnUnitsChanged;
    }

    private void OnUnitsChanged(object? sender, EventArgs e)
    {
        // Queues the redraw on the view's dispatcher instead of invalidating on whatever thread
        // raised the event.
        Dispatcher.Dispatch(InvalidateCanvas);
    }

    private void InvalidateCanvas()
    {
        SchematicCanvas.Invalidate();
    }

    /// <summary>
    /// Shared callback for all three properties, so any single change reloads every value, not only
    /// the one that changed.
    /// </summary>
    private static void OnLayoutPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not WellboreSchematicView view)
        {
            return;
        }
        view.UpdateDrawable();
    }

    private void UpdateDrawable()
    {
        _drawable.LoadSchematic(
            Segments ?? Array.Empty<Segment>(),
            MaxMdFt,
            CurrentMdFt);
        SchematicCanvas.Invalidate();
    }
}
