#pragma warning disable
using System;
using System.Collections.Generic;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using Microsoft.Maui.Graphics;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views.Tabs
{
    public partial class WellTabView : ContentView
    {
        private sealed partial class ContentBuilder
        {
            internal object BuildContentGrid()
            {
                var grid = new Grid();
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);
                grid.SetValue(VisualElement.StyleProperty, FindStyle(StringTable.fO(), nameScope, grid));
                grid.ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(36d, GridUnitType.Absolute)),
                    new ColumnDefinition(new GridLength(2.5, GridUnitType.Star)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star));
                grid.ColumnSpacing = 4d;

                var rowLabel = new Label();
                rowLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
                rowLabel.FontSize = 10d;
                rowLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
                rowLabel.HorizontalTextAlignment = TextAlignment.Center;
                rowLabel.VerticalOptions = LayoutOptions.Fill;
                rowLabel.HorizontalOptions = LayoutOptions.Fill;
                rowLabel.BackgroundColor = Colors.Transparent;
                rowLabel.Padding = new Thickness(0d, 4d);

                var deleteBehavior = new DeleteRowFlyoutBehavior();
                deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty,
                    Localize(StringTable.aBn(), DeleteRowFlyoutBehavior.MenuTextProperty, nameScope, deleteBehavior, rowLabel, grid));
                deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(StringTable.BiY(), source: ContentOwner));
                rowLabel.Behaviors.Add(deleteBehavior);
                grid.Children.Add(rowLabel);

                var nameEntry = new Entry();
                Grid.SetColumn(nameEntry, 1);
                nameEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.Bx()));
                nameEntry.FontSize = 11d;
                nameEntry.SetValue(VisualElement.StyleProperty, FindStyle(StringTable.fI(), nameScope, nameEntry, grid));
                nameEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
                nameEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: StringTable.Biy()));
                nameEntry.SetBinding(SemanticProperties.DescriptionProperty,
                    Localize(StringTable.kj(), SemanticProperties.DescriptionProperty, nameScope, nameEntry, grid));
                grid.Children.Add(nameEntry);

                AddUnitEntry(grid, nameScope, 2, StringTable.BY(), StringTable.BiZ(), StringTable.QF(), StringTable.Qx());
                AddUnitEntry(grid, nameScope, 3, StringTable.BG(), StringTable.Biz(), StringTable.Qf(), StringTable.BJA());
                AddUnitEntry(grid, nameScope, 4, StringTable.By(), StringTable.BJa(), StringTable.QG(), StringTable.Qx());
                AddUnitEntry(grid, nameScope, 5, StringTable.BZ(), StringTable.BJB(), StringTable.Qg(), StringTable.bA());
                AddUnitEntry(grid, nameScope, 6, StringTable.Bz(), StringTable.BJb(), StringTable.QH(), StringTable.bA());

                var resultEntry = new UnitEntry();
                Grid.SetColumn(resultEntry, 7);
                resultEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.bA()));
                resultEntry.IsReadOnly = true;
                resultEntry.FontSize = 11d;
                resultEntry.SetValue(VisualElement.StyleProperty, FindStyle(StringTable.fi(), nameScope, resultEntry, grid));
                resultEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: StringTable.BJC()));
                resultEntry.SetBinding(SemanticProperties.DescriptionProperty,
                    Localize(StringTable.Qh(), SemanticProperties.DescriptionProperty, nameScope, resultEntry, grid));
                resultEntry.SetValue(UnitEntry.QuantityProperty, StringTable.bA());
                grid.Children.Add(resultEntry);

                return grid;
            }

            private void AddUnitEntry(Grid grid, INameScope nameScope, int column, string basePath, string automationFormat, string descriptionKey, string quantity)
            {
                var entry = new UnitEntry();
                Grid.SetColumn(entry, column);
                entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(basePath));
                entry.Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
                entry.FontSize = 11d;
                entry.SetValue(VisualElement.StyleProperty, FindStyle(StringTable.fI(), nameScope, entry, grid));
                entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
                entry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: automationFormat));
                entry.SetBinding(SemanticProperties.DescriptionProperty,
                    Localize(descriptionKey, SemanticProperties.DescriptionProperty, nameScope, entry, grid));
                entry.SetValue(UnitEntry.QuantityProperty, quantity);
                grid.Children.Add(entry);
            }

            private object FindStyle(string key, INameScope nameScope, params object[] elements)
            {
                var extension = new StaticResourceExtension { Key = key };
                return ((IMarkupExtension)extension).ProvideValue(CreateServiceProvider(VisualElement.StyleProperty, nameScope, elements));
            }

            private BindingBase Localize(string key, BindableProperty property, INameScope nameScope, params object[] elements)
            {
                var extension = new LocExtension { Key = key };
                return ((IMarkupExtension<BindingBase>)extension).ProvideValue(CreateServiceProvider(property, nameScope, elements));
            }

            private IServiceProvider CreateServiceProvider(BindableProperty property, INameScope nameScope, object[] elements)
            {
                var parents = new List<object>(elements)
                {
                    ReportTemplate,
                    ReportList,
                    ReportHeaderGrid,
                    ReportBodyGrid,
                    ReportBorder,
                    ReportFooterGrid,
                    HeaderGrid,
                    ActionGrid,
                    ContentOwner,
                };
                var valueTarget = new SimpleValueTargetProvider(parents.ToArray(), property, new INameScope[] { nameScope, ParentNameScope }, Owner);
                var provider = new XamlServiceProvider(Owner);
                provider.Add(typeof(IReferenceProvider), valueTarget);
                provider.Add(typeof(IProvideValueTarget), valueTarget);
                return provider;
            }
        }
    }
}
