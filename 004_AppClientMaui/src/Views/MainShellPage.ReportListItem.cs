/*
 * Builds, in code, the visual tree for one report row. The row hides itself when its item's
 * IsMatch is false. It carries a context menu of export and delete actions. It shows a bordered
 * card with a date line and a depth line. The card background, the accent bar's visibility and
 * both label colours depend on whether the row is the selected report. Those properties all go
 * through CreateSelectionBinding, which pairs the page's SelectedReportId with the row's Id and
 * passes both to a converter that FindStaticResource looks up in page resources, then application
 * resources.
 */
using System;
using System.Globalization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;

namespace App.Client.Maui.Views;

public partial class MainShellPage : ContentPage
{
    /// <summary>
    /// Each call returns a new, independent row. Path-only bindings resolve against the row's
    /// inherited BindingContext, so the item must expose IsMatch, Id, DateTimeLine and
    /// ReportDepthLine.
    /// </summary>
    private Grid CreateReportListItem()
    {
        var root = new Grid
        {
            Padding = new Thickness(6, 2),
            MinimumHeightRequest = 58
        };
        // A non-matching row stays in the layout but is hidden.
        root.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMatch"));

        var menu = new MenuFlyout();
        menu.Add(CreateReportMenuItem("Menu_ExportReportExcel", OnReportExportExcelClicked));
        menu.Add(CreateReportMenuItem("Menu_ExportReportPdf", OnReportExportPdfClicked));
        menu.Add(CreateReportMenuItem("Menu_ExportReportFile", OnReportExportFileClicked));
        menu.Add(new MenuFlyoutSeparator());
        menu.Add(CreateReportMenuItem("Menu_DeleteReport", OnReportDeleteClicked));
        // The flyout sits on the outer grid, so it opens from the padding around the card as well
        // as from the card.
        FlyoutBase.SetContextFlyout(root, menu);

        var border = new Border
        {
            Style = FindStaticResource("MudReportListItem") as Style
        };
        border.SetBinding(VisualElement.BackgroundColorProperty, CreateSelectionBinding("ReportItemBackgroundConverter"));

        var content = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(3, GridUnitType.Absolute)),
                new ColumnDefinition(GridLength.Star)
            },
            Padding = new Thickness(10, 9)
        };

        var accent = new BoxView { WidthRequest = 3 };
        Grid.SetColumn(accent, 0);
        accent.SetDynamicResource(BoxView.ColorProperty, "MudAccent");
        // The bar shows only when the converter reports that the selected id matches this row's
        // Id.
        accent.SetBinding(VisualElement.IsVisibleProperty, CreateSelectionBinding("GuidEqualsConverter"));
        content.Children.Add(accent);

        var lines = new VerticalStackLayout { Spacing = 5 };
        Grid.SetColumn(lines, 1);

        var dateLabel = new Label { FontSize = 11 };
        dateLabel.SetBinding(Label.TextProperty, new Binding("DateTimeLine"));
        dateLabel.SetBinding(Label.TextColorProperty, CreateSelectionBinding("ReportItemDateColorConverter"));
        lines.Children.Add(dateLabel);

        var depthLabel = new UnitLabel
        {
            FontSize = 12,
            FontAttributes = FontAttributes.Bold
        };
        depthLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("ReportDepthLine"));
        depthLabel.SetBinding(Label.TextColorProperty, CreateSelectionBinding("ReportItemTitleColorConverter"));
        lines.Children.Add(depthLabel);

        content.Children.Add(lines);
        border.Content = content;
        root.Children.Add(border);
        return root;
    }

    private static MenuFlyoutItem CreateReportMenuItem(string textKey, EventHandler clicked)
    {
        var item = new MenuFlyoutItem();
        // LocExtension is used outside XAML by asking it directly for a binding, which then drives
        // the menu item's Text.
        var text = ((IMarkupExtension<BindingBase>)new LocExtension { Key = textKey }).ProvideValue(null!);
        item.SetBinding(MenuItem.TextProperty, text);
        item.Clicked += clicked;
        return item;
    }

    /// <summary>
    /// Reads the selection from the page's own BindingContext rather than the item's, so every row
    /// re-converts whenever SelectedReportId changes. The row's Id is bound beside it and goes to
    /// the converter as its parameter.
    /// </summary>
    private MultiBinding CreateSelectionBinding(string converterKey)
    {
        return new MultiBinding
        {
            Bindings = { new Binding("BindingContext.SelectedReportId", source: this), new Binding("Id") },
            Converter = new SelectionConverter(FindStaticResource(converterKey) as IValueConverter)
        };
    }

    /// <summary>Calls the row converter with the selected id as value and the row's Id as parameter.</summary>
    private sealed class SelectionConverter(IValueConverter? converter) : IMultiValueConverter
    {
        /// <summary>
        /// If the converter key was not found, the converter is null and every bound property
        /// receives null.
        /// </summary>
        public object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture) =>
            converter?.Convert(values[0], targetType, values[1], culture);

        /// <summary>
        /// These bindings only flow from the data to the view, so converting back is not supported.
        /// </summary>
        public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }

    private object? FindStaticResource(string key)
    {
        // Page resources are checked first, so a page-level key shadows an application-level key
        // with the same name.
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
