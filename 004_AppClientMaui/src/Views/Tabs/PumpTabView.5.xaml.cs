/*
 * Builds one two-column row in code: a label on the left and a SheetEntry on the right, whose
 * read-only state and recalculation command are bound to the owning view. Styles are looked up by
 * searching the builder's element fields in a fixed order, then the application resources.
 */
#nullable disable
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Converters;

namespace App.Client.Maui.Views.Tabs
{
    public partial class PumpTabView : ContentView
    {
        private sealed partial class ContentBuilder
        {
            internal object BuildEntryRow()
            {
                Grid grid = new Grid();
                // Gives each built row its own name scope, so names inside one row resolve
                // separately from other rows and the owner.
                global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(grid, new global::Microsoft.Maui.Controls.Internals.NameScope());
                // The label column takes the remaining width, and the entry column is fixed at 64
                // units.
                grid.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(64.0))
                };
                grid.ColumnSpacing = 1;
                grid.Padding = new Thickness(4.0, 1.0);
                grid.HorizontalOptions = LayoutOptions.Fill;

                Label label = new Label();
                label.SetBinding(Label.TextProperty, new Binding(global::Resources.StringTable.bL()));
                label.FontSize = 11;
                label.VerticalOptions = LayoutOptions.Center;
                label.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.FJ());
                grid.Children.Add(label);

                global::App.Client.Maui.Controls.SheetEntry sheetEntry = new global::App.Client.Maui.Controls.SheetEntry();
                Grid.SetColumn(sheetEntry, 1);
                // The bindings for the label text and entry text set no source, so they resolve
                // against the row's inherited BindingContext. The last two bindings name OwnerView
                // as their source.
                sheetEntry.SetBinding(Entry.TextProperty, new Binding(global::Resources.StringTable.ao()));
                // Parses the keyboard string the way XAML would; the cast yields null if the
                // converter returns anything other than a Keyboard.
                sheetEntry.Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(global::Resources.StringTable.Kc()) as Keyboard;
                sheetEntry.SetValue(VisualElement.StyleProperty, FindStaticResource(global::Resources.StringTable.fI()));
                sheetEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(global::Resources.StringTable.nS(), source: OwnerView));
                sheetEntry.SetBinding(global::App.Client.Maui.Controls.SheetEntry.RecalcCommandProperty, new Binding(global::Resources.StringTable.Or(), source: OwnerView));
                grid.Children.Add(sheetEntry);
                return grid;
            }

            private object FindStaticResource(string key)
            {
                // Null fields are skipped, and the first scope that holds the key wins, so a key
                // in EntryCollection shadows the same key in OwnerView.
                VisualElement[] scopes = { EntryCollection, ContentStack, EntryScroll, ActionGrid, BorderFrame, BodyGrid, OwnerView };
                foreach (VisualElement scope in scopes)
                {
                    if (scope != null && scope.Resources.TryGetValue(key, out object value))
                        return value;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;
                // A key that is missing from every scope and from the application throws when the
                // row is built.
                throw new KeyNotFoundException(key);
            }
        }
    }
}
