/*
 * Builds in code one data row of the volume sheet: a grid holding a centred title label, three
 * text entries, a unit picker and a delete-row behaviour. Per-row values (Title, X, Base, Unit and
 * one more field) bind to the row's inherited binding context. Commands, the read-only flag and
 * the unit list bind to ContextView as an explicit source. Styles and the converter are fetched by
 * key through FindStaticResource, which searches from ContextView outward before falling back to
 * application resources.
 */
namespace App.Client.Maui.Views.Tabs;

public partial class VolumeTabView : global::Microsoft.Maui.Controls.ContentView
{
	private sealed partial class ContentBuilder
	{
		internal object BuildRow()
		{
			// The 28-unit column is fixed and the other four share what is left at 6:2:2:4. For a
			// 300-wide row, taking off 8 of right padding, 28 fixed and 4 gaps of 6 leaves 240, so
			// the star columns get about 102.9, 34.3, 34.3 and 68.6.
			var rowGrid = new global::Microsoft.Maui.Controls.Grid
			{
				Style = (global::Microsoft.Maui.Controls.Style)FindStaticResource("RowGrid"),
				ColumnDefinitions = new global::Microsoft.Maui.Controls.ColumnDefinitionCollection{new global::Microsoft.Maui.Controls.ColumnDefinition { Width = new global::Microsoft.Maui.GridLength(28, global::Microsoft.Maui.GridUnitType.Absolute) }, new global::Microsoft.Maui.Controls.ColumnDefinition { Width = new global::Microsoft.Maui.GridLength(6, global::Microsoft.Maui.GridUnitType.Star) }, new global::Microsoft.Maui.Controls.ColumnDefinition { Width = new global::Microsoft.Maui.GridLength(2, global::Microsoft.Maui.GridUnitType.Star) }, new global::Microsoft.Maui.Controls.ColumnDefinition { Width = new global::Microsoft.Maui.GridLength(2, global::Microsoft.Maui.GridUnitType.Star) }, new global::Microsoft.Maui.Controls.ColumnDefinition { Width = new global::Microsoft.Maui.GridLength(4, global::Microsoft.Maui.GridUnitType.Star) }},
				ColumnSpacing = 6,
				Padding = new global::Microsoft.Maui.Thickness(0, 0, 8, 0),
				HorizontalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Fill,
				HeightRequest = 34,
				Margin = new global::Microsoft.Maui.Thickness(0)
			};

			var deleteRowBehavior = new global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior();
			// The localization extension is asked for a BindingBase, so the menu text is a binding
			// rather than a one-time string. It is given a service provider built around Owner.
			deleteRowBehavior.SetBinding(global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior.MenuTextProperty, ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension<global::Microsoft.Maui.Controls.BindingBase>)new global::App.Client.Maui.Localization.LocExtension { Key = "Survey_DeleteRow" }).ProvideValue(new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider(Owner)));
			// An explicit source is needed because RemoveRowCommand lives on ContextView and not
			// on the row's own data.
			deleteRowBehavior.SetBinding(global::App.Client.Maui.Behaviors.DeleteRowFlyoutBehavior.CommandProperty, new global::Microsoft.Maui.Controls.Binding("RemoveRowCommand", source: ContextView));
			rowGrid.Behaviors.Add(deleteRowBehavior);

			// No column is set, so the label stays in column 0, the 28-unit fixed column.
			var titleLabel = new global::Microsoft.Maui.Controls.Label
			{
				FontSize = 10,
				HorizontalTextAlignment = global::Microsoft.Maui.TextAlignment.Center,
				VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Fill,
				HorizontalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Fill,
				BackgroundColor = global::Microsoft.Maui.Graphics.Colors.Transparent,
				Padding = new global::Microsoft.Maui.Thickness(0, 4)
			};
			// This binding has no source, so it resolves against the binding context the grid
			// passes down to its children.
			titleLabel.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("Title"));
			titleLabel.SetDynamicResource(global::Microsoft.Maui.Controls.Label.TextColorProperty, "On_SurfaceVariant");
			rowGrid.Children.Add(titleLabel);

			var xEntry = new global::App.Client.Maui.Controls.SheetEntry
			{
				Style = (global::Microsoft.Maui.Controls.Style)FindStaticResource("SheetEntry")
			};
			global::Microsoft.Maui.Controls.Grid.SetColumn(xEntry, 1);
			// Two-way, so edits are written back to X. Read-only state and the recalc command come
			// from ContextView, so every row shares one flag and one command.
			xEntry.SetBinding(global::Microsoft.Maui.Controls.Entry.TextProperty, new global::Microsoft.Maui.Controls.Binding("X", global::Microsoft.Maui.Controls.BindingMode.TwoWay) { UpdateSourceEventName = "" });
			xEntry.SetBinding(global::Microsoft.Maui.Controls.InputView.IsReadOnlyProperty, new global::Microsoft.Maui.Controls.Binding("XReadOnly", source: ContextView));
			xEntry.SetBinding(global::App.Client.Maui.Controls.SheetEntry.RecalcCommandProperty, new global::Microsoft.Maui.Controls.Binding("RecalcCommand", source: ContextView));
			rowGrid.Children.Add(xEntry);

			var baseEntry = new global::App.Client.Maui.Controls.UnitEntry
			{
				Keyboard = global::Microsoft.Maui.Keyboard.Numeric,
				Style = (global::Microsoft.Maui.Controls.Style)FindStaticResource("SheetEntry"),
				Quantity = "Length"
			};
			global::Microsoft.Maui.Controls.Grid.SetColumn(baseEntry, 2);
			baseEntry.SetBinding(global::App.Client.Maui.Controls.UnitEntry.BaseTextProperty, new global::Microsoft.Maui.Controls.Binding("Base", global::Microsoft.Maui.Controls.BindingMode.TwoWay) { UpdateSourceEventName = "" });
			baseEntry.SetBinding(global::Microsoft.Maui.Controls.InputView.IsReadOnlyProperty, new global::Microsoft.Maui.Controls.Binding("XReadOnly", source: ContextView));
			baseEntry.SetBinding(global::App.Client.Maui.Controls.SheetEntry.RecalcCommandProperty, new global::Microsoft.Maui.Controls.Binding("RecalcCommand", source: ContextView));
			rowGrid.Children.Add(baseEntry);

			var secondEntry = new global::App.Client.Maui.Controls.UnitEntry
			{
				Keyboard = global::Microsoft.Maui.Keyboard.Numeric,
				Style = (global::Microsoft.Maui.Controls.Style)FindStaticResource("SheetEntry"),
				Quantity = global::Resources.StringTable.tW()
			};
			global::Microsoft.Maui.Controls.Grid.SetColumn(secondEntry, 3);
			// Both the quantity and this binding path come from the string table, so the bound
			// field name cannot be read here.
			secondEntry.SetBinding(global::App.Client.Maui.Controls.UnitEntry.BaseTextProperty, new global::Microsoft.Maui.Controls.Binding(global::Resources.StringTable.bl(), global::Microsoft.Maui.Controls.BindingMode.TwoWay) { UpdateSourceEventName = "" });
			secondEntry.SetBinding(global::Microsoft.Maui.Controls.InputView.IsReadOnlyProperty, new global::Microsoft.Maui.Controls.Binding("XReadOnly", source: ContextView));
			secondEntry.SetBinding(global::App.Client.Maui.Controls.SheetEntry.RecalcCommandProperty, new global::Microsoft.Maui.Controls.Binding("RecalcCommand", source: ContextView));
			rowGrid.Children.Add(secondEntry);

			var unitPicker = new global::Microsoft.Maui.Controls.Picker
			{
				Style = (global::Microsoft.Maui.Controls.Style)FindStaticResource("PickerStyle"),
				FontSize = 11
			};
			global::Microsoft.Maui.Controls.Grid.SetColumn(unitPicker, 4);
			unitPicker.SetBinding(global::Microsoft.Maui.Controls.Picker.ItemsSourceProperty, new global::Microsoft.Maui.Controls.Binding("Units", source: ContextView));
			// Two-way, so choosing a unit writes it back to the row. The choices come from Units
			// on ContextView.
			unitPicker.SetBinding(global::Microsoft.Maui.Controls.Picker.SelectedItemProperty, new global::Microsoft.Maui.Controls.Binding("Unit", global::Microsoft.Maui.Controls.BindingMode.TwoWay));
			// Enabled state is XReadOnly passed through the converter stored under
			// InverseBoolConv.
			unitPicker.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsEnabledProperty, new global::Microsoft.Maui.Controls.Binding("XReadOnly", converter: (global::Microsoft.Maui.Controls.IValueConverter)FindStaticResource("InverseBoolConv"), source: ContextView));
			rowGrid.Children.Add(unitPicker);

			return rowGrid;
		}

		/// <summary>
		/// Searches for a resource by key, starting at ContextView and walking up the Parent chain.
		/// The first VisualElement whose Resources holds the key wins, so a nearer element
		/// overrides an ancestor. Returns null if neither the chain nor the application has the
		/// key, and the casts at the call sites then pass that null through.
		/// </summary>
		private object FindStaticResource(string key)
		{
			for (global::Microsoft.Maui.Controls.Element element = ContextView; element != null; element = element.Parent)
			{
				if (element is global::Microsoft.Maui.Controls.VisualElement visual && visual.Resources.TryGetValue(key, out var value))
					return value;
			}
			// The application's resources are checked only after the whole parent chain has
			// failed, and only when Application.Current is not null.
			if (global::Microsoft.Maui.Controls.Application.Current is { } application && application.Resources.TryGetValue(key, out var applicationValue))
				return applicationValue;
			return null;
		}
	}
}
