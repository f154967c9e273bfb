/*
 * Builds the page in code as a four-row grid holding a hint label, an editor in a styled border, a
 * status label and two command-bound buttons, all bound to the view model.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StringTable = Resources.StringTable;

namespace App.Client.Maui.Views;

public class ImportTextPage : ContentPage
{
    public ImportTextPage(ImportTextViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    private void InitializeComponent()
    {
        Title = StringTable.iz();
        SetDynamicResource(BackgroundColorProperty, StringTable.Ft());

        var grid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            Padding = new Thickness(12),
            RowSpacing = 8
        };

        var hintLabel = new Label
        {
            FontSize = 11,
            LineBreakMode = LineBreakMode.WordWrap
        };
        Grid.SetRow(hintLabel, 0);
        hintLabel.SetBinding(Label.TextProperty, new Binding(StringTable.bw()));
        hintLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        grid.Children.Add(hintLabel);

        var editor = new Editor
        {
            AutoSize = EditorAutoSizeOption.TextChanges,
            FontSize = 12,
            Placeholder = StringTable.JA()
        };
        editor.SetBinding(Editor.TextProperty, new Binding(StringTable.bW()));
        editor.SetDynamicResource(Editor.TextColorProperty, StringTable.FJ());
        editor.SetDynamicResource(BackgroundColorProperty, StringTable.FK());

        var editorBorder = new Border
        {
            Style = FindStyle(StringTable.fg()),
            Padding = new Thickness(8),
            Content = editor
        };
        Grid.SetRow(editorBorder, 1);
        grid.Children.Add(editorBorder);

        var statusLabel = new Label
        {
            FontSize = 11
        };
        Grid.SetRow(statusLabel, 2);
        statusLabel.SetBinding(Label.TextProperty, new Binding(StringTable.L()));
        statusLabel.SetDynamicResource(Label.TextColorProperty, StringTable.FX());
        grid.Children.Add(statusLabel);

        var buttonRow = new HorizontalStackLayout
        {
            Spacing = 8
        };
        Grid.SetRow(buttonRow, 3);

        var primaryButton = new Button
        {
            Text = StringTable.Ja(),
            TextColor = Color.FromArgb("#1A1A2E"),
            AutomationId = StringTable.Jb()
        };
        primaryButton.SetBinding(Button.CommandProperty, new Binding(StringTable.JB()));
        primaryButton.SetDynamicResource(BackgroundColorProperty, StringTable.Fu());
        SemanticProperties.SetDescription(primaryButton, StringTable.JC());
        buttonRow.Children.Add(primaryButton);

        var secondaryButton = new Button
        {
            Text = StringTable.Jc(),
            Style = FindStyle(StringTable.fP()),
            AutomationId = StringTable.Jd()
        };
        secondaryButton.SetBinding(Button.CommandProperty, new Binding(StringTable.JD()));
        SemanticProperties.SetDescription(secondaryButton, StringTable.Jc());
        buttonRow.Children.Add(secondaryButton);

        grid.Children.Add(buttonRow);

        Content = grid;
    }

    /// <summary>
    /// Searches only the application-level resource dictionary, not the page's own resources.
    /// </summary>
    private static Style FindStyle(string key) => (Style)Application.Current.Resources[key];
}
