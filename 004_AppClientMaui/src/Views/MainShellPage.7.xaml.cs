/*
 * Builds one tab item of a tab strip as a styled Border holding a centered Label. The item's
 * background and text colors come from a multi-value converter that receives the root's selected
 * tab together with the item's own Key. Tapping the item runs the root's select-tab command with
 * that Key. Styles and converters are resolved by name, first through a fixed chain of element
 * resource dictionaries and then through the application's resources.
 */
namespace App.Client.Maui.Views;

public partial class MainShellPage : global::Microsoft.Maui.Controls.ContentPage
{
    private sealed partial class bk
    {
        /// <summary>
        /// Each call returns a new Border. Bindings without a source ("Key", "Label") resolve
        /// against the BindingContext the item inherits, while those with source __root go through
        /// the root's BindingContext.
        /// </summary>
        internal object cdf ()
        {
            var tabItem = new global::Microsoft.Maui.Controls.Border();
            var tapGestureRecognizer = new global::Microsoft.Maui.Controls.TapGestureRecognizer();
            var label = new global::Microsoft.Maui.Controls.Label();

            tabItem.SetValue(global::Microsoft.Maui.Controls.VisualElement.StyleProperty, FindResource("MudTabStripItem"));

            // The converter gets two values in this order: the selected tab, then this item's Key.
            // "background" tells it which color to produce. If FindResource finds nothing,
            // Converter is left null.
            var backgroundBinding = new global::Microsoft.Maui.Controls.MultiBinding
            {
                Converter = (global::Microsoft.Maui.Controls.IMultiValueConverter?)FindResource("TabStripAppearanceConverter"),
                ConverterParameter = "background"
            };
            backgroundBinding.Bindings.Add(new global::Microsoft.Maui.Controls.Binding("BindingContext.SelectedTab", source: __root));
            backgroundBinding.Bindings.Add(new global::Microsoft.Maui.Controls.Binding("Key"));
            tabItem.SetBinding(global::Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, backgroundBinding);

            tapGestureRecognizer.SetBinding(global::Microsoft.Maui.Controls.TapGestureRecognizer.CommandProperty, new global::Microsoft.Maui.Controls.Binding("BindingContext.SelectTabCommand", source: __root));
            // The command receives this item's Key as its parameter, the same value the color
            // bindings compare against.
            tapGestureRecognizer.SetBinding(global::Microsoft.Maui.Controls.TapGestureRecognizer.CommandParameterProperty, new global::Microsoft.Maui.Controls.Binding("Key"));
            tabItem.GestureRecognizers.Add(tapGestureRecognizer);

            label.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("Label"));
            label.SetValue(global::Microsoft.Maui.Controls.Label.FontSizeProperty, (global::System.Object)12.0);
            label.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, (global::System.Object)global::Microsoft.Maui.Controls.LayoutOptions.Center);
            label.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, (global::System.Object)global::Microsoft.Maui.Controls.LayoutOptions.Center);

            // This is the same converter and value order as the background, with the parameter
            // switched to "foreground" for the text color.
            var foregroundBinding = new global::Microsoft.Maui.Controls.MultiBinding
            {
                Converter = (global::Microsoft.Maui.Controls.IMultiValueConverter?)FindResource("TabStripAppearanceConverter"),
                ConverterParameter = "foreground"
            };
            foregroundBinding.Bindings.Add(new global::Microsoft.Maui.Controls.Binding("BindingContext.SelectedTab", source: __root));
            foregroundBinding.Bindings.Add(new global::Microsoft.Maui.Controls.Binding("Key"));
            label.SetBinding(global::Microsoft.Maui.Controls.Label.TextColorProperty, foregroundBinding);

            tabItem.SetValue(global::Microsoft.Maui.Controls.Border.ContentProperty, label);
            return tabItem;
        }

        private object? FindResource(string key)
        {
            // Dictionaries are searched in array order and the first match wins, so a key defined
            // on horizontalStackLayout1 shadows the same key on __root. Null entries are skipped.
            var elements = new global::Microsoft.Maui.Controls.VisualElement?[] { horizontalStackLayout1, scrollView, grid13, grid27, grid28, grid30, __root };
            foreach (var element in elements)
            {
                if (element != null && element.Resources.TryGetValue(key, out var value))
                    return value;
            }

            // If Application.Current is null or lacks the key, the lookup returns null.
            var appResources = global::Microsoft.Maui.Controls.Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out var appValue))
                return appValue;

            return null;
        }
    }
}
