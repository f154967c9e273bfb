/*
 * Builds the visual for one list row: a grid with a fixed-width label column and a star-sized
 * column holding a unit-aware entry, with values bound to the row's data context. The builder
 * keeps references to the surrounding elements so that static resources are resolved from the
 * element outward to the application. BuildContent reads Owner and ContentOwner, so those fields
 * are set before it is called.
 */
namespace App.Client.Maui.Views.Tabs;

using System.Collections.Generic;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using global::Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;

public partial class WellTabView : ContentView
{
	private sealed class ContentBuilder
	{
		public WellTabView Owner;

		public Grid HeaderGrid;

		public Grid ActionGrid;

		public WellTabView ContentOwner;

		public global::Microsoft.Maui.Controls.Internals.INameScope ParentNameScope;

		public Grid BodyGrid;

		public DataTemplate ItemTemplate;

		public CollectionView ListCollection;

		public Grid ItemGrid;

		public Border ListBorder;

		public Grid ContentGrid;

		internal object BuildContent()
		{
			Grid rowGrid = new Grid();
			// The style is looked up first on the new grid itself, then outward through the
			// builder's fields.
			rowGrid.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fO(), rowGrid));
			// Column 0 is a fixed 36 units wide for the label, and column 1 takes all the
			// remaining width.
			rowGrid.ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(new GridLength(36.0, GridUnitType.Absolute)),
				new ColumnDefinition(GridLength.Star));
			rowGrid.ColumnSpacing = 8.0;
			rowGrid.HorizontalOptions = LayoutOptions.Fill;

			Label indexLabel = new Label();
			indexLabel.SetBinding(Label.TextProperty, new Binding(StringTable.aK()));
			indexLabel.FontSize = 10.0;
			indexLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
			indexLabel.HorizontalTextAlignment = TextAlignment.Center;
			indexLabel.VerticalOptions = LayoutOptions.Center;
			rowGrid.Children.Add(indexLabel);

			UnitEntry valueEntry = new UnitEntry();
			valueEntry.SetValue(Grid.ColumnProperty, 1);
			valueEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.Z()));
			valueEntry.SetValue(Entry.KeyboardProperty, new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
			valueEntry.SetValue(VisualElement.StyleProperty, FindStaticResource(StringTable.fI(), valueEntry, rowGrid));
			// The read-only state comes from ContentOwner rather than the row's data context, so
			// every row follows the same owner property.
			valueEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: ContentOwner));
			// This uses the same path as the label's text, passed through a format string, so the
			// automation id follows that value.
			valueEntry.SetBinding(Element.AutomationIdProperty, new Binding(StringTable.aK(), stringFormat: StringTable.BJI()));

			LocExtension descriptionExtension = new LocExtension();
			descriptionExtension.Key = StringTable.nZ();
			// The localization extension yields a binding rather than a fixed string, resolved
			// with Owner as the service provider root.
			BindingBase descriptionBinding = ((IMarkupExtension<BindingBase>)descriptionExtension).ProvideValue(new XamlServiceProvider(Owner));
			valueEntry.SetBinding(SemanticProperties.DescriptionProperty, descriptionBinding);
			valueEntry.SetValue(UnitEntry.QuantityProperty, StringTable.BJi());
			rowGrid.Children.Add(valueEntry);
			return rowGrid;
		}

		/// <summary>
		/// Returns the first match, searching the passed elements in order, then the builder's
		/// fields from the list outward, then the application resources.
		/// </summary>
		private object FindStaticResource(string key, params VisualElement[] innerElements)
		{
			foreach (VisualElement element in innerElements)
			{
				if (element.Resources.TryGetValue(key, out object value))
				{
					return value;
				}
			}

			// Fields that were never assigned are null and are skipped.
			VisualElement[] outerElements = { ListCollection, ItemGrid, ListBorder, ContentGrid, HeaderGrid, ActionGrid, ContentOwner };
			foreach (VisualElement element in outerElements)
			{
				if (element != null && element.Resources.TryGetValue(key, out object value))
				{
					return value;
				}
			}

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
			{
				return appValue;
			}

			// A key with no match anywhere fails, as an unresolved StaticResource does in XAML.
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
