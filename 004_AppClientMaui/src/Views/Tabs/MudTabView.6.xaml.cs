/*
 * Builds one row of the mud entry grid in code: a caption label in a narrow first column, then
 * four unit entries for the Cozy, Enviro, Base and Water values. Each control binds partly to the
 * row's inherited BindingContext (Quantity, Label, the four value paths, PropShortLabel, ReadOnly)
 * and partly to ParentTabView, which supplies CellHeight, IsReadOnly and RecalcCommand to every
 * row. The four entries are set up the same way apart from column index, value path and automation
 * id prefix, so a change to one usually belongs in all four. Application.Current must exist and
 * its resources must hold MudGridStyle and MudEntryStyle before this runs.
 */
using App.Client.Maui.Controls;

using App.Core;
using App.Core.Engine;

using App.Shared;
using App.Shared.Interfaces;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;





namespace App.Client.Maui.Views.Tabs;

public partial class MudTabView : ContentView
{
    private sealed partial class ContentBuilder
    {
        /// <summary>
        /// Builds the mud entry grid programmatically
        /// </summary>
        internal object CreateTabContent()
        {
            // The star widths 2:3:3:3:3 split the row into 14 parts, so the label gets 2/14 (about
            // 14%) and each entry 3/14 (about 21%). The resource is cast with a hard cast, so
            // MudGridStyle must hold a Style or the method throws.
            var grid = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(3, GridUnitType.Star))
                ),
                Style = (Style)Application.Current!.Resources["MudGridStyle"],
                HorizontalOptions = LayoutOptions.Fill,
                ColumnSpacing = 6
            };

            // The explicit Source makes this follow the tab view's CellHeight rather than the row
            // item, so every row shares one minimum height.
            grid.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

            // No Grid.SetColumn call is made for the label, so it stays in the default column 0.
            var lbl = new UnitLabel()
            {
                FontSize = 10,

                VerticalOptions = LayoutOptions.Center
            };

            // A dynamic resource rather than a fixed value, so a theme change recolours the
            // caption without rebuilding the row.
            lbl.SetDynamicResource(Label.TextColorProperty, "FieldLabelColor");

            // These bindings have no Source, so they resolve against whatever row item becomes the
            // grid's BindingContext.
            lbl.SetBinding(UnitLabel.QuantityProperty, "Quantity");

            lbl.SetBinding(UnitLabel.BaseTextProperty, "Label");

            // A constant set once, not bound, so every row's label is always a caption.
            lbl.SetValue(UnitLabel.IsCaptionProperty, true);

            // The four entries are created up front and configured in the block below, in column
            // order.
            var cozyProp = new UnitEntry();


            var enviroProp = new UnitEntry();


            var baseProp = new UnitEntry();


            var waterProp = new UnitEntry();


            {
                // Added first, so the label comes before the entries in the grid's child order.
                grid.Children.Add(lbl);

                Grid.SetColumn(cozyProp, 1);

                // The entry's text comes from the row item's Cozy value; the other entries differ
                // here only in path.
                cozyProp.SetBinding(UnitEntry.BaseTextProperty, "Cozy");

                cozyProp.SetValue(Entry.FontSizeProperty, 11d);

                // FontSize is set as a local value above, and in MAUI a local value takes
                // precedence over a style setter, so the 11 survives whatever MudEntryStyle sets.
                cozyProp.SetValue(VisualElement.StyleProperty, Application.Current!.Resources["MudEntryStyle"]);

                // Height and minimum height both track CellHeight, so the entry fills the row
                // height set on the grid.
                cozyProp.SetBinding(VisualElement.HeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                cozyProp.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                // The tab-wide read-only flag, bound to the tab view, applies to every entry in
                // every row.
                cozyProp.SetBinding(InputView.IsReadOnlyProperty, new Binding() { Source = ParentTabView, Path = "IsReadOnly" });

                // Every entry shares the one command from the tab view, so all rows trigger the
                // same recalculation.
                cozyProp.SetBinding(SheetEntry.RecalcCommandProperty, new Binding() { Source = ParentTabView, Path = "RecalcCommand" });

                // StringFormat prefixes the row's short label, so a PropShortLabel of "Ab" gives
                // the id "CozyAb", keeping ids distinct per column and row.
                cozyProp.SetBinding(Element.AutomationIdProperty, new Binding() { Path = "PropShortLabel", StringFormat = "Cozy{0}" });

                // The row's label doubles as the screen reader description for all four entries in
                // the row.
                cozyProp.SetBinding(SemanticProperties.DescriptionProperty, new Binding() { Path = "Label" });

                cozyProp.SetBinding(UnitEntry.QuantityProperty, new Binding() { Path = "Quantity" });

                // The trigger applies only while the row's ReadOnly equals the exact string "Yes";
                // it then makes the entry read-only and swaps in the themed field colours, and
                // removes those setters when the value changes.
                cozyProp.Triggers.Add(new DataTrigger(typeof(SheetEntry))
                {
                    Binding = new Binding() { Path = "ReadOnly" },

                    Value = "Yes",

                    Setters =
                         {
                             new Setter() { Property = Entry.IsReadOnlyProperty, Value = true },

                             new Setter() { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("AppFieldBackground")},

                             new Setter() { Property = Entry.TextColorProperty, Value = new DynamicResource("AppFieldForeground")}
                         }
                });

                // Added after its trigger and bindings are in place, so it joins the grid fully
                // configured.
                grid.Children.Add(cozyProp);

                // Column 2; the index must match the order of the column definitions above.
                Grid.SetColumn(enviroProp, 2);

                enviroProp.SetBinding(UnitEntry.BaseTextProperty, "Enviro");

                enviroProp.SetValue(Entry.FontSizeProperty, 11d);

                enviroProp.SetValue(VisualElement.StyleProperty, Application.Current!.Resources["MudEntryStyle"]);

                enviroProp.SetBinding(VisualElement.HeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                enviroProp.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                enviroProp.SetBinding(InputView.IsReadOnlyProperty, new Binding() { Source = ParentTabView, Path = "IsReadOnly" });

                enviroProp.SetBinding(SheetEntry.RecalcCommandProperty, new Binding() { Source = ParentTabView, Path = "RecalcCommand" });

                // Same pattern with the "Enviro" prefix, for example "EnviroAb".
                enviroProp.SetBinding(Element.AutomationIdProperty, new Binding() { StringFormat = "Enviro{0}", Path = "PropShortLabel" });

                enviroProp.SetBinding(SemanticProperties.DescriptionProperty, new Binding() { Path = "Label" });

                enviroProp.SetBinding(UnitEntry.QuantityProperty, new Binding() { Path = "Quantity" });

                enviroProp.Triggers.Add(new DataTrigger(typeof(SheetEntry))
                {
                    Binding = new Binding() { Path = "ReadOnly" },

                    Value = "Yes",

                    Setters =
                         {
                             new Setter() { Property = Entry.IsReadOnlyProperty, Value = true },

                             new Setter() { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("AppFieldBackground")},

                             new Setter() { Property = Entry.TextColorProperty, Value = new DynamicResource("AppFieldForeground")}
                         }
                });

                // Added second among the entries, after the Cozy entry.
                grid.Children.Add(enviroProp);

                // Column 3 holds the Base value.
                Grid.SetColumn(baseProp, 3);

                baseProp.SetBinding(UnitEntry.BaseTextProperty, "Base");

                baseProp.SetValue(Entry.FontSizeProperty, 11d);

                baseProp.SetValue(VisualElement.StyleProperty, Application.Current!.Resources["MudEntryStyle"]);

                baseProp.SetBinding(VisualElement.HeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                baseProp.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                baseProp.SetBinding(InputView.IsReadOnlyProperty, new Binding() { Source = ParentTabView, Path = "IsReadOnly" });

                baseProp.SetBinding(SheetEntry.RecalcCommandProperty, new Binding() { Source = ParentTabView, Path = "RecalcCommand" });

                // Same pattern with the "Base" prefix, for example "BaseAb".
                baseProp.SetBinding(Element.AutomationIdProperty, new Binding() { StringFormat = "Base{0}", Path = "PropShortLabel" });

                baseProp.SetBinding(SemanticProperties.DescriptionProperty, new Binding() { Path = "Label" });

                baseProp.SetBinding(UnitEntry.QuantityProperty, new Binding() { Path = "Quantity" });

                baseProp.Triggers.Add(new DataTrigger(typeof(SheetEntry))
                {
                    Binding = new Binding() { Path = "ReadOnly" },

                    Value = "Yes",

                    Setters =
                         {
                             new Setter() { Property = Entry.IsReadOnlyProperty, Value = true },

                             new Setter() { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("AppFieldBackground")},

                             new Setter() { Property = Entry.TextColorProperty, Value = new DynamicResource("AppFieldForeground")}
                         }
                });

                grid.Children.Add(baseProp);

                // Column 4 is the last of the five column definitions; a higher index would need
                // another definition.
                Grid.SetColumn(waterProp, 4);

                waterProp.SetBinding(UnitEntry.BaseTextProperty, "Water");

                waterProp.SetValue(Entry.FontSizeProperty, 11d);

                waterProp.SetValue(VisualElement.StyleProperty, Application.Current!.Resources["MudEntryStyle"]);

                waterProp.SetBinding(VisualElement.HeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                waterProp.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding() { Source = ParentTabView, Path = "CellHeight" });

                waterProp.SetBinding(InputView.IsReadOnlyProperty, new Binding() { Source = ParentTabView, Path = "IsReadOnly" });

                waterProp.SetBinding(SheetEntry.RecalcCommandProperty, new Binding() { Source = ParentTabView, Path = "RecalcCommand" });

                // Same pattern with the "Water" prefix, for example "WaterAb".
                waterProp.SetBinding(Element.AutomationIdProperty, new Binding() { StringFormat = "Water{0}", Path = "PropShortLabel" });

                waterProp.SetBinding(SemanticProperties.DescriptionProperty, new Binding() { Path = "Label" });

                waterProp.SetBinding(UnitEntry.QuantityProperty, new Binding() { Path = "Quantity" });

                waterProp.Triggers.Add(new DataTrigger(typeof(SheetEntry))
                {
                    Binding = new Binding() { Path = "ReadOnly" },

                    Value = "Yes",

                    Setters =
                         {
                             new Setter() { Property = Entry.IsReadOnlyProperty, Value = true },

                             new Setter() { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("AppFieldBackground")},

                             new Setter() { Property = Entry.TextColorProperty, Value = new DynamicResource("AppFieldForeground")}
                         }
                });

                // The last child; the grid now holds the label plus four entries.
                grid.Children.Add(waterProp);
            }

            // Returned as object, so callers must cast it if they need it as a Grid or View.
            return grid;
        }
    }
}
