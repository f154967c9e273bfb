/*
 * Builds one list row for the well edit page in code: a four-column Grid holding a name entry, a
 * category picker, a value entry and a check box, with a delete-menu behavior attached to the
 * whole row. Bindings created without a source resolve against the row's own BindingContext, while
 * the delete command and category list are bound to BindingPage so they reach the page's
 * ViewModel. Styles come from FindStyle and localized descriptions from Loc.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using Microsoft.Maui.Graphics;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using Resources;

namespace App.Client.Maui.Views;

public partial class WellEditPage : ContentPage, IOverlayContentPage
{
    private sealed partial class WellEditPageBuilder
    {
        /// <summary>列表行：名称 + 分类 + 数值 + 勾选，整行带删除菜单。</summary>
        internal object Build2()
        {
            // The star column gets what the fixed 110+64+32 columns and three 4-unit gaps leave
            // after 4 units of side padding; for example, a 400-wide row gives the name column
            // 400-8-206-12 = 174.
            var row = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(110)),
                    new ColumnDefinition(new GridLength(64)),
                    new ColumnDefinition(new GridLength(32)),
                },
                ColumnSpacing = 4,
                Padding = new Thickness(4, 2),
                MinimumHeightRequest = 32,
                BackgroundColor = Colors.Transparent,
            };

            var deleteMenu = new DeleteRowFlyoutBehavior();
            deleteMenu.SetValue(DeleteRowFlyoutBehavior.MenuTextProperty, StringTable.BGo());
            // The row's context is a list item, so the command is bound explicitly to the page to
            // reach ViewModel.DeleteCommand.
            deleteMenu.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding("ViewModel.DeleteCommand", source: BindingPage));
            row.Behaviors.Add(deleteMenu);

            // With no Grid.Column set, this entry sits in column 0, and its AutomationId follows
            // each item's Name.
            var nameEntry = new Entry();
            nameEntry.SetBinding(Element.AutomationIdProperty, new Binding("Name"));
            nameEntry.SetValue(SemanticProperties.DescriptionProperty, StringTable.LookupString6937());
            nameEntry.SetBinding(Entry.TextProperty, new Binding("Name"));
            nameEntry.SetValue(VisualElement.StyleProperty, FindStyle("EntryXs"));
            row.Children.Add(nameEntry);

            var categoryPicker = new Picker();
            categoryPicker.SetValue(Grid.ColumnProperty, 1);
            categoryPicker.SetValue(Element.AutomationIdProperty, "CboWellEditCat");
            categoryPicker.SetBinding(SemanticProperties.DescriptionProperty, Loc("AX_Bubble_Well_Edit_Category_Label"));
            // Items come from the page's ViewModel, but the selection is written two-way to the
            // row item, so a SelectedCategoryName not present in CategoryNames shows no selection.
            categoryPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("ViewModel.CategoryNames", source: BindingPage));
            categoryPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedCategoryName", BindingMode.TwoWay));
            categoryPicker.SetValue(VisualElement.StyleProperty, FindStyle("PickerXs"));
            row.Children.Add(categoryPicker);

            var valueEntry = new Entry();
            valueEntry.SetValue(Grid.ColumnProperty, 2);
            valueEntry.SetValue(Element.AutomationIdProperty, StringTable.LookupString6939());
            valueEntry.SetBinding(SemanticProperties.DescriptionProperty, Loc(StringTable.Ld()));
            valueEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.EZ()));
            // The keyboard is converted from an invariant string, and the `as` cast sets null if
            // the converter returns anything other than a Keyboard.
            valueEntry.SetValue(Entry.KeyboardProperty, new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
            valueEntry.SetValue(VisualElement.StyleProperty, FindStyle("EntryXs"));
            row.Children.Add(valueEntry);

            var check = new SquareCheck();
            check.SetValue(Grid.ColumnProperty, 3);
            check.SetValue(Element.AutomationIdProperty, StringTable.LookupString6940());
            check.SetValue(SemanticProperties.DescriptionProperty, StringTable.bz());
            check.SetBinding(SquareCheck.IsCheckedProperty, new Binding(StringTable.bz()));
            row.Children.Add(check);

            return row;
        }

        /// <summary>按本地化 key 生成绑定。</summary>
        private BindingBase Loc(string key)
            => ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(new XamlServiceProvider(RootPage));

        /// <summary>先查页面资源，再查应用资源。</summary>
        private Style? FindStyle(string key)
        {
            // A page resource under this key that is not a Style returns null without falling back
            // to application resources.
            if (RootPage.Resources.TryGetValue(key, out var local))
                return local as Style;
            // If Application.Current is null, the comparison with true fails and null is returned.
            return Application.Current?.Resources.TryGetValue(key, out var shared) == true ? shared as Style : null;
        }
    }
}
