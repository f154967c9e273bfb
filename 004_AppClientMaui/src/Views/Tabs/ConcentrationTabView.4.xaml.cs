/*
 * Builds one row of the concentration table as a 13-column MAUI Grid whose cells are labels and
 * entry controls bound to the row's binding context by property paths taken from StringTable.
 * BuildGrid lays out the columns and hands each kind of cell to a helper: editable SheetEntry
 * cells, read-only UnitEntry cells, and a single editable UnitEntry. Editable cells take their
 * read-only state and recalculation command from OwnerView, and styles resolve from OwnerView's
 * resources before the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Converters;
using App.Client.Maui.Controls;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs {
    public partial class ConcentrationTabView : global::Microsoft.Maui.Controls.ContentView {
        private sealed partial class ConcentrationTabBuilder {
            internal object BuildGrid() {
                // Column 0 is a fixed 40 units and the other twelve share the remaining width by
                // star weight, 34.5 in total. For example, at a width of 477 the spacing (12 gaps
                // of 6) and padding (20) leave 345 after the fixed column, so the name column gets
                // 100 and each 2-star column gets 20.
                var grid = new Grid {
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(new GridLength(40d, GridUnitType.Absolute)),
                        new ColumnDefinition(new GridLength(10d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2.5, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2d, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(3d, GridUnitType.Star))),
                    ColumnSpacing = 6d,
                    Style = FindStyle(StringTable.fO()),
                    Padding = new Thickness(8d, 0d, 12d, 0d),
                    HorizontalOptions = LayoutOptions.Fill,
                    HeightRequest = 27.8
                };

                // Text colours come from dynamic resources, so a change to the resource updates
                // existing rows without rebuilding them.
                var idLabel = new Label {
                    FontSize = 11d,
                    VerticalOptions = LayoutOptions.Center
                };
                idLabel.SetBinding(Label.TextProperty, new Binding(StringTable.By()));
                idLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
                grid.Add(idLabel, 0);

                var nameLabel = new Label {
                    FontSize = 11d,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding(StringTable.EY()));
                nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
                grid.Add(nameLabel, 1);

                var unitLabel = new Label {
                    FontSize = 10d,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                unitLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aw()));
                unitLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
                grid.Add(unitLabel, 2);

                // Columns 3 to 6 are editable cells that share the keyboard, style and OwnerView
                // bindings set in AddSheetEntry.
                AddSheetEntry(grid, 3, StringTable.aU());
                AddSheetEntry(grid, 4, StringTable.bn());
                AddSheetEntry(grid, 5, StringTable.bO());
                AddSheetEntry(grid, 6, StringTable.bo());

                // Columns 7 to 9, 11 and 12 are fixed read-only UnitEntry cells.
                AddReadOnlyUnitEntry(grid, 7, StringTable.bP());
                AddReadOnlyUnitEntry(grid, 8, StringTable.bp());
                AddReadOnlyUnitEntry(grid, 9, StringTable.bQ());

                // Column 10 is the only UnitEntry that can be edited: it gets the same keyboard,
                // editable style and OwnerView bindings as the SheetEntry cells, plus the quantity
                // used by the read-only ones.
                var editableUnitEntry = new UnitEntry();
                editableUnitEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.bq()));
                editableUnitEntry.SetValue(InputView.KeyboardProperty, CreateKeyboard());
                editableUnitEntry.SetValue(VisualElement.StyleProperty, FindStyle(StringTable.fI()));
                BindToOwnerView(editableUnitEntry);
                editableUnitEntry.SetValue(UnitEntry.QuantityProperty, StringTable.aUp());
                grid.Add(editableUnitEntry, 10);

                AddReadOnlyUnitEntry(grid, 11, StringTable.bR());
                AddReadOnlyUnitEntry(grid, 12, StringTable.br());

                return grid;
            }

            private void AddSheetEntry(Grid grid, int column, string textPath) {
                var entry = new SheetEntry();
                entry.SetBinding(Entry.TextProperty, new Binding(textPath));
                entry.SetValue(InputView.KeyboardProperty, CreateKeyboard());
                entry.SetValue(VisualElement.StyleProperty, FindStyle(StringTable.fI()));
                BindToOwnerView(entry);
                grid.Add(entry, column);
            }

            /// <summary>
            /// IsReadOnly is set to a fixed true here rather than bound to OwnerView, so these
            /// cells stay read-only whatever the owner's state, and they get no custom keyboard.
            /// </summary>
            private void AddReadOnlyUnitEntry(Grid grid, int column, string baseTextPath) {
                var entry = new UnitEntry();
                entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(baseTextPath));
                entry.SetValue(InputView.IsReadOnlyProperty, true);
                entry.SetValue(VisualElement.StyleProperty, FindStyle(StringTable.fi()));
                entry.SetValue(UnitEntry.QuantityProperty, StringTable.aUp());
                grid.Add(entry, column);
            }

            /// <summary>
            /// The binding source is OwnerView, not the row's binding context, so every cell passed
            /// here follows the same owner properties across all rows.
            /// </summary>
            private void BindToOwnerView(BindableObject entry) {
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: OwnerView));
                entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: OwnerView));
            }

            /// <summary>
            /// A new Keyboard is parsed on each call from an invariant string, so each entry gets
            /// its own instance.
            /// </summary>
            private static Keyboard CreateKeyboard() {
                return new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
            }

            /// <summary>
            /// Lookup order is OwnerView's resources first, then the application's. The result is
            /// null when neither dictionary has the key or the value found is not a Style.
            /// </summary>
            private Style FindStyle(string key) {
                if (OwnerView != null && OwnerView.Resources.TryGetValue(key, out var value))
                    return value as Style;
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value as Style;
                return null;
            }
        }
    }
}
