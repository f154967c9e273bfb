/*
 * Builds one row of a grid in code, with a 28-unit label column followed by five equal columns of
 * editable entries. Each row value binds two-way through the control's inherited binding context.
 * Style, read-only state, recalculation and the delete command bind explicitly to
 * BindingSourceView. Resources are looked up in the view first and then in the application.
 */
namespace App.Client.Maui.Views.Tabs;

using System.Runtime.CompilerServices;
using global::Resources;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Views;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;

public partial class FenmeRixTabView : ContentView
{
	/// <summary>
	/// Runs the static constructors of these eight types before InitializeComponent, so their type
	/// initialization has finished by the time the component is built.
	/// </summary>
	public FenmeRixTabView() { RuntimeHelpers.RunClassConstructor(typeof(LayoutAnimationBehavior).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(SpinnerEntry).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(NonNullConverter).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(MultiBooleanConverter).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(HasItemsConverter).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(InverseBooleanConverter).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(StringToBoolConverter).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(BlankPromptConverter).TypeHandle); InitializeComponent(); }

	private sealed partial class ContentBuilder
	{
		internal object BuildLayout()
		{
			// Searches BindingSourceView's resources before the application's, so a local key
			// hides an app-wide one. An unknown key returns null, and the style is then set to
			// null.
			object FindRowResource(string key)
			{
				if (BindingSourceView.Resources.TryGetValue(key, out var value))
					return value;
				if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
					return value;
				return null;
			}

			// A new converter parses each string, and the as cast gives null instead of throwing
			// when the result is not a Keyboard.
			Keyboard ParseKeyboard(string value) =>
				new KeyboardTypeConverter().ConvertFromInvariantString(value) as Keyboard;

			// These three bindings name BindingSourceView as their source. The Text bindings do
			// not, so they resolve against the entry's own binding context.
			void ApplyEntryBindings(BindableObject entry)
			{
				entry.SetValue(VisualElement.StyleProperty, FindRowResource(StringTable.fI()));
				entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: BindingSourceView));
				entry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: BindingSourceView));
			}

			UnitEntry CreateUnitEntry(int column, string basePath, string quantity)
			{
				var unitEntry = new UnitEntry();
				unitEntry.SetValue(Grid.ColumnProperty, column);
				unitEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(basePath, BindingMode.TwoWay));
				unitEntry.SetValue(Entry.KeyboardProperty, ParseKeyboard(StringTable.Kc()));
				ApplyEntryBindings(unitEntry);
				unitEntry.SetValue(UnitEntry.QuantityProperty, quantity);
				return unitEntry;
			}

			var grid = new Grid();
			grid.SetValue(VisualElement.StyleProperty, FindRowResource(StringTable.Mf()));
			// A fixed 28-unit column holds the label, then five star columns split the remaining
			// width equally, one for each entry in columns 1 to 5.
			grid.ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(new GridLength(28d, GridUnitType.Absolute)),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star));

			var label = new Label();
			label.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
			label.SetValue(VisualElement.StyleProperty, FindRowResource(StringTable.Mg()));
			var deleteBehavior = new DeleteRowFlyoutBehavior();
			// LocExtension supplies a binding here, which is set on the behavior like any other
			// binding.
			var menuText = ((IMarkupExtension<BindingBase>)new LocExtension { Key = StringTable.aBn() }).ProvideValue(null);
			deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.MenuTextProperty, menuText);
			deleteBehavior.SetBinding(DeleteRowFlyoutBehavior.CommandProperty, new Binding(StringTable.BiF(), source: BindingSourceView));
			label.Behaviors.Add(deleteBehavior);
			grid.Children.Add(label);

			// The first entry sets no keyboard, so it keeps the default, unlike the third entry
			// and the unit entries.
			var firstEntry = new SheetEntry();
			firstEntry.SetValue(Grid.ColumnProperty, 1);
			firstEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.az(), BindingMode.TwoWay));
			ApplyEntryBindings(firstEntry);
			grid.Children.Add(firstEntry);

			grid.Children.Add(CreateUnitEntry(2, StringTable.BJ(), StringTable.lW()));

			var thirdEntry = new SheetEntry();
			thirdEntry.SetValue(Grid.ColumnProperty, 3);
			thirdEntry.SetBinding(Entry.TextProperty, new Binding(StringTable.Bj(), BindingMode.TwoWay));
			thirdEntry.SetValue(Entry.KeyboardProperty, ParseKeyboard(StringTable.Kc()));
			ApplyEntryBindings(thirdEntry);
			grid.Children.Add(thirdEntry);

			grid.Children.Add(CreateUnitEntry(4, StringTable.BK(), StringTable.Os()));
			// In column 5 the same string serves as both the binding path and the quantity.
			grid.Children.Add(CreateUnitEntry(5, StringTable.Bk(), StringTable.Bk()));

			return grid;
		}
	}
}
