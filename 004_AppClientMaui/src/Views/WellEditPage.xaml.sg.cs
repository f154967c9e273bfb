/*
 * Builds one tappable cell in code: a Border holding a centered Label. The Border's background and
 * the Label's text color both come from the same multi-value converter, fed a value bound on
 * BindingPage plus a value read from the binding path StringTable.WG(). A tap runs a command bound
 * on BindingPage, with that same path as its parameter. FindStaticResource resolves each resource
 * key for the builder.
 */
using global::Microsoft.Maui.Controls;
using global::Microsoft.Maui.Controls.Internals;
using global::Microsoft.Maui.Controls.Xaml;
using global::System;
using global::System.Collections.Generic;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views
{
    public partial class WellEditPage : global::Microsoft.Maui.Controls.ContentPage, global::App.Client.Maui.Services.IOverlayContentPage
    {
        private sealed partial class WellEditPageBuilder
        {
            internal object Build()
            {
                var border = new Border();
                var label = new Label();
                var tapGesture = new TapGestureRecognizer();
                // Gives the new Border its own name scope.
                NameScope.SetNameScope(border, new NameScope());

                // Throws KeyNotFoundException if no searched element and no application resource
                // holds this key.
                border.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fd()));

                // The background and text-color bindings share the converter and the BindingPage
                // input and differ only in ConverterParameter, which tells the converter which of
                // the two uses it serves.
                var backgroundBinding = new MultiBinding();
                backgroundBinding.Converter = (IMultiValueConverter)FindStaticResource(StringTable.Gy());
                backgroundBinding.ConverterParameter = StringTable.BcA();
                backgroundBinding.Bindings.Add(new Binding(StringTable.BDz(), source: BindingPage));
                backgroundBinding.Bindings.Add(WellEditPage.CreateStringBinding(new BindingExtension { Path = StringTable.WG() }));
                border.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);

                // The command comes from BindingPage, while the parameter binds to the
                // StringTable.WG() path.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(StringTable.BdA(), source: BindingPage));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, WellEditPage.CreatePassthroughBinding(new BindingExtension { Path = StringTable.WG() }));
                border.GestureRecognizers.Add(tapGesture);

                label.SetBinding(Label.TextProperty, WellEditPage.CreateValueBinding(new BindingExtension { Path = StringTable.WG() }));
                label.FontSize = 12d;
                label.HorizontalOptions = LayoutOptions.Center;
                label.VerticalOptions = LayoutOptions.Center;

                var textColorBinding = new MultiBinding();
                textColorBinding.Converter = (IMultiValueConverter)FindStaticResource(StringTable.Gy());
                textColorBinding.ConverterParameter = StringTable.Bca();
                textColorBinding.Bindings.Add(new Binding(StringTable.BDz(), source: BindingPage));
                textColorBinding.Bindings.Add(WellEditPage.CreateFormattedStringBinding(new BindingExtension { Path = StringTable.WG() }));
                label.SetBinding(Label.TextColorProperty, textColorBinding);

                // The Label is the Border's only child, so the whole bordered area takes the tap.
                border.Content = label;
                return border;
            }

            private object FindStaticResource(string key)
            {
                // Array order is lookup precedence: the first non-null element whose own Resources
                // hold the key wins, and null elements are skipped.
                foreach (var element in new VisualElement[] { HeaderStack, OuterGrid, MiddleGrid, day, BindingPage })
                {
                    if (element != null && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }
                // Application resources are searched only after every listed element misses.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }
                throw new KeyNotFoundException(key);
            }
        }
    }
}
