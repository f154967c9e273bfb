/*
 * Feeds a view's tooltip from an attached Text value and blanks the tooltip while the report
 * settings turn tooltips off. Each view that gets a Text value is remembered by weak reference. A
 * static handler on the settings' Changed event reapplies every live view on the main thread and
 * prunes the views that have been collected.
 */
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using VeldaNex.Core;

namespace App.Client.Maui.Controls;

public static class HoverTip
{
    /// <summary>
    /// Weak references let views be collected even though this static list outlives them.
    /// </summary>
    private static readonly List<WeakReference<BindableObject>> Views = new();

    public static readonly BindableProperty TextProperty =
        BindableProperty.CreateAttached(
            "Text",
            typeof(string),
            typeof(HoverTip),
            null,
            propertyChanged: OnTextChanged);

    static HoverTip()
    {
        ReportDisplaySettings.Changed += (_, _) => MainThread.BeginInvokeOnMainThread(() =>
        {
            // Walking backwards keeps the remaining indices valid while dead entries are removed.
            for (var index = Views.Count - 1; index >= 0; index--)
            {
                if (Views[index].TryGetTarget(out var view))
                {
                    Apply(view);
                }
                else
                {
                    Views.RemoveAt(index);
                }
            }
        });
    }

    public static string? GetText(BindableObject view) => (string?)view.GetValue(TextProperty);

    public static void SetText(BindableObject view, string? value) => view.SetValue(TextProperty, value);

    private static void OnTextChanged(BindableObject view, object? _, object? newValue)
    {
        // Reference equality keeps a view from being listed twice when its text is set again.
        if (!Views.Any(reference => reference.TryGetTarget(out var candidate) && ReferenceEquals(view, candidate)))
        {
            Views.Add(new WeakReference<BindableObject>(view));
        }

        Apply(view);
    }

    private static void Apply(BindableObject view)
        => ToolTipProperties.SetText(view, ReportDisplaySettings.Current.ShowToolTips ? GetText(view) ?? "" : "");
}
