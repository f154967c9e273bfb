/*
 * Builds the salt table page entirely in code. It lays out a title, a filter row (two pickers and
 * a numeric entry), two summary labels, a horizontally scrolling table and an action button. The
 * pickers' selections and the entry's text use plain string-path bindings, and the pickers'
 * selections write back two-way. Option lists and table cells use getter-only typed bindings from
 * the static helpers. The header row and every item row share one column layout so their cells
 * line up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Converters;
using App.Client.Maui.ViewModels;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views
{
	public class SaltTablePage : ContentPage
	{
		public SaltTablePage (SaltTableViewModel vm)
		{
			// The view is built before the view model is assigned, so every binding resolves once
			// the context is set.
			InitializeComponent();
			BindingContext = vm;
		}

		private void InitializeComponent()
		{
			Title = StringTable.LZ();
			SetDynamicResource(BackgroundColorProperty, StringTable.Ft());

			var root = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Star),
					new RowDefinition(GridLength.Auto)),
				Padding = new Thickness(12),
				RowSpacing = 8
			};

			var header = new Label { Text = StringTable.LZ(), FontSize = 18, FontAttributes = FontAttributes.Bold };
			Grid.SetRow(header, 0);
			header.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
			root.Children.Add(header);

			var filters = new Grid
			{
				ColumnDefinitions = new ColumnDefinitionCollection(
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(new GridLength(240)),
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(new GridLength(160)),
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(new GridLength(120))),
				ColumnSpacing = 8
			};
			Grid.SetRow(filters, 1);

			var saltLabel = new Label { Text = StringTable.Lz(), VerticalOptions = LayoutOptions.Center };
			saltLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
			filters.Children.Add(saltLabel);

			var saltPicker = new Picker();
			Grid.SetColumn(saltPicker, 1);
			saltPicker.SetBinding(Picker.ItemsSourceProperty, BindSaltOptions());
			saltPicker.SetBinding(Picker.SelectedItemProperty, new Binding(StringTable.cT(), BindingMode.TwoWay));
			saltPicker.Style = FindStyle(StringTable.fL());
			saltPicker.AutomationId = StringTable.la();
			SemanticProperties.SetDescription(saltPicker, StringTable.Lz());
			filters.Children.Add(saltPicker);

			var lookupLabel = new Label { Text = StringTable.lB(), VerticalOptions = LayoutOptions.Center };
			Grid.SetColumn(lookupLabel, 2);
			lookupLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
			filters.Children.Add(lookupLabel);

			var lookupPicker = new Picker();
			Grid.SetColumn(lookupPicker, 3);
			lookupPicker.SetBinding(Picker.ItemsSourceProperty, BindLookupOptions());
			lookupPicker.SetBinding(Picker.SelectedItemProperty, new Binding(StringTable.ct(), BindingMode.TwoWay));
			lookupPicker.Style = FindStyle(StringTable.fL());
			lookupPicker.AutomationId = StringTable.lC();
			SemanticProperties.SetDescription(lookupPicker, StringTable.lB());
			filters.Children.Add(lookupPicker);

			var valueLabel = new Label { Text = StringTable.Z(), VerticalOptions = LayoutOptions.Center };
			Grid.SetColumn(valueLabel, 4);
			valueLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
			filters.Children.Add(valueLabel);

			var valueEntry = new Entry();
			Grid.SetColumn(valueEntry, 5);
			valueEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.cU()));
			valueEntry.Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard;
			valueEntry.Style = FindStyle(StringTable.fI());
			valueEntry.AutomationId = StringTable.lc();
			SemanticProperties.SetDescription(valueEntry, StringTable.lD());
			filters.Children.Add(valueEntry);

			root.Children.Add(filters);

			var summary = new VerticalStackLayout { Spacing = 2 };
			Grid.SetRow(summary, 2);

			var summaryTitle = new Label { FontSize = 13, FontAttributes = FontAttributes.Bold };
			summaryTitle.SetBinding(Label.TextProperty, new Binding(StringTable.cu()));
			summaryTitle.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
			summaryTitle.AutomationId = StringTable.ld();
			summary.Children.Add(summaryTitle);

			var summaryDetail = new Label { FontSize = 11 };
			summaryDetail.SetBinding(Label.TextProperty, new Binding(StringTable.cV()));
			summaryDetail.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
			summary.Children.Add(summaryDetail);

			root.Children.Add(summary);

			var tableBorder = new Border();
			Grid.SetRow(tableBorder, 3);
			tableBorder.Style = FindStyle(StringTable.fg());
			tableBorder.Padding = new Thickness(4);

			var scroll = new ScrollView { Orientation = ScrollOrientation.Horizontal };
			var table = new VerticalStackLayout { Spacing = 0, MinimumWidthRequest = 760 };

			var headerRow = new Grid
			{
				ColumnDefinitions = CreateTableColumns(),
				Padding = new Thickness(6, 6),
				ColumnSpacing = 4
			};
			headerRow.SetDynamicResource(BackgroundColorProperty, StringTable.FI());
			AddHeaderCell(headerRow, 0, StringTable.lE());
			AddHeaderCell(headerRow, 1, StringTable.le());
			AddHeaderCell(headerRow, 2, StringTable.lF());
			AddHeaderCell(headerRow, 3, StringTable.lf());
			AddHeaderCell(headerRow, 4, StringTable.lG());
			AddHeaderCell(headerRow, 5, StringTable.lg());
			AddHeaderCell(headerRow, 6, StringTable.lH());
			table.Children.Add(headerRow);

			var rows = new CollectionView();
			rows.SetBinding(ItemsView.ItemsSourceProperty, BindRows());
			rows.SelectionMode = SelectionMode.None;
			rows.ItemTemplate = new DataTemplate(BuildRowTemplate);
			table.Children.Add(rows);

			scroll.Content = table;
			tableBorder.Content = scroll;
			root.Children.Add(tableBorder);

			var actionButton = new Button();
			Grid.SetRow(actionButton, 4);
			actionButton.Text = StringTable.Jc();
			actionButton.SetBinding(Button.CommandProperty, new Binding(StringTable.JD()));
			actionButton.Style = FindStyle(StringTable.fP());
			actionButton.HorizontalOptions = LayoutOptions.Start;
			actionButton.AutomationId = StringTable.lI();
			SemanticProperties.SetDescription(actionButton, StringTable.Jc());
			root.Children.Add(actionButton);

			Content = root;
		}

		private void AddHeaderCell(Grid grid, int column, string text)
		{
			var label = new Label();
			Grid.SetColumn(label, column);
			label.Text = text;
			label.Style = FindStyle(StringTable.fn());
			grid.Children.Add(label);
		}

		/// <summary>
		/// Page-level resources are checked before application-wide ones. A missing key, or a value
		/// that is not a Style, gives null, which leaves the control's default style.
		/// </summary>
		private Style FindStyle(string key)
		{
			if (Resources.TryGetValue(key, out var local))
				return local as Style;
			var app = Application.Current;
			if (app != null && app.Resources.TryGetValue(key, out var shared))
				return shared as Style;
			return null;
		}

		/// <summary>
		/// Fixed widths sum to 750, plus six gaps of 4 gives 774, so the table scrolls sideways on
		/// narrow screens.
		/// </summary>
		private static ColumnDefinitionCollection CreateTableColumns()
		{
			return new ColumnDefinitionCollection(
				new ColumnDefinition(new GridLength(80)),
				new ColumnDefinition(new GridLength(90)),
				new ColumnDefinition(new GridLength(90)),
				new ColumnDefinition(new GridLength(130)),
				new ColumnDefinition(new GridLength(130)),
				new ColumnDefinition(new GridLength(110)),
				new ColumnDefinition(new GridLength(120)));
		}

		/// <summary>
		/// The item template calls this for each row it creates, and the cell bindings resolve
		/// against that row's item.
		/// </summary>
		private static object BuildRowTemplate()
		{
			var row = new Grid
			{
				ColumnDefinitions = CreateTableColumns(),
				Padding = new Thickness(6, 3),
				ColumnSpacing = 4
			};
			AddValueCell(row, 0, BindWtPercent());
			AddValueCell(row, 1, BindSg());
			AddValueCell(row, 2, BindDensityPpg());
			AddValueCell(row, 3, BindChlorides());
			AddValueCell(row, 4, BindSaltMgPerL());
			AddValueCell(row, 5, BindSaltLbPerBbl());
			AddValueCell(row, 6, BindWaterBblPerBbl());
			return row;
		}

		private static void AddValueCell(Grid grid, int column, BindingBase binding)
		{
			var label = new Label();
			Grid.SetColumn(label, column);
			label.SetBinding(Label.TextProperty, binding);
			label.FontSize = 12;
			label.SetDynamicResource(Label.TextColorProperty, StringTable.FJ());
			grid.Children.Add(label);
		}

		/// <summary>
		/// The setter is null, so these bindings cannot write back. The single handler entry
		/// watches the source itself for changes to the named property.
		/// </summary>
		private static BindingBase Bind<TSource, TProperty>(Func<TSource, TProperty> getter, string path)
		{
			Action<TSource, TProperty> setter = null;
			return new TypedBinding<TSource, TProperty>(
				source => (getter(source), true),
				setter,
				new[] { new Tuple<Func<TSource, object>, string>(source => source, path) });
		}

		internal static BindingBase BindSaltOptions()
			=> Bind<SaltTableViewModel, IReadOnlyList<string>>(vm => vm.SaltOptions, StringTable.lA());

		internal static BindingBase BindLookupOptions()
			=> Bind<SaltTableViewModel, IReadOnlyList<string>>(vm => vm.LookupOptions, StringTable.lb());

		internal static BindingBase BindRows()
			=> Bind<SaltTableViewModel, ObservableCollection<SaltTableRowVm>>(vm => vm.Rows, StringTable.lh());

		internal static BindingBase BindWtPercent()
			=> Bind<SaltTableRowVm, string>(row => row.WtPercent, StringTable.li());

		internal static BindingBase BindSg()
			=> Bind<SaltTableRowVm, string>(row => row.Sg, StringTable.lJ());

		internal static BindingBase BindDensityPpg()
			=> Bind<SaltTableRowVm, string>(row => row.DensityPpg, StringTable.lj());

		internal static BindingBase BindChlorides()
			=> Bind<SaltTableRowVm, string>(row => row.ChloridesMgPerL, StringTable.lK());

		internal static BindingBase BindSaltMgPerL()
			=> Bind<SaltTableRowVm, string>(row => row.SaltMgPerL, StringTable.lk());

		internal static BindingBase BindSaltLbPerBbl()
			=> Bind<SaltTableRowVm, string>(row => row.SaltLbPerBbl, StringTable.lL());

		internal static BindingBase BindWaterBblPerBbl()
			=> Bind<SaltTableRowVm, string>(row => row.WaterBblPerBbl, StringTable.ll());
	}
}
