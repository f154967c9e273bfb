/*
 * Builds the MAUI bindings for this view's markup. Each static method takes the markup's
 * BindingExtension and returns a new Binding whose path comes from StringTable. Four methods bind
 * the row key path and copy the extension's StringFormat onto it; the rest ignore the extension.
 * The paths cover the rows collection, a row's quantity, key and calculated members, and a chart
 * drawable.
 */
using Microsoft.Maui.Controls.Xaml;
using Resources;

namespace App.Client.Maui.Views.Tabs;

public partial class MudTabView : ContentView
{
    internal static BindingBase CreateRowsBinding(BindingExtension extension)
    {
        // No Source is set, so this path resolves against the target's BindingContext at runtime.
        return new Binding(StringTable.RheologyRowsPath());
    }

    internal static BindingBase CreateRowLabelBinding2(BindingExtension extension)
    {
        return new Binding(StringTable.RowQuantityPath());
    }

    internal static BindingBase CreateRowLabelFormattedBinding2(BindingExtension extension)
    {
        // StringFormat comes from the markup; when the markup sets none it stays null and the key
        // is shown unformatted.
        return new Binding(StringTable.RowKeyPath()) { StringFormat = extension.StringFormat };
    }

    internal static BindingBase CreateRowQuantityBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowQuantityPath());
    }

    internal static BindingBase CreateRowFlagBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowCalculatedPath());
    }

    internal static BindingBase CreateRowKeyFormattedBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowKeyPath()) { StringFormat = extension.StringFormat };
    }

    internal static BindingBase CreateRowKeyBinding(BindingExtension extension)
    {
        // Binds the row quantity path, like CreateRowQuantityBinding, and applies no StringFormat
        // from the markup.
        return new Binding(StringTable.RowQuantityPath());
    }

    internal static BindingBase CreateRowCalculatedBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowCalculatedPath());
    }

    internal static BindingBase CreateRowKeyItemBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowKeyPath()) { StringFormat = extension.StringFormat };
    }

    internal static BindingBase CreateRowKeyItemFormattedBinding(BindingExtension extension)
    {
        // Binds quantity without StringFormat, so a format written in the markup has no effect
        // through this method.
        return new Binding(StringTable.RowQuantityPath());
    }

    internal static BindingBase CreateRowCalculatedFlagBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowCalculatedPath());
    }

    internal static BindingBase CreateRowKeyEntryFormattedBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowKeyPath()) { StringFormat = extension.StringFormat };
    }

    internal static BindingBase CreateRowKeyEntryBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowQuantityPath());
    }

    internal static BindingBase CreateRowCalculatedEntryBinding(BindingExtension extension)
    {
        return new Binding(StringTable.RowCalculatedPath());
    }

    internal static BindingBase CreateDrawableBinding(BindingExtension extension)
    {
        // Each call returns a new Binding, so no binding instance is shared between targets.
        return new Binding(StringTable.ChartDrawablePath());
    }
}
