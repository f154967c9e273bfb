/*
 * Builds two MAUI row layouts in code and returns them as plain objects: a tappable bordered row
 * and a two-column grid row. Both rows bind some properties to values on BindingPage and others to
 * the row's own data. Styles and converters come from FindStaticResource, which checks the page's
 * resources before the application's and throws if neither has the key.
 */
using App.Client.Maui.ViewModels;
using App.Client.Maui.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Collections.Generic;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
    private sealed partial class ElementHolder
    {
        /// <summary>
        /// Returns a Border wrapping a single Label. Its background and text colors use the same
        /// multi-value converter with different parameters. In each case the first input is a value
        /// on BindingPage and the second is bound to the row's key.
        /// </summary>
        internal object BuildSettingRow()
        {
            var border = new Border
            {
                Style = (Style)FindStaticResource(StringTable.fD())
            };

            // The page binding is listed before the row's key binding, so the converter receives
            // values in that order. Swapping the Add calls would swap the values it sees.
            var backgroundBinding = new MultiBinding
            {
                Converter = (IMultiValueConverter)FindStaticResource(StringTable.GZ()),
                ConverterParameter = StringTable.BcA()
            };
            backgroundBinding.Bindings.Add(new Binding(StringTable.BIz(), source: BindingPage));
            backgroundBinding.Bindings.Add(CreateNavKeyBinding(new BindingExtension { Path = StringTable.KW() }));
            border.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);

            // The tap command is resolved on BindingPage rather than the row's BindingContext, so
            // every row invokes one page-level command. The key binding supplies the parameter
            // that tells the command which row was tapped.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(StringTable.BiA(), source: BindingPage));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, CreateNavKeyAltBinding(new BindingExtension { Path = StringTable.KW() }));
            border.GestureRecognizers.Add(tap);

            var label = new Label
            {
                FontSize = 12,
                VerticalOptions = LayoutOptions.Center
            };
            label.SetBinding(Label.TextProperty, CreateNavLabelBinding(new BindingExtension { Path = StringTable.aV() }));

            // This reuses the converter from the background binding, so the two colors are
            // computed separately only because the converter parameter differs.
            var textColorBinding = new MultiBinding
            {
                Converter = (IMultiValueConverter)FindStaticResource(StringTable.GZ()),
                ConverterParameter = StringTable.Bca()
            };
            textColorBinding.Bindings.Add(new Binding(StringTable.BIz(), source: BindingPage));
            textColorBinding.Bindings.Add(CreateNavKeyItemBinding(new BindingExtension { Path = StringTable.KW() }));
            label.SetBinding(Label.TextColorProperty, textColorBinding);

            border.Content = label;
            return border;
        }

        /// <summary>
        /// Column 0 takes the remaining width for the name, and column 1 is fixed at 100 units. The
        /// value label and the action button both go into column 1.
        /// </summary>
        internal object BuildButtonRow()
        {
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(100))
                },
                Padding = new Thickness(4, 0),
                MinimumHeightRequest = 28,
                ColumnSpacing = 8
            };

            var nameLabel = new Label
            {
                FontSize = 11,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding(StringTable.BL()));
            nameLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
            grid.Children.Add(nameLabel);

            var valueLabel = new Label
            {
                FontSize = 11,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(Label.TextProperty, new Binding(StringTable.dk()));
            valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
            // The label and the button bind IsVisible to the same path. The label passes that
            // value through a converter and the button uses it as is, so that converter decides
            // whether both can appear together.
            valueLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding(StringTable.dL(), converter: (IValueConverter)FindStaticResource(StringTable.Gt())));
            grid.Children.Add(valueLabel);

            var actionButton = new Button
            {
                FontSize = 11,
                Style = (Style)FindStaticResource(StringTable.fP()),
                Padding = new Thickness(6, 2)
            };
            Grid.SetColumn(actionButton, 1);
            actionButton.SetBinding(Button.TextProperty, new Binding(StringTable.dk()));
            actionButton.SetBinding(VisualElement.IsVisibleProperty, new Binding(StringTable.dL()));
            // As with the tap command, the button's command comes from BindingPage, and a row
            // binding supplies its parameter.
            actionButton.SetBinding(Button.CommandProperty, new Binding(StringTable.LookupString6891(), source: BindingPage));
            actionButton.SetBinding(Button.CommandParameterProperty, CreateUnitRowBinding(new BindingExtension { Path = StringTable.WG() }));
            // AutomationId and the semantic description are both formatted from the row's name
            // path, each with its own format string.
            actionButton.SetBinding(Element.AutomationIdProperty,
                new Binding(StringTable.BL(), stringFormat: StringTable.LookupString6892()));
            actionButton.SetBinding(SemanticProperties.DescriptionProperty,
                new Binding(StringTable.BL(), stringFormat: StringTable.LookupString6893()));
            grid.Children.Add(actionButton);

            return grid;
        }

        /// <summary>
        /// Page resources are checked first, so a page key with the same name hides the
        /// application's entry. A missing key throws when the row is built instead of returning
        /// null. Callers cast the result directly, so a resource of the wrong type throws an
        /// InvalidCastException.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (OwnerPage.Resources.TryGetValue(key, out var value))
                return value;

            // When Application.Current is null, the application dictionary is skipped and the
            // method goes straight to the throw.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
