using System.Globalization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;

namespace App.Client.Maui.Views;

public partial class SettingsPage : ContentPage, IOverlayContentPage
{
	public SettingsPage()
	{
		InitializeComponent();
		// Assigning Content here replaces whatever InitializeComponent set, so the page shows only
		// the layout built in code.
		Content = BuildContent();
	}

	private View BuildContent()
	{
		this.SetBinding(TitleProperty, static (SettingsViewModel vm) => vm.DialogTitle);

		var root = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star)
			}
		};
		// Flow direction is set on the root grid, so in right-to-left languages the navigation
		// column moves to the right.
		root.SetBinding(FlowDirectionProperty, static (SettingsViewModel vm) => vm.UiFlowDirection);

		var navigation = BuildNavigation();
		root.Add(navigation, 0, 0);

		var section = BuildMeasurementSection();
		root.Add(section, 1, 0);
		root.Add(BuildGeneralSettingsSection(new SectionKeyEqualsConverter(), "other"), 1, 0);
		root.Add(BuildLanguageAndWitsmlSection(new SectionKeyEqualsConverter(), "witsml"), 1, 0);

		return root;
	}

	private static View BuildNavigation()
	{
		var navigation = new CollectionView
		{
			SelectionMode = SelectionMode.None,
			ItemTemplate = new DataTemplate(() =>
			{
				var item = new Grid { Padding = new Thickness(12, 8) };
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
		return navigation;
	}

	private static View BuildMeasurementSection()
	{
		var section = new VerticalStackLayout { Spacing = 8, Padding = new Thickness(16) };
		// The section is visible only when SelectedSection matches "units". Because of the two-way
		// mode, making it visible also selects "units".
		section.SetBinding(
			IsVisibleProperty,
			static (SettingsViewModel vm) => vm.SelectedSection,
			BindingMode.TwoWay,
			converter: new SectionKeyEqualsConverter(),
			converterParameter: "units");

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
				return name;
			})
		};
		units.SetBinding(ItemsView.ItemsSourceProperty, static (SettingsViewModel vm) => vm.UnitRows);
		section.Add(units);

		return section;
	}

	private static View BuildOption(
		string caption,
		string checkedPath,
		Func<SettingsViewModel, bool> isChecked,
		Action<SettingsViewModel, bool> setChecked)
	{
		var row = new HorizontalStackLayout { Spacing = 6 };

		// The shared group name makes the three measurement options mutually exclusive.
		var radio = new RadioButton { GroupName = "measurement" };
		radio.SetBinding(SemanticProperties.DescriptionProperty, new Binding(caption));
		radio.SetBinding(RadioButton.IsCheckedProperty, new Binding(checkedPath, BindingMode.TwoWay));
		radio.CheckedChanged += (sender, e) =>
		{
			// IsChecked is already bound two-way, so the setter runs only when the view model's
			// value differs from the new state. This keeps a change coming from the view model
			// from being written straight back to it.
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
		/// A null or non-string section gives false unless the parameter is also null. The match
		/// ignores case, so "Units" also shows the section.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> string.Equals(value as string, parameter as string, StringComparison.OrdinalIgnoreCase);

		/// <summary>
		/// Only a true value is written back, setting SelectedSection to the parameter. A false
		/// value leaves the selection unchanged.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is true ? parameter : Binding.DoNothing;
	}
}
