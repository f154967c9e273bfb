/*
 * Builds one summary row in code as a four-column grid: a truncating name label, two UnitLabel
 * value cells for total health and total downed, and a narrow active-operation count. Every
 * binding has no explicit source, so each reads from the binding context the row inherits. Styles
 * are looked up once while the row is built, searching from Owner up its parents and then the
 * application resources.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using App.Client.Maui.Controls;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
	private sealed partial class ContentBuilder
	{
		internal object BuildContent6()
		{
			Grid grid = new Grid();
			// The style is looked up once and set directly, so later changes to that resource do
			// not restyle this grid.
			grid.SetValue(VisualElement.StyleProperty, FindStaticResource("SummaryGridStyle"));
			// The star column gets whatever width the 176 fixed units leave. For example, a
			// 300-wide row minus 8 of horizontal padding gives 292, which leaves 116 for the name.
			grid.ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(70.0, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(70.0, GridUnitType.Absolute)),
				new ColumnDefinition(new GridLength(36.0, GridUnitType.Absolute)));
			grid.Padding = new Thickness(4.0, 3.0);

			// No column is set here, so the label sits in the default column 0.
			Label label = new Label();
			label.SetBinding(Label.TextProperty, new Binding("Name"));
			label.FontSize = 11.0;
			// This is a dynamic resource, so the text colour follows changes to the resource.
			label.SetDynamicResource(Label.TextColorProperty, "SecondaryTextColor");
			label.VerticalTextAlignment = TextAlignment.Center;
			label.Padding = new Thickness(6.0, 0.0);
			label.LineBreakMode = LineBreakMode.TailTruncation;
			grid.Children.Add(label);

			UnitLabel unitLabel = new UnitLabel();
			unitLabel.SetValue(Grid.ColumnProperty, 1);
			unitLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding("TotalHealth"));
			unitLabel.SetValue(VisualElement.StyleProperty, FindStaticResource("OpsHealthValueStyle"));
			// Both value cells use ActiveOperationsCount as their quantity, which is the same
			// value shown as text in column 3.
			unitLabel.SetBinding(UnitLabel.QuantityProperty, new Binding("ActiveOperationsCount"));
			grid.Children.Add(unitLabel);

			UnitLabel unitLabel2 = new UnitLabel();
			unitLabel2.SetValue(Grid.ColumnProperty, 2);
			unitLabel2.SetBinding(UnitLabel.BaseTextProperty, new Binding("TotalDowned"));
			unitLabel2.SetValue(VisualElement.StyleProperty, FindStaticResource("OpsHealthValueStyle"));
			unitLabel2.SetBinding(UnitLabel.QuantityProperty, new Binding("ActiveOperationsCount"));
			grid.Children.Add(unitLabel2);

			UnitLabel unitLabel3 = new UnitLabel();
			unitLabel3.SetValue(Grid.ColumnProperty, 3);
			unitLabel3.SetBinding(UnitLabel.BaseTextProperty, new Binding("ActiveOperationsCount"));
			unitLabel3.SetValue(Label.FontSizeProperty, 10.0);
			unitLabel3.SetDynamicResource(Label.TextColorProperty, "SecondaryTextColor");
			unitLabel3.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
			grid.Children.Add(unitLabel3);
			return grid;
		}

		private object FindStaticResource(string key)
		{
			for (Element element = Owner; element != null; element = element.Parent)
			{
				// The nearest ancestor that holds the key wins. Only VisualElement resources are
				// checked.
				if (element is VisualElement visual && visual.Resources.TryGetValue(key, out object value))
				{
					return value;
				}
			}
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
			{
				return appValue;
			}
			// A missing key throws instead of returning null, so building the row fails outright.
			throw new InvalidOperationException("StaticResource not found for key " + key);
		}
	}
}
