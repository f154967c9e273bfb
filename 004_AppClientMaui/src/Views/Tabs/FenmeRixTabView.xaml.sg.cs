/*
 * Builds one seven-column grid row: a header, two unit labels, two numeric unit entries and a
 * repair-time label, each bound to properties on the row's binding context. Three of the cells,
 * and the grid itself, get their Style through ProvideStaticResource. That method wraps the target
 * in this builder's fixed ancestor objects and name scopes, then resolves a
 * StaticResourceExtension against them. The entries' read-only state and recalc command bind to
 * BindingSourceView instead of the row context, so one view-level flag and command serve every row
 * built here.
 */
using System.Collections.Generic;
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;

namespace App.Client.Maui.Views.Tabs
{
    public partial class FenmeRixTabView : ContentView
    {
        private sealed partial class ContentBuilder
        {
            /// <summary>
            /// Each call creates a new grid and name scope and returns the grid as object, so
            /// callers must cast it before use.
            /// </summary>
            internal object Build()
            {
                var grid = new Grid();
                // This scope is passed as rowScope to every static-resource lookup below, so name
                // resolution for this row starts here before the outer scopes.
                var scope = new NameScope();
                NameScope.SetNameScope(grid, scope);

                // Only the grid is passed as target, so the lookup's object chain starts at the
                // grid itself and then continues with the builder's fixed ancestors.
                grid.SetValue(VisualElement.StyleProperty, ProvideStaticResource("FOColHdrGridStyle", scope, 293, 47, grid));
                // Star weights total 4 + 5×1.4 + 2 = 13, so the first column gets 4/13 ≈ 31% of
                // the width, each 1.4 column ≈ 10.8% and the last ≈ 15.4%.
                grid.ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(4D, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1.4D, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1.4D, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1.4D, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1.4D, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1.4D, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(2D, GridUnitType.Star)));

                // The header has no Grid.SetColumn call, so it sits in column 0, the widest one.
                var header = new Label();
                header.SetBinding(Label.TextProperty, new Binding("BaseHeader"));
                header.FontSize = 11D;
                // A dynamic resource is used here, so the colour follows later changes to that
                // resource while the label is alive.
                header.SetDynamicResource(Label.TextColorProperty, "DimText");
                header.VerticalTextAlignment = TextAlignment.Center;
                header.Padding = new Thickness(6D, 0D);
                grid.Children.Add(header);

                var widthLabel = new UnitLabel();
                Grid.SetColumn(widthLabel, 1);
                widthLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("WidthLabel"));
                widthLabel.SetValue(Label.FontSizeProperty, 11D);
                widthLabel.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.Fk());
                widthLabel.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                widthLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                grid.Children.Add(widthLabel);

                var repairLabel = new UnitLabel();
                Grid.SetColumn(repairLabel, 2);
                repairLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("RepairLabel"));
                // Passing the label and then the grid makes the lookup's object chain run from the
                // cell to its row before the builder's outer ancestors.
                repairLabel.SetValue(VisualElement.StyleProperty, ProvideStaticResource("FORepairCellStyle", scope, 296, 108, repairLabel, grid));
                // Quantity comes from the same WidthLabel path that column 1 shows as text, and
                // the two entries below use that path too.
                repairLabel.SetBinding(UnitLabel.QuantityProperty, new Binding("WidthLabel"));
                grid.Children.Add(repairLabel);

                var emergencyLabel = new UnitLabel();
                Grid.SetColumn(emergencyLabel, 3);
                emergencyLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("EmergencyLabel"));
                emergencyLabel.SetValue(VisualElement.StyleProperty, ProvideStaticResource("FORepairCellStyle", scope, 297, 109, emergencyLabel, grid));
                emergencyLabel.SetBinding(UnitLabel.QuantityProperty, new Binding("WidthLabel"));
                grid.Children.Add(emergencyLabel);

                var repairEntry = new UnitEntry();
                Grid.SetColumn(repairEntry, 4);
                // OneWay means source changes reach the entry's text, but typing into the entry is
                // not written back through this binding.
                repairEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(global::Resources.StringTable.aX(), BindingMode.OneWay));
                repairEntry.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
                repairEntry.SetValue(VisualElement.StyleProperty, ProvideStaticResource("FOHorizEntryStyle", scope, 298, 144, repairEntry, grid));
                // The source is BindingSourceView, not the row context, so one lock flag on that
                // view sets read-only for the entries of every row.
                repairEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("AreFenmeRixLocked", source: BindingSourceView));
                // The recalc command also comes from BindingSourceView, so the entries in every
                // row invoke the same command.
                repairEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("RecalculateCommand", source: BindingSourceView));
                repairEntry.SetBinding(UnitEntry.QuantityProperty, new Binding("WidthLabel"));
                grid.Children.Add(repairEntry);

                var emergencyEntry = new UnitEntry();
                Grid.SetColumn(emergencyEntry, 5);
                emergencyEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(global::Resources.StringTable.ax(), BindingMode.OneWay));
                emergencyEntry.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
                emergencyEntry.SetValue(VisualElement.StyleProperty, ProvideStaticResource("FOHorizEntryStyle", scope, 299, 144, emergencyEntry, grid));
                emergencyEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("AreFenmeRixLocked", source: BindingSourceView));
                emergencyEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("RecalculateCommand", source: BindingSourceView));
                emergencyEntry.SetBinding(UnitEntry.QuantityProperty, new Binding("WidthLabel"));
                grid.Children.Add(emergencyEntry);

                var repairTimeLabel = new Label();
                Grid.SetColumn(repairTimeLabel, 6);
                repairTimeLabel.SetBinding(Label.TextProperty, new Binding("RepairTimeLabel"));
                repairTimeLabel.FontSize = 11D;
                repairTimeLabel.SetDynamicResource(Label.TextColorProperty, global::Resources.StringTable.Fq());
                repairTimeLabel.VerticalTextAlignment = TextAlignment.Center;
                repairTimeLabel.HorizontalTextAlignment = TextAlignment.Center;
                grid.Children.Add(repairTimeLabel);

                return grid;
            }

            /// <summary>
            /// targetAndRow must hold the target first, then its row grid. Those objects are
            /// followed by the builder's fixed ancestors.
            /// </summary>
            private object ProvideStaticResource(string key, INameScope rowScope, int line, int position, params object[] targetAndRow)
            {
                // The collection initializer calls Add after the constructor copies targetAndRow,
                // so the passed objects stay at the front and the nine ancestors follow in the
                // listed order.
                var parents = new List<object>(targetAndRow)
                {
                    BenchmarkRowTemplate, BenchmarkHeaderStack, BenchmarkRowsStack, BenchmarkCard,
                    LayoutStack, ContentGrid2, ContentScroll, ContentGrid, BindingSourceView
                };
                // rowScope is placed first, so names in the current row are tried before any of
                // the builder's outer scopes.
                var scopes = new INameScope[]
                {
                    rowScope, ParentScope1, ParentScope2, ParentScope3, LossScope, BenchmarkScope, ParentScope6, ParentScope7,
                    DisplacementScope, ParentScope9, ScopeSlot10, ScopeSlot11, ScopeSlot12, ScopeSlot13, ScopeSlot14,
                    ScopeSlot15, ScopeLowerH, ScopeSlot17, ScopeLowerI, ScopeSlot19, ScopeLowerJ, ScopeSlot21, ScopeLowerK,
                    ScopeSlot23, ScopeLowerL, ScopeSlot25, ScopeLowerM, ScopeSlot27, ScopeLowerN, ScopeSlot29, ScopeLowerO,
                    ScopeSlot31, ScopeLowerP
                };

                // The target property is fixed to StyleProperty, which matches every caller in
                // Build because all of them assign the result to Style.
                var targetProvider = new SimpleValueTargetProvider(parents.ToArray(), VisualElement.StyleProperty, scopes, Owner);
                var services = new XamlServiceProvider(Owner);
                services.Add(typeof(IReferenceProvider), targetProvider);
                services.Add(typeof(IProvideValueTarget), targetProvider);
                // The line and position arguments only feed this line-info provider, so any lookup
                // error reports those coordinates.
                services.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(line, position)));
                // The extension resolves the key using the services registered above, and the
                // resolved value is returned as object for the caller to set.
                return ((IMarkupExtension)new StaticResourceExtension { Key = key }).ProvideValue(services);
            }
        }
    }
}
