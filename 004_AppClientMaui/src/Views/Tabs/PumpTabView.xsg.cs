/*
 * Builds one row of the pump sheet in code: an eight-column Grid carrying a delete-row flyout
 * behavior, two labels and six input boxes. Bindings without an explicit source resolve against
 * the row's BindingContext, while read-only state, recalculation and delete commands are bound to
 * OwnerView. Styles are looked up by key through a fixed chain of element resource dictionaries
 * and then application resources. Localized text arrives as bindings produced by LocExtension.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Views.Tabs
{
    public partial class PumpTabView : ContentView
    {
        private sealed partial class ContentBuilder
        {
            /// <summary>
            /// Each call creates a fresh control tree, so every row gets its own controls and
            /// bindings, and the returned object is the Grid itself.
            /// </summary>
            internal object BuildContent()
            {
                // The first column is a fixed 28 units and the other seven share the remaining
                // width by star weights totalling 17.3; at 400 units wide, 400 - 28 - 21 (seven
                // 3-unit gaps) - 2 (right padding) leaves 349, so column 2 gets 349 × 4 / 17.3 ≈
                // 80.7.
                var grdRow = new Grid
                {
                    Style = ResolveStaticResource("RowGridStyle") as Style,
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(new GridLength(28, GridUnitType.Absolute)),
                        new ColumnDefinition(new GridLength(3.5, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(4, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(2.8, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(1.5, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(1.5, GridUnitType.Star))),
                    ColumnSpacing = 3,
                    Padding = new Thickness(0, 0, 2, 0),
                    HorizontalOptions = LayoutOptions.Fill
                };

                // The menu text comes from the localized "FlyoutDeleteRow" entry, but the command
                // comes from OwnerView, so deletion is handled by the owning view rather than by
                // the row's data object.
                var deleteBehavior = new DeleteRowFlyoutBehavior();
                deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, ProvideLocalizedBinding("FlyoutDeleteRow"));
                deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding("DeleteRowFlyoutCommand", source: OwnerView));
                grdRow.Behaviors.Add(deleteBehavior);

                // No column is set, so this label sits in column 0, the fixed 28-unit column.
                var descriptionLabel = new Label
                {
                    FontSize = 10,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    BackgroundColor = Colors.Transparent,
                    Padding = new Thickness(0, 4)
                };
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("DescrLabel"));
                // A dynamic resource is used instead of a static lookup, so the text color updates
                // whenever the "KeyReading" resource is replaced at runtime.
                descriptionLabel.SetDynamicResource(Label.TextColorProperty, "KeyReading");
                grdRow.Children.Add(descriptionLabel);

                var unitLabel = new Label
                {
                    FontSize = 11,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetColumn(unitLabel, 1);
                unitLabel.SetBinding(Label.TextProperty, new Binding("UnitLabel"));
                unitLabel.SetDynamicResource(Label.TextColorProperty, "LabelLight");
                grdRow.Children.Add(unitLabel);

                // The editable inputs in columns 2, 3, 5, 6 and 7 share the same pattern: the
                // StandardSheetEntry style, IsReadOnly bound to OwnerView's IsInputVisible, and
                // RecalcCommand bound to OwnerView's PumpRecalculateCommand.
                var costEntry = new SheetEntry();
                Grid.SetColumn(costEntry, 2);
                costEntry.SetBinding(Entry.TextProperty, new Binding("CostInput"));
                costEntry.Style = ResolveStaticResource("StandardSheetEntry") as Style;
                costEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsInputVisible", source: OwnerView));
                costEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("PumpRecalculateCommand", source: OwnerView));
                grdRow.Children.Add(costEntry);

                var enerEntry = new SheetEntry();
                Grid.SetColumn(enerEntry, 3);
                enerEntry.SetBinding(Entry.TextProperty, new Binding("EnerInput"));
                // The Chat keyboard is set per control, so each numeric-looking input after this
                // one sets it on its own line.
                enerEntry.Keyboard = Keyboard.Chat;
                enerEntry.Style = ResolveStaticResource("StandardSheetEntry") as Style;
                enerEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsInputVisible", source: OwnerView));
                enerEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("PumpRecalculateCommand", source: OwnerView));
                grdRow.Children.Add(enerEntry);

                // This column uses a plain Entry fixed as read-only and has no recalculation
                // command, so it only displays KgInput.
                var kgEntry = new Entry();
                Grid.SetColumn(kgEntry, 4);
                kgEntry.SetBinding(Entry.TextProperty, new Binding("KgInput"));
                kgEntry.IsReadOnly = true;
                kgEntry.Style = ResolveStaticResource("StandardSheetEntry") as Style;
                // The extension formats the row's Name with "{0}-EntryKg", so a Name of "P1" gives
                // "P1-EntryKg" before the binding passes through BindSolidsEquipmentKey and is
                // applied as the AutomationId.
                var automationIdBinding = new BindingExtension
                {
                    StringFormat = "{0}-EntryKg",
                    Path = "Name"
                };
                kgEntry.SetBinding(Element.AutomationIdProperty, PumpTabView.BindSolidsEquipmentKey(automationIdBinding));
                kgEntry.SetBinding(SemanticProperties.DescriptionProperty, ProvideLocalizedBinding("SheetDescription"));
                grdRow.Children.Add(kgEntry);

                var m3Entry = new SheetEntry();
                Grid.SetColumn(m3Entry, 5);
                m3Entry.SetBinding(Entry.TextProperty, new Binding("M3Input"));
                m3Entry.Keyboard = Keyboard.Chat;
                m3Entry.Style = ResolveStaticResource("StandardSheetEntry") as Style;
                m3Entry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsInputVisible", source: OwnerView));
                m3Entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("PumpRecalculateCommand", source: OwnerView));
                grdRow.Children.Add(m3Entry);

                // UnitEntry binds BaseText instead of Entry.Text, and its quantity is a fixed
                // value (Energy here, Volume in column 7) rather than a binding.
                var kwhEntry = new UnitEntry();
                Grid.SetColumn(kwhEntry, 6);
                kwhEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding("KWhInput"));
                kwhEntry.Keyboard = Keyboard.Chat;
                kwhEntry.Style = ResolveStaticResource("StandardSheetEntry") as Style;
                kwhEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsInputVisible", source: OwnerView));
                kwhEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("PumpRecalculateCommand", source: OwnerView));
                kwhEntry.SetValue(UnitEntry.QuantityProperty, global::App.Core.Enums.UnitQuantity.Energy);
                grdRow.Children.Add(kwhEntry);

                var litersEntry = new UnitEntry();
                Grid.SetColumn(litersEntry, 7);
                // The binding path is the single name "L" on the row's data object.
                litersEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding("L"));
                litersEntry.Keyboard = Keyboard.Chat;
                litersEntry.Style = ResolveStaticResource("StandardSheetEntry") as Style;
                litersEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsInputVisible", source: OwnerView));
                litersEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("PumpRecalculateCommand", source: OwnerView));
                litersEntry.SetValue(UnitEntry.QuantityProperty, global::App.Core.Enums.UnitQuantity.Volume);
                grdRow.Children.Add(litersEntry);

                return grdRow;
            }

            /// <summary>
            /// The first candidate whose own Resources dictionary holds the key wins, so a key
            /// defined on RowTemplate shadows the same key on OwnerView; null or non-VisualElement
            /// candidates fail the pattern match and are skipped.
            /// </summary>
            private object ResolveStaticResource(string key)
            {
                foreach (var candidate in new object[] { RowTemplate, TimeCollection, FilterGrid, SummaryGrid, ContainerBorder, BodyGrid, OwnerView })
                {
                    if (candidate is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                }

                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                // With no match, callers' "as Style" casts yield null and the control keeps its
                // default appearance.
                return null;
            }

            private static BindingBase ProvideLocalizedBinding(string key)
            {
                var extension = new LocExtension { Key = key };
                // ProvideValue is called with a null service provider, and the returned
                // BindingBase is applied directly by SetBinding.
                return ((IMarkupExtension<BindingBase>)extension).ProvideValue(null);
            }
        }
    }
}
