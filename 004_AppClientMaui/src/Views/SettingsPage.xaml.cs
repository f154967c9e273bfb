/*
 * Builds the settings page entirely in code, with every control bound to a SettingsViewModel that
 * the page inherits as its BindingContext. A navigation list on the left writes the picked
 * section's key into SelectedSection. The section views stacked on the right bind IsVisible to
 * that key through SectionKeyEqualsConverter, so the measurement and backup sections show only
 * when their own key is selected. String-path bindings for captions, radio states and commands are
 * resolved by property name at runtime, while the lambda bindings name their view-model properties
 * directly.
 */
using System.Globalization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
	public SettingsPage()
	{
		InitializeComponent();
		// The code-built tree is assigned after InitializeComponent, so it replaces any content
		// the markup set and becomes what the page shows.
		Content = BuildContent();
	}

	private View BuildContent()
	{
		// Bound on the page itself, so the title follows DialogTitle in whatever language the view
		// model currently supplies.
		this.SetBinding(TitleProperty, static (SettingsViewModel vm) => vm.DialogTitle);

		// Two-by-two layout: column 0 sizes to the navigation list and column 1 takes the rest;
		// row 1 sizes to the button bar. Cell (0,1) stays empty.
		var root = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star)
			},
			RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) }
		};
		// FlowDirection set on the root cascades to the children, so a right-to-left value mirrors
		// the grid and moves the navigation list to the other side.
		root.SetBinding(FlowDirectionProperty, static (SettingsViewModel vm) => vm.UiFlowDirection);

		var navigation = BuildNavigation();
		root.Add(navigation, 0, 0);

		var section = BuildMeasurementSection();
		// All sections sit in one scrollable stack, and each builder gets its own converter and
		// key. With "units" selected, only the measurement section is visible among those shown
		// here.
		root.Add(new ScrollView
		{
			Content = new VerticalStackLayout
			{
				section,
				BuildGeneralSettingsSection(new SectionKeyEqualsConverter(), "language"),
				BuildLanguageAndWitsmlSection(new SectionKeyEqualsConverter(), "witsml"),
				BuildBackupSection()
			}
		}, 1, 0);

		var status = new Label();
		status.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.StatusMessage);
		// The status text sits left of Cancel, which sits left of OK, in the bottom-right cell.
		root.Add(new HorizontalStackLayout
		{
			Spacing = 8,
			Padding = new Thickness(16, 8),
			Children = { status, BuildCommandButton(nameof(SettingsViewModel.BtnCancel), nameof(SettingsViewModel.CancelCommand)), BuildCommandButton(nameof(SettingsViewModel.BtnOk), nameof(SettingsViewModel.OkCommand)) }
		}, 1, 1);

		return root;
	}

	private static View BuildNavigation()
	{
		var navigation = new CollectionView
		{
			SelectionMode = SelectionMode.Single,
			ItemTemplate = new DataTemplate(() =>
			{
				var item = new Grid { Padding = new Thickness(12, 8) };
				// The grid, label and indicator of each item all carry the section's Key as their
				// ClassId.
				item.SetBinding(ClassIdProperty, static (NavSectionVm s) => s.Key);

				var label = new Label { VerticalOptions = LayoutOptions.Center };
				label.SetBinding(ClassIdProperty, static (NavSectionVm s) => s.Key);
				label.SetBinding(Label.TextProperty, static (NavSectionVm s) => s.Label);
				item.Add(label);

				var indicator = new BoxView
				{
					WidthRequest = 3,
					HorizontalOptions = LayoutOptions.Start
				};
				indicator.SetBinding(ClassIdProperty, static (NavSectionVm s) => s.Key);
				item.Add(indicator);

				return item;
			})
		};
		navigation.SetBinding(ItemsView.ItemsSourceProperty, static (SettingsViewModel vm) => vm.NavSections);
		// Picking a section shows it.
		navigation.SelectionChanged += (_, e) =>
		{
			// The pattern checks skip the update when the BindingContext is not yet the view
			// model, or when the selection is cleared and FirstOrDefault yields null. Picking an
			// item whose Key is "backup" sets SelectedSection to "backup", which hides the
			// measurement section and shows the backup one.
			if (navigation.BindingContext is SettingsViewModel vm && e.CurrentSelection.FirstOrDefault() is NavSectionVm picked)
				vm.SelectedSection = picked.Key;
		};
		return navigation;
	}

	private static View BuildMeasurementSection()
	{
		var section = new VerticalStackLayout { Spacing = 8, Padding = new Thickness(16) };
		// The section is visible only when SelectedSection matches "units". One-way: only this binding
		// sets IsVisible, and a two-way one reports the converter's DoNothing as a failed binding.
		section.SetBinding(
			IsVisibleProperty,
			static (SettingsViewModel vm) => vm.SelectedSection,
			converter: new SectionKeyEqualsConverter(),
			converterParameter: "units");

		// All three options get GroupName "measurement" in BuildOption, so checking one unchecks
		// the other two.
		section.Add(BuildOption(
			nameof(SettingsViewModel.LblUsOilField),
			nameof(SettingsViewModel.MeasurementUs),
			static (SettingsViewModel vm) => vm.MeasurementUs,
			static (vm, value) => vm.MeasurementUs = value));
		section.Add(BuildOption(
			nameof(SettingsViewModel.LblSi),
			nameof(SettingsViewModel.MeasurementSi),
			static (SettingsViewModel vm) => vm.MeasurementSi,
			static (vm, value) => vm.MeasurementSi = value));
		section.Add(BuildOption(
			nameof(SettingsViewModel.LblCustomized),
			nameof(SettingsViewModel.MeasurementCustom),
			static (SettingsViewModel vm) => vm.MeasurementCustom,
			static (vm, value) => vm.MeasurementCustom = value));

		// Two equal star columns match the two columns of each unit row below, so the Parameters
		// and Unit headings line up over the name and picker.
		var header = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star)
			}
		};
		var parametersLabel = new Label { FontAttributes = FontAttributes.Bold };
		parametersLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblParameters);
		header.Add(parametersLabel, 0, 0);
		var unitLabel = new Label { FontAttributes = FontAttributes.Bold };
		unitLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblUnit);
		header.Add(unitLabel, 1, 0);
		section.Add(header);

		var units = new CollectionView
		{
			SelectionMode = SelectionMode.None,
			ItemTemplate = new DataTemplate(() =>
			{
				var name = new Label { VerticalOptions = LayoutOptions.Center };
				name.SetBinding(Label.TextProperty, static (UnitOptionRowVm row) => row.Name, BindingMode.TwoWay);
				// The row's unit: chosen here under the Customized preset, shown only under the others.
				var unit = new Picker();
				unit.SetBinding(Picker.ItemsSourceProperty, static (UnitOptionRowVm row) => row.UnitChoices);
				// Two-way, so a unit picked by the user is written back to that row's
				// SelectedUnit.
				unit.SetBinding(Picker.SelectedItemProperty, static (UnitOptionRowVm row) => row.SelectedUnit, BindingMode.TwoWay);
				unit.SetBinding(IsEnabledProperty, static (UnitOptionRowVm row) => row.IsEditable);
				var line = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) } };
				line.Add(name, 0, 0);
				line.Add(unit, 1, 0);
				return line;
			})
		};
		units.SetBinding(ItemsView.ItemsSourceProperty, static (SettingsViewModel vm) => vm.UnitRows);
		section.Add(units);

		// Both currency pickers take their choices from view-model lists and write the picked
		// entry back two-way, with the bound caption shown as the picker title.
		var currencySymbol = new Picker();
		currencySymbol.SetBinding(Picker.TitleProperty, static (SettingsViewModel vm) => vm.LblCurrencySymbol);
		currencySymbol.SetBinding(Picker.ItemsSourceProperty, static (SettingsViewModel vm) => vm.CurrencySymbols);
		currencySymbol.SetBinding(Picker.SelectedItemProperty, static (SettingsViewModel vm) => vm.CurrencySymbol, BindingMode.TwoWay);
		section.Add(currencySymbol);
		var currencyFormat = new Picker();
		currencyFormat.SetBinding(Picker.TitleProperty, static (SettingsViewModel vm) => vm.LblCurrencyFormat);
		currencyFormat.SetBinding(Picker.ItemsSourceProperty, static (SettingsViewModel vm) => vm.CurrencyFormats);
		currencyFormat.SetBinding(Picker.SelectedItemProperty, static (SettingsViewModel vm) => vm.CurrencyFormat, BindingMode.TwoWay);
		section.Add(currencyFormat);

		return section;
	}

	/// <summary>Periodic backup, backup now, restore and cloud sync; shown for the "backup" section.</summary>
	private static View BuildBackupSection()
	{
		var periodicBackup = new Switch();
		periodicBackup.SetBinding(Switch.IsToggledProperty, static (SettingsViewModel vm) => vm.EnablePeriodicBackup);
		periodicBackup.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblPeriodicBackup);
		var periodicBackupLabel = new Label { VerticalOptions = LayoutOptions.Center };
		periodicBackupLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblPeriodicBackup);
		var cloudSync = new Switch();
		cloudSync.SetBinding(Switch.IsToggledProperty, static (SettingsViewModel vm) => vm.EnableCloudSync);
		cloudSync.SetBinding(SemanticProperties.DescriptionProperty, static (SettingsViewModel vm) => vm.LblEnableCloudSync);
		var cloudSyncLabel = new Label { VerticalOptions = LayoutOptions.Center };
		cloudSyncLabel.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblEnableCloudSync);
		var cloudSyncHint = new Label();
		cloudSyncHint.SetBinding(Label.TextProperty, static (SettingsViewModel vm) => vm.LblCloudSyncHint);

		var section = new VerticalStackLayout
		{
			Spacing = 8,
			Padding = new Thickness(16),
			Children =
			{
				new HorizontalStackLayout { Spacing = 8, Children = { periodicBackup, periodicBackupLabel } },
				BuildCommandButton(nameof(SettingsViewModel.LblBackupNow), nameof(SettingsViewModel.BackupNowCommand)),
				BuildCommandButton(nameof(SettingsViewModel.LblRestore), nameof(SettingsViewModel.RestoreBackupCommand)),
				new HorizontalStackLayout { Spacing = 8, Children = { cloudSync, cloudSyncLabel } },
				cloudSyncHint
			}
		};
		// The converter compares case-insensitively, so a SelectedSection of "Backup" or "backup"
		// both make this section visible.
		section.SetBinding(IsVisibleProperty, static (SettingsViewModel vm) => vm.SelectedSection,
			converter: new SectionKeyEqualsConverter(), converterParameter: "backup");
		return section;
	}

	/// <summary>
	/// Both paths are property names resolved at runtime against the inherited BindingContext, and
	/// the callers pass nameof so a rename stays in step with the view model.
	/// </summary>
	private static Button BuildCommandButton(string textPath, string commandPath)
	{
		var button = new Button();
		button.SetBinding(Button.TextProperty, new Binding(textPath));
		button.SetBinding(Button.CommandProperty, new Binding(commandPath));
		return button;
	}

	/// <summary>
	/// The caption path feeds both the visible label and the radio's screen-reader description.
	/// </summary>
	private static View BuildOption(
		string caption,
		string checkedPath,
		Func<SettingsViewModel, bool> isChecked,
		Action<SettingsViewModel, bool> setChecked)
	{
		var row = new HorizontalStackLayout { Spacing = 6 };

		var radio = new RadioButton { GroupName = "measurement" };
		radio.SetBinding(SemanticProperties.DescriptionProperty, new Binding(caption));
		radio.SetBinding(RadioButton.IsCheckedProperty, new Binding(checkedPath, BindingMode.TwoWay));
		// The two-way binding and this handler can both fire. Writing only when the view model's
		// value differs prevents redundant sets. For example, checking SI gives e.Value true while
		// MeasurementSi is still false, so it is set; when the binding later pushes true back, the
		// values match and nothing is written.
		radio.CheckedChanged += (sender, e) =>
		{
			if (radio.BindingContext is SettingsViewModel vm && isChecked(vm) != e.Value)
				setChecked(vm, e.Value);
		};
		row.Add(radio);

		var label = new Label { VerticalOptions = LayoutOptions.Center };
		label.SetBinding(Label.TextProperty, new Binding(caption));
		row.Add(label);

		return row;
	}

	private sealed class SectionKeyEqualsConverter : IValueConverter
	{
		/// <summary>
		/// A value or parameter that is not a string becomes null before the comparison. Here the
		/// parameter is always a key such as "units", so a null SelectedSection yields false.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> string.Equals(value as string, parameter as string, StringComparison.OrdinalIgnoreCase);

		/// <summary>
		/// Only a true result maps back to the section key; false leaves SelectedSection untouched
		/// rather than clearing it.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is true ? parameter : Binding.DoNothing;
	}
}
