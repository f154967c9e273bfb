/*
 * Builds one row of the volume tab in code: a three-column grid holding a name label, a two-way
 * numeric volume entry and a themed decrement button. BuildContent creates the controls, styles
 * them through FindResource, and binds them either to the inherited binding context (Name, Volume,
 * CanDecrement, AdjustCommand, Theme) or explicitly to ContextView (IsSelfReturnTarget,
 * Recalculate and the decrement image sources). FindResource resolves each style key once, at
 * build time, by walking up from Owner and then falling back to application resources.
 */
namespace App.Client.Maui.Views.Tabs {
    using Microsoft.Maui.Controls;

    public partial class VolumeTabView {
        private sealed partial class ContentBuilder {
            /// <summary>
            /// Returns the grid typed as object, so callers must cast it before using it as a view.
            /// Every FindResource call happens here, before the grid is attached anywhere, so style
            /// lookup depends on Owner's current parent chain and not on where the grid ends up.
            /// </summary>
            internal object BuildContent() {
                // The columns are star, 70 and 28 units wide. The 28-unit column holds the 22-unit
                // button plus its 4-unit left margin, leaving 2 units spare. The name column takes
                // whatever width remains.
                var stack = new Microsoft.Maui.Controls.Grid();
                var volumeBorder = new Microsoft.Maui.Controls.Border();
                var volumeLabel = new global::App.Client.Maui.Controls.UnitLabel();
                var volumeEntryBorder = new Microsoft.Maui.Controls.Border();
                var volumeValue = new global::App.Client.Maui.Controls.UnitEntry();
                var decrementBtn = new Microsoft.Maui.Controls.ImageButton();

                ((Microsoft.Maui.Controls.BindableObject)stack).SetValue(Microsoft.Maui.Controls.Grid.ColumnDefinitionsProperty, new Microsoft.Maui.Controls.ColumnDefinitionCollection {
                    new Microsoft.Maui.Controls.ColumnDefinition(Microsoft.Maui.GridLength.Star), 
                    new Microsoft.Maui.Controls.ColumnDefinition(new Microsoft.Maui.GridLength(70, Microsoft.Maui.GridUnitType.Absolute)), 
                    new Microsoft.Maui.Controls.ColumnDefinition(new Microsoft.Maui.GridLength(28, Microsoft.Maui.GridUnitType.Absolute))
                }); 
                ((Microsoft.Maui.Controls.BindableObject)stack).SetValue(Microsoft.Maui.Controls.Grid.ColumnSpacingProperty, 0.0);
                ((Microsoft.Maui.Controls.BindableObject)stack).SetValue(Microsoft.Maui.Controls.View.HorizontalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Fill);
                ((Microsoft.Maui.Controls.BindableObject)stack).SetValue(Microsoft.Maui.Controls.View.VerticalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Fill);
                ((Microsoft.Maui.Controls.BindableObject)stack).SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Microsoft.Maui.Thickness(0.0));

                ((Microsoft.Maui.Controls.BindableObject)volumeBorder).SetValue(Microsoft.Maui.Controls.VisualElement.StyleProperty, FindResource("SheetInputBorderStyle"));
                // Unlike the styles, which FindResource resolves once, SetDynamicResource keeps
                // tracking the key, so the background follows later changes to
                // SurfaceVariantColor.
                volumeBorder.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, "SurfaceVariantColor");
                ((Microsoft.Maui.Controls.BindableObject)volumeLabel).SetBinding(global::App.Client.Maui.Controls.UnitLabel.BaseTextProperty, new Microsoft.Maui.Controls.Binding("Name"));
                ((Microsoft.Maui.Controls.BindableObject)volumeLabel).SetValue(Microsoft.Maui.Controls.Label.FontSizeProperty, 10.0);
                ((Microsoft.Maui.Controls.BindableObject)volumeLabel).SetValue(Microsoft.Maui.Controls.Label.PaddingProperty, new Microsoft.Maui.Thickness(6.0, 0.0));
                ((Microsoft.Maui.Controls.BindableObject)volumeLabel).SetValue(Microsoft.Maui.Controls.View.VerticalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Center);
                // The label has no Grid.Column set, so it lands in column 0, the star column, and
                // TailTruncation cuts long names to fit.
                volumeLabel.SetDynamicResource(Microsoft.Maui.Controls.Label.TextColorProperty, "TextSecondaryColor");
                ((Microsoft.Maui.Controls.BindableObject)volumeLabel).SetValue(Microsoft.Maui.Controls.Label.LineBreakModeProperty, Microsoft.Maui.LineBreakMode.TailTruncation);
                ((Microsoft.Maui.Controls.BindableObject)volumeBorder).SetValue(Microsoft.Maui.Controls.Border.ContentProperty, volumeLabel);
                ((Microsoft.Maui.Controls.Layout)stack).Children.Add(volumeBorder); 

                ((Microsoft.Maui.Controls.BindableObject)volumeEntryBorder).SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
                ((Microsoft.Maui.Controls.BindableObject)volumeEntryBorder).SetValue(Microsoft.Maui.Controls.VisualElement.StyleProperty, FindResource("SheetInputBorderStyle"));
                ((Microsoft.Maui.Controls.BindableObject)volumeEntryBorder).SetValue(Microsoft.Maui.Controls.View.MarginProperty, new Microsoft.Maui.Thickness(-1.0, 0.0, 0.0, 0.0));
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetBinding(global::App.Client.Maui.Controls.UnitEntry.BaseTextProperty, new Microsoft.Maui.Controls.Binding("Volume", Microsoft.Maui.Controls.BindingMode.TwoWay) {
                    UpdateSourceEventName = "PropertyChanged"
                });
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetValue(Microsoft.Maui.Controls.Entry.KeyboardProperty, Microsoft.Maui.Keyboard.Numeric);
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetValue(Microsoft.Maui.Controls.VisualElement.StyleProperty, FindResource("SheetInputEntryStyle"));
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetValue(Microsoft.Maui.Controls.View.HorizontalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Fill);
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetValue(Microsoft.Maui.Controls.Entry.HorizontalTextAlignmentProperty, Microsoft.Maui.TextAlignment.End);
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetBinding(Microsoft.Maui.Controls.InputView.IsReadOnlyProperty, new Microsoft.Maui.Controls.Binding("IsSelfReturnTarget", source: ContextView));
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetBinding(global::App.Client.Maui.Controls.SheetEntry.RecalcCommandProperty, new Microsoft.Maui.Controls.Binding("Recalculate", source: ContextView));
                ((Microsoft.Maui.Controls.BindableObject)volumeValue).SetValue(global::App.Client.Maui.Controls.UnitEntry.QuantityProperty, "Size");
                ((Microsoft.Maui.Controls.BindableObject)volumeEntryBorder).SetValue(Microsoft.Maui.Controls.Border.ContentProperty, volumeValue);
                ((Microsoft.Maui.Controls.Layout)stack).Children.Add(volumeEntryBorder); 

                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 2);
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.VisualElement.StyleProperty, FindResource("SheetActionButtonStyle"));
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.View.MarginProperty, new Microsoft.Maui.Thickness(4.0, 0.0, 0.0, 0.0));
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, 22.0);
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.VisualElement.WidthRequestProperty, 22.0);
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.VisualElement.MinimumHeightRequestProperty, 22.0);
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.VisualElement.MinimumWidthRequestProperty, 22.0);
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetValue(Microsoft.Maui.Controls.View.HorizontalOptionsProperty, Microsoft.Maui.Controls.LayoutOptions.Start);
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetBinding(Microsoft.Maui.Controls.Element.AutomationIdProperty, new Microsoft.Maui.Controls.Binding("Name", stringFormat: "{0}.Decrement"));
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetBinding(global::App.Client.Maui.Controls.HoverTip.TextProperty, new Microsoft.Maui.Controls.Binding("Name"));
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetBinding(Microsoft.Maui.Controls.SemanticProperties.DescriptionProperty, new Microsoft.Maui.Controls.Binding("Name"));
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new Microsoft.Maui.Controls.Binding("CanDecrement"));
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetBinding(Microsoft.Maui.Controls.VisualElement.IsEnabledProperty, new Microsoft.Maui.Controls.Binding("CanDecrement"));
                ((Microsoft.Maui.Controls.BindableObject)decrementBtn).SetBinding(Microsoft.Maui.Controls.ImageButton.CommandProperty, new Microsoft.Maui.Controls.Binding("AdjustCommand"));

                // The Binding has no source, so Theme is read from the button's inherited binding
                // context, not from ContextView. If Theme matches neither "Dark" nor "Light",
                // neither trigger applies and this method sets no Source at all.
                var trigger = new Microsoft.Maui.Controls.DataTrigger(typeof(Microsoft.Maui.Controls.ImageButton)) {
                    Binding = new Microsoft.Maui.Controls.Binding("Theme"),
                    Value = "Dark"
                };
                // The setter's value is a Binding on ContextView, so while the trigger is active
                // the image follows DecrementDarkSource as it changes rather than taking a
                // one-time copy.
                trigger.Setters.Add(new Microsoft.Maui.Controls.Setter {
                    Property = Microsoft.Maui.Controls.ImageButton.SourceProperty,
                    Value = new Microsoft.Maui.Controls.Binding("DecrementDarkSource", source: ContextView)
                });
                // Each setter is added before its trigger is attached to the button.
                decrementBtn.Triggers.Add(trigger);

                // This is the light counterpart of the dark trigger above. The two values are
                // exclusive, so at most one trigger applies at a time.
                var trigger1 = new Microsoft.Maui.Controls.DataTrigger(typeof(Microsoft.Maui.Controls.ImageButton)) {
                    Binding = new Microsoft.Maui.Controls.Binding("Theme"),
                    Value = "Light"
                };
                // While Theme equals "Light", Source is bound to ContextView's
                // DecrementLightSource.
                trigger1.Setters.Add(new Microsoft.Maui.Controls.Setter {
                    Property = Microsoft.Maui.Controls.ImageButton.SourceProperty,
                    Value = new Microsoft.Maui.Controls.Binding("DecrementLightSource", source: ContextView)
                });
                // When a trigger stops matching, MAUI restores the Source value that was in place
                // before it applied.
                decrementBtn.Triggers.Add(trigger1);

                ((Microsoft.Maui.Controls.Layout)stack).Children.Add(decrementBtn);
                // Children were added label, entry, then button. With the entry border's -1 left
                // margin, it overlaps the label border by one unit, and as the later child it
                // draws on top of that edge.
                return stack;
            }

            /// <summary>
            /// Mirrors a static resource lookup, where the nearest definition wins. If the key is
            /// found on both Owner and an ancestor, Owner's value is returned. The value is
            /// returned without type checks, so a wrongly typed entry only fails when SetValue
            /// assigns it as a style.
            /// </summary>
            private object FindResource(string key) {
                // Starts at Owner itself and follows Parent until the root, where Parent is null.
                // If Owner is not yet in a visual tree, only Owner's own resources and the
                // application's are searched.
                for (Microsoft.Maui.Controls.Element element = Owner; element != null; element = element.Parent) {
                    // Only VisualElement ancestors are checked, because Resources is read through
                    // that type. Any other element in the chain is walked past without a lookup.
                    if (element is Microsoft.Maui.Controls.VisualElement visual && visual.Resources.TryGetValue(key, out var value)) {
                        return value;
                    }
                }
                // Application.Current can be null, for example outside a running app, and is
                // checked first. In that case the lookup skips straight to returning null.
                if (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out var appValue)) {
                    return appValue;
                }
                // A missing key yields null, which the callers pass straight to StyleProperty, so
                // that element gets no style from this lookup and nothing throws.
                return null;
            }
        }
    }
}
