/*
 * Builds the cells of one row in a well-plan grid: a label showing the interval, two UnitEntry
 * fields for planned measured depth and mud weight, and a picker for mud type. Per-item values
 * bind by relative path to the row's binding context. Read-only state and the picker's options
 * bind through __root's BindingContext, so every row follows page-level state. Style, converter
 * and localized description values come from calling markup extensions with a provider from
 * CreateServiceProvider, whose parent chain WithTemplateParents supplies.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;

namespace App.Client.Maui.Views.Tabs
{
	[global::Microsoft.Maui.Controls.Xaml.XamlFilePath("Views/Tabs/WellTabView.xaml")]
	[global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen, Version=10.0.0.0, Culture=neutral, PublicKeyToken=null", "10.0.0.0")]
	public partial class WellTabView : global::Microsoft.Maui.Controls.ContentView
	{
		private sealed partial class eb
		{
			/// <summary>
			/// Each call builds a new Grid with its own controls and returns it as object, so no
			/// row shares controls with another.
			/// </summary>
			internal object ody()
			{
				// A per-row NameScope, attached to the row below and passed to every provider,
				// keeps names inside one row from clashing with names in sibling rows.
				var rowScope = new NameScope();
				var row = new Grid();
				NameScope.SetNameScope(row, rowScope);
				// Star widths split space 5:1:1:2 after padding and spacing; e.g. a 106-wide row
				// loses 4 to padding and 12 to three gaps, leaving 90 split as 50, 10, 10 and 20.
				row.ColumnDefinitions = new ColumnDefinitionCollection(
					new ColumnDefinition(new GridLength(5, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(2, GridUnitType.Star)));
				row.ColumnSpacing = 4;
				// Two units of padding left and right, one above and below.
				row.Padding = new Thickness(2, 1);
				row.HorizontalOptions = LayoutOptions.Fill;

				// No Grid.Column is set here, so the label sits in column 0.
				var intervalLabel = new Label();
				intervalLabel.SetBinding(Label.TextProperty, WellTabView.nhj(new BindingExtension { Path = "Interval" }));
				intervalLabel.FontSize = 10;
				// A dynamic resource, unlike the static styles below, keeps the text color
				// tracking the resource if it is replaced later.
				intervalLabel.SetDynamicResource(Label.TextColorProperty, "MudTextPrimary");
				intervalLabel.VerticalOptions = LayoutOptions.Center;
				row.Children.Add(intervalLabel);

				// The depth field goes in column 1, shows two decimals, and binds its BaseText to
				// the item's PlannedMdFt.
				var depthEntry = new global::App.Client.Maui.Controls.UnitEntry();
				depthEntry.SetValue(global::App.Client.Maui.Controls.UnitEntry.DisplayDecimalPlacesProperty, 2);
				depthEntry.SetValue(Grid.ColumnProperty, 1);
				depthEntry.SetBinding(global::App.Client.Maui.Controls.UnitEntry.BaseTextProperty, WellTabView.nhk(new BindingExtension { Path = "PlannedMdFt" }));
				depthEntry.SetValue(Entry.PlaceholderProperty, "MD");
				depthEntry.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
				depthEntry.SetValue(Entry.FontSizeProperty, 10d);
				// The style is looked up once, at build time; ProvideValue needs the provider's
				// parent chain to find the resource key.
				depthEntry.SetValue(VisualElement.StyleProperty,
					((IMarkupExtension)new StaticResourceExtension { Key = "MudSheetEntry" }).ProvideValue(
						CreateServiceProvider(WithTemplateParents(depthEntry, row), VisualElement.StyleProperty, rowScope, 377, 181, false)));
				// Read-only state comes from the page's binding context, not from the row item.
				depthEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: __root));
				// The automation id is formatted from Interval, so an Interval of 3 gives
				// TabWellPlanMd_3.
				depthEntry.SetBinding(Element.AutomationIdProperty, WellTabView.nhl(new BindingExtension { StringFormat = "TabWellPlanMd_{0}", Path = "Interval" }));
				// LocExtension yields a BindingBase, so its result is bound rather than set, and
				// true requests the namespace-aware type resolver.
				depthEntry.SetBinding(SemanticProperties.DescriptionProperty,
					((IMarkupExtension<BindingBase>)new global::App.Client.Maui.Localization.LocExtension { Key = "Col_MdFt" }).ProvideValue(
						CreateServiceProvider(WithTemplateParents(depthEntry, row), SemanticProperties.DescriptionProperty, rowScope, 378, 112, true)));
				depthEntry.SetValue(global::App.Client.Maui.Controls.UnitEntry.QuantityProperty, "Length");
				row.Children.Add(depthEntry);

				// Mirrors the depth field in column 2, bound to PlannedMwPpg, with its own style,
				// id prefix and description key.
				var weightEntry = new global::App.Client.Maui.Controls.UnitEntry();
				weightEntry.SetValue(global::App.Client.Maui.Controls.UnitEntry.DisplayDecimalPlacesProperty, 2);
				weightEntry.SetValue(Grid.ColumnProperty, 2);
				weightEntry.SetBinding(global::App.Client.Maui.Controls.UnitEntry.BaseTextProperty, WellTabView.nhm(new BindingExtension { Path = "PlannedMwPpg" }));
				weightEntry.SetValue(Entry.PlaceholderProperty, "MW");
				weightEntry.SetValue(Entry.KeyboardProperty, Keyboard.Numeric);
				weightEntry.SetValue(Entry.FontSizeProperty, 10d);
				weightEntry.SetValue(VisualElement.StyleProperty,
					((IMarkupExtension)new StaticResourceExtension { Key = "MudSheetEntry" }).ProvideValue(
						CreateServiceProvider(WithTemplateParents(weightEntry, row), VisualElement.StyleProperty, rowScope, 379, 182, false)));
				weightEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("BindingContext.IsReadOnly", source: __root));
				weightEntry.SetBinding(Element.AutomationIdProperty, WellTabView.nhn(new BindingExtension { StringFormat = "TabWellPlanMw_{0}", Path = "Interval" }));
				weightEntry.SetBinding(SemanticProperties.DescriptionProperty,
					((IMarkupExtension<BindingBase>)new global::App.Client.Maui.Localization.LocExtension { Key = "Col_MwPpg" }).ProvideValue(
						CreateServiceProvider(WithTemplateParents(weightEntry, row), SemanticProperties.DescriptionProperty, rowScope, 380, 112, true)));
				weightEntry.SetValue(global::App.Client.Maui.Controls.UnitEntry.QuantityProperty, "Mud weight");
				row.Children.Add(weightEntry);

				// The options list comes from the page's binding context, while the TwoWay
				// selection writes back to the row item's MudType.
				var mudTypePicker = new Picker();
				mudTypePicker.SetValue(Grid.ColumnProperty, 3);
				mudTypePicker.SetBinding(Picker.ItemsSourceProperty, new Binding("BindingContext.MudTypeOptions", source: __root));
				mudTypePicker.SetBinding(Picker.SelectedItemProperty, WellTabView.nho(new BindingExtension { Mode = BindingMode.TwoWay, Path = "MudType" }));
				mudTypePicker.SetValue(VisualElement.StyleProperty,
					((IMarkupExtension)new StaticResourceExtension { Key = "MudSheetPicker" }).ProvideValue(
						CreateServiceProvider(WithTemplateParents(mudTypePicker, row), VisualElement.StyleProperty, rowScope, 384, 45, false)));
				mudTypePicker.SetValue(Picker.FontSizeProperty, 10d);
				// IsEnabled is IsReadOnly inverted. The converter is resolved with enabledBinding
				// at the head of the parent chain, and its settings are then copied into the
				// Binding applied below.
				var enabledBinding = new BindingExtension { Source = __root, Path = "BindingContext.IsReadOnly" };
				enabledBinding.Converter = (IValueConverter)((IMarkupExtension)new StaticResourceExtension { Key = "InvertedBoolConverter" }).ProvideValue(
					CreateServiceProvider(WithTemplateParents(enabledBinding, mudTypePicker, row), typeof(BindingExtension).GetProperty("Converter"), rowScope, 386, 45, false));
				mudTypePicker.SetBinding(VisualElement.IsEnabledProperty, new Binding(enabledBinding.Path, enabledBinding.Mode, enabledBinding.Converter, enabledBinding.ConverterParameter, enabledBinding.StringFormat, enabledBinding.Source));
				mudTypePicker.SetBinding(Element.AutomationIdProperty, WellTabView.nhp(new BindingExtension { StringFormat = "TabWellPlanType_{0}", Path = "Interval" }));
				mudTypePicker.SetBinding(SemanticProperties.DescriptionProperty,
					((IMarkupExtension<BindingBase>)new global::App.Client.Maui.Localization.LocExtension { Key = "Col_Type" }).ProvideValue(
						CreateServiceProvider(WithTemplateParents(mudTypePicker, row), SemanticProperties.DescriptionProperty, rowScope, 387, 115, true)));
				row.Children.Add(mudTypePicker);

				// The caller receives the finished row with all four cells added.
				return row;
			}

			/// <summary>
			/// Returns the given elements first, then the fixed outer chain ending at __root; e.g.
			/// (depthEntry, row) gives ten entries from depthEntry out to __root, ordered innermost
			/// to outermost.
			/// </summary>
			private object[] WithTemplateParents(params object[] elements)
			{
				var outer = new object[] { dataTemplate4, collectionView4, grid27, border6, grid28, grid29, grid30, __root };
				var all = new object[elements.Length + outer.Length];
				elements.CopyTo(all, 0);
				outer.CopyTo(all, elements.Length);
				return all;
			}

			/// <summary>
			/// Creates a new provider for each markup-extension call, keyed to that call's parents
			/// and target property.
			/// </summary>
			private XamlServiceProvider CreateServiceProvider(object[] parents, object targetProperty, INameScope rowScope, int line, int position, bool withTypeResolver)
			{
				var provider = new XamlServiceProvider(odt);
				// Name lookups search the row's scope before the shared iNameScope.
				var target = new SimpleValueTargetProvider(parents, targetProperty, new INameScope[] { rowScope, iNameScope }, odt);
				// A single target object answers both reference and provide-value-target requests.
				provider.Add(typeof(IReferenceProvider), target);
				provider.Add(typeof(IProvideValueTarget), target);
				// Only the LocExtension calls pass true; the prefix map lets them resolve types
				// from the listed namespaces in this assembly.
				if (withTypeResolver)
				{
					var namespaces = new XmlNamespaceResolver();
					namespaces.Add("__f__", "http://schemas.microsoft.com/dotnet/2021/maui");
					namespaces.Add("__g__", "http://schemas.microsoft.com/dotnet/maui/global");
					namespaces.Add("loc", "clr-namespace:App.Client.Maui.Localization");
					namespaces.Add("", "http://schemas.microsoft.com/dotnet/2021/maui");
					namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
					namespaces.Add("vm", "clr-namespace:App.Client.Maui.ViewModels");
					namespaces.Add("behaviors", "clr-namespace:App.Client.Maui.Behaviors");
					namespaces.Add("controls", "clr-namespace:App.Client.Maui.Controls");
					provider.Add(typeof(IXamlTypeResolver), new XamlTypeResolver(namespaces, typeof(WellTabView).Assembly));
				}
				// The two integers become the XmlLineInfo reported through IXmlLineInfoProvider.
				provider.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(line, position)));
				return provider;
			}
		}
	}
}
