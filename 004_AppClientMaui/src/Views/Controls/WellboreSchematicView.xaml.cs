/*
 * A view that draws a wellbore schematic on a canvas from bound segments, a maximum measured depth
 * and a current measured depth. Setting any of these three properties reloads one reused drawable
 * with all three values and redraws it. While loaded, the view also redraws whenever
 * DisplayUnits.Changed fires. It unsubscribes on unload so the event no longer holds a handler for
 * a view that is off screen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using VeldaNex.Core.Engineering;
using static VeldaNex.Core.Services.WellboreSimulator;
using App.Client.Maui.Output;

namespace App.Client.Maui.Views.Controls;

public partial class WellboreSchematicView : ContentView
{
    public static readonly BindableProperty SegmentsProperty =
        BindableProperty.Create(nameof(Segments), typeof(IReadOnlyList<Segment>), typeof(WellboreSchematicView),
            propertyChanged: OnSchematicDataChanged);

    public static readonly BindableProperty MaxMdFtProperty =
        BindableProperty.Create(nameof(MaxMdFt), typeof(decimal), typeof(WellboreSchematicView),
            defaultValue: 1000m, propertyChanged: OnSchematicDataChanged);

    public static readonly BindableProperty CurrentMdFtProperty =
        BindableProperty.Create(nameof(CurrentMdFt), typeof(decimal), typeof(WellboreSchematicView),
            defaultValue: 0m, propertyChanged: OnSchematicDataChanged);

    public IReadOnlyList<Segment>? Segments
    {
        get => (IReadOnlyList<Segment>?)GetValue(SegmentsProperty);
        set => SetValue(SegmentsProperty, value);
    }

    public decimal MaxMdFt
    {
        // The ?? 0m guards the unboxing cast against a null stored value.
        get => (decimal)(GetValue(MaxMdFtProperty) ?? 0m);
        set => SetValue(MaxMdFtProperty, value);
    }

    public decimal CurrentMdFt
    {
        get => (decimal)(GetValue(CurrentMdFtProperty) ?? 0m);
        set => SetValue(CurrentMdFtProperty, value);
    }

    private readonly WellboreSchematicDrawable _drawable = new();

    public WellboreSchematicView()
    {
        InitializeComponent();
        SchematicCanvas.Drawable = _drawable;
        // The subscription is made on Loaded, not in the constructor, so it pairs with the removal
        // on Unloaded. The immediate invalidate picks up the current units.
        Loaded += (_, _) =>
        {
            DisplayUnits.Changed += OnUnitsChanged;
            SchematicCanvas.Invalidate();
        };
        Unloaded += (_, _) => DisplayUnits.Changed -= OnUnitsChanged;
    }

    private void OnUnitsChanged(object? sender, EventArgs e)
    {
        // Dispatch runs the redraw through the view's dispatcher, whichever thread raises Changed.
        Dispatcher.Dispatch(() => SchematicCanvas.Invalidate());
    }

    private static void OnSchematicDataChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not WellboreSchematicView view) return;
        view.RefreshDrawable();
    }

    private void RefreshDrawable()
    {
        // A null Segments is passed as an empty array. Each bound property fires this separately,
        // so one binding pass may reload the drawable several times.
        _drawable.LoadSchematic(Segments ?? Array.Empty<Segment>(), MaxMdFt, CurrentMdFt);
        SchematicCanvas.Invalidate();
    }
}
