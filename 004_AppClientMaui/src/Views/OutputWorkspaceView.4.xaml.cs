/*
 * Builds the template for one results row: a grid whose first column stretches for the bound
 * section name and whose twelve narrower columns hold right-aligned values. CreateTelemetryRow
 * lays out the columns, then fills columns 1 to 12 through the two helpers. Each helper places a
 * label in a given column and binds it to a property path of the row's binding context. Values
 * with a quantity string use UnitLabel; the others use a plain Label colored by a resource key.
 */
using App.Client.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace App.Client.Maui.Views;

public partial class OutputWorkspaceView : ContentView
{
    /// <summary>
    /// Builds one results row: the section name followed by twelve right-aligned values
    /// in fixed-width columns.
    /// </summary>
    private static object CreateTelemetryRow()
    {
        var grid = new Grid();
        // Thirteen columns: column 0 is star-sized, and columns 1 to 12 have fixed widths so
        // values line up from row to row. The column indices passed below must follow this order;
        // for example, column 9 is 46 wide and holds Ecd.
        grid.ColumnDefinitions = new ColumnDefinitionCollection(
            new ColumnDefinition(GridLength.Star),
            new ColumnDefinition(new GridLength(48d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(54d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(54d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(52d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(46d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(46d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(46d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(54d, GridUnitType.Absolute)),
            new ColumnDefinition(new GridLength(46d, GridUnitType.Absolute)));
        grid.Padding = new Thickness(4d, 2d);
        grid.ColumnSpacing = 2d;

        var section = new Label();
        // The binding paths are relative, so each row reads from whatever object becomes its
        // binding context.
        section.SetBinding(Label.TextProperty, "Section");
        section.FontSize = 11d;
        // A dynamic resource keeps the color tied to the key, so a later change to that resource
        // repaints the label.
        section.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
        // Tail truncation keeps a long name inside the star column instead of crowding the
        // fixed-width columns.
        section.LineBreakMode = LineBreakMode.TailTruncation;
        // No Grid.SetColumn call is made here, so the label stays in the default column 0.
        grid.Children.Add(section);

        grid.Children.Add(CreateUnitValue(1, "LengthFt", "Length"));
        grid.Children.Add(CreateUnitValue(2, "AnnVel", "Velocity"));
        grid.Children.Add(CreateUnitValue(3, "CritVel", "Velocity"));
        grid.Children.Add(CreateUnitValue(4, "CritRate", "Liquid flow rate for drilling"));
        grid.Children.Add(CreatePlainValue(5, "CritRe", "MudCalcText"));
        grid.Children.Add(CreatePlainValue(6, "AnnRe", "MudCalcText"));
        grid.Children.Add(CreateUnitValue(7, "EffVisc", "Viscosity"));
        grid.Children.Add(CreatePlainValue(8, "Flow", "MudTextSecondary"));
        grid.Children.Add(CreateUnitValue(9, "Ecd", "Mud weight"));
        grid.Children.Add(CreatePlainValue(10, "Cci", "MudCalcText"));
        grid.Children.Add(CreateUnitValue(11, "PressureDrop", "Pressure"));
        grid.Children.Add(CreateUnitValue(12, "SlipVel", "Velocity"));

        return grid;
    }

    /// <summary>
    /// Builds a value cell with no quantity; the caller picks the color resource.
    /// </summary>
    private static Label CreatePlainValue(int column, string path, string colorKey)
    {
        var label = new Label();
        Grid.SetColumn(label, column);
        label.SetBinding(Label.TextProperty, path);
        label.FontSize = 11d;
        label.SetDynamicResource(Label.TextColorProperty, colorKey);
        label.HorizontalTextAlignment = TextAlignment.End;
        return label;
    }

    /// <summary>
    /// Binds BaseTextProperty instead of Text and sets the quantity directly; every unit cell uses
    /// the MudCalcText color.
    /// </summary>
    private static UnitLabel CreateUnitValue(int column, string path, string quantity)
    {
        var label = new UnitLabel();
        Grid.SetColumn(label, column);
        label.SetBinding(UnitLabel.BaseTextProperty, path);
        label.FontSize = 11d;
        label.SetDynamicResource(Label.TextColorProperty, "MudCalcText");
        label.HorizontalTextAlignment = TextAlignment.End;
        label.SetValue(UnitLabel.QuantityProperty, quantity);
        return label;
    }
}
