/*
 * Builds a tappable border with a centred label and returns the border as the root. Tapping runs a
 * command on BindingSourceView with the current item as its parameter. The text colour and the
 * background both come from one shared converter, fed the source view's Value and the current
 * item.
 */
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView
{
    private sealed partial class ContentBuilder
    {
        internal object BuildContent()
        {
            var tapGesture = new TapGestureRecognizer();
            // The command comes from BindingSourceView, while the parameter binding "." passes the
            // item in the current binding context.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenDialogCommand", source: BindingSourceView));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

            var label = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            label.SetBinding(Label.TextProperty, new Binding("SelectedCountText"));
            // This uses the same converter and inputs as the border's background; only
            // ConverterParameter "1" versus "0" sets the two results apart.
            label.SetBinding(Label.TextColorProperty, new MultiBinding
            {
                Converter = (IMultiValueConverter)Application.Current!.Resources["MudColorModeToBackgroundColorConverter"],
                ConverterParameter = "1",
                Bindings =
                {
                    new Binding("Value", source: BindingSourceView),
                    new Binding(".")
                }
            });

            var border = new Border
            {
                Style = (Style)Application.Current!.Resources["FenmeRixGroupTitleLabelStyle"],
                GestureRecognizers =
                {
                    tapGesture
                }
            };
            border.SetBinding(VisualElement.BackgroundColorProperty, new MultiBinding
            {
                Converter = (IMultiValueConverter)Application.Current!.Resources["MudColorModeToBackgroundColorConverter"],
                ConverterParameter = "0",
                Bindings =
                {
                    new Binding("Value", source: BindingSourceView),
                    new Binding(".")
                }
            });
            border.Content = label;

            return border;
        }
    }
}
