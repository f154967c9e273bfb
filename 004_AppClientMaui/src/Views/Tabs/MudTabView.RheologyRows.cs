/*
 * Builds one data row for a rheology grid: a caption in the first column, then four entries, each
 * bound to one sample value of the row's own binding context. Settings shared by all rows (height,
 * read-only state, the recalculate command) bind to this view's BindingContext through source:
 * this. Per-row values (Label, Quantity, S0–S3, Key, IsCalculated) bind to the context the row
 * inherits. Styles are looked up first in this view's resources, then in the application's.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using App.Client.Maui.Controls;
using App.Client.Maui.Services;

namespace App.Client.Maui.Views.Tabs;

public partial class MudTabView : ContentView
{
	/// <summary>
	/// Columns are sized 2:3:3:3:3, so the caption gets 2/14 of the width and each sample entry
	/// gets 3/14.
	/// </summary>
	private Grid CreateRheologySampleRow()
	{
		var row = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(3, GridUnitType.Star))
			},
			ColumnSpacing = 6,
			Style = FindStyle("MudTabDataRow")
		};
		// Binding to this view rather than to the row's context lets every row follow one shared
		// RowHeight.
		row.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding("BindingContext.RowHeight", source: this));
		row.HorizontalOptions = LayoutOptions.Fill;

		var caption = new UnitLabel();
		caption.SetBinding(UnitLabel.BaseTextProperty, new Binding("Label"));
		caption.FontSize = 10;
		caption.SetDynamicResource(Label.TextColorProperty, "MudTextSecondary");
		caption.VerticalOptions = LayoutOptions.Center;
		caption.SetBinding(UnitLabel.QuantityProperty, new Binding("Quantity"));
		caption.SetValue(UnitLabel.IsCaptionProperty, true);
		row.Children.Add(caption);

		// Column 0 holds the caption, so the samples go in columns 1 to 4 and bind to S0 to S3.
		row.Children.Add(CreateSampleEntry(1, "S0", "TabMudRheology_{0}_Sample1"));
		row.Children.Add(CreateSampleEntry(2, "S1", "TabMudRheology_{0}_Sample2"));
		row.Children.Add(CreateSampleEntry(3, "S2", "TabMudRheology_{0}_Sample3"));
		row.Children.Add(CreateSampleEntry(4, "S3", "TabMudRheology_{0}_Sample4"));

		return row;

		UnitEntry CreateSampleEntry(int column, string valuePath, string automationIdFormat)
		{
			var entry = new UnitEntry();
			entry.SetValue(Grid.ColumnProperty, column);
			entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(valuePath));
			entry.FontSize = 11;
			entry.Style = FindStyle("MudTabEntry");
			entry.SetBinding(VisualElement.HeightRequestProperty, new Binding("BindingContext.RowHeight", source: this));
			entry.SetBinding(VisualElement.MinimumHeightRequestProperty, new Binding("BindingContext.RowHeight", source: this));
			entry.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: this));
			entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding("BindingContext.RecalculateCommand", source: this));
			// The format inserts the row's Key, so for a Key of "Yield" the first entry's
			// AutomationId becomes "TabMudRheology_Yield_Sample1".
			entry.SetBinding(Element.AutomationIdProperty, new Binding("Key", stringFormat: automationIdFormat));
			// Read out as the caption shows it, in the display unit.
			entry.SetBinding(SemanticProperties.DescriptionProperty, new Binding(nameof(Label.Text), source: caption));
			entry.SetBinding(UnitEntry.QuantityProperty, new Binding("Quantity"));
			// When the row's IsCalculated matches "True", the entry becomes read-only and takes
			// the MudCalcBg and MudCalcText colours.
			entry.Triggers.Add(new DataTrigger(typeof(SheetEntry))
			{
				Binding = new Binding("IsCalculated"),
				Value = "True",
				Setters =
				{
					new Setter { Property = InputView.IsReadOnlyProperty, Value = true },
					new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("MudCalcBg") },
					new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource("MudCalcText") }
				}
			});
			return entry;
		}

		// Returns null when neither dictionary holds the key or the value found is not a Style.
		Style FindStyle(string key)
		{
			if (Resources.TryGetValue(key, out var value))
				return value as Style;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value as Style;
			return null;
		}
	}
}
