using System.Collections.Generic;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs
{
	public class RemarksTabView : ContentView
	{
		public RemarksTabView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			nameScope.RegisterName(StringTable.lm(), this);
			if (StyleId == null)
				StyleId = StringTable.lm();

			SetDynamicResource(BackgroundColorProperty, StringTable.Ft());
			VerticalOptions = LayoutOptions.Fill;
			HorizontalOptions = LayoutOptions.Fill;

			var root = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(new RowDefinition[]
				{
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Star)
				}),
				Padding = new Thickness(8),
				RowSpacing = 8,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill
			};

			var statusLabel = new Label { FontSize = 11 };
			statusLabel.SetBinding(Label.TextProperty, new Binding(StringTable.cR()));
			statusLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fq());

			var statusBorder = new Border
			{
				Style = FindStyle(StringTable.fo()),
				Margin = new Thickness(0),
				Content = statusLabel
			};
			statusBorder.SetBinding(IsVisibleProperty, new Binding(StringTable.cR(), converter: (IValueConverter)FindStaticResource(StringTable.GV())));
			Grid.SetRow(statusBorder, 0);
			root.Children.Add(statusBorder);

			var columns = new Grid
			{
				ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition[]
				{
					new ColumnDefinition(new GridLength(55, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(45, GridUnitType.Star))
				}),
				ColumnSpacing = 8,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill
			};
			Grid.SetRow(columns, 1);

			var firstEditor = CreateEditor(StringTable.cP());
			firstEditor.MinimumHeightRequest = 120;
			var firstSection = CreateSection(StringTable.oK(), StringTable.ok(), StringTable.oL(), firstEditor);
			Grid.SetColumn(firstSection, 0);
			columns.Children.Add(firstSection);

			var rightColumn = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(new RowDefinition[]
				{
					new RowDefinition(GridLength.Star),
					new RowDefinition(GridLength.Star)
				}),
				RowSpacing = 8,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill
			};
			Grid.SetColumn(rightColumn, 1);

			var secondSection = CreateSection(StringTable.ol(), StringTable.oM(), StringTable.om(), CreateEditor(StringTable.bU()));
			Grid.SetRow(secondSection, 0);
			rightColumn.Children.Add(secondSection);

			var thirdSection = CreateSection(StringTable.oN(), StringTable.on(), StringTable.oO(), CreateEditor(StringTable.cp()));
			Grid.SetRow(thirdSection, 1);
			rightColumn.Children.Add(thirdSection);

			columns.Children.Add(rightColumn);
			root.Children.Add(columns);

			Content = root;
		}

		private Border CreateSection(string titleKey, string automationId, string commandPath, Editor editor)
		{
			var header = new Grid
			{
				Padding = new Thickness(10, 0),
				HeightRequest = 26,
				ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition[]
				{
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Auto)
				}),
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill
			};
			header.SetDynamicResource(BackgroundColorProperty, StringTable.FI());
			Grid.SetRow(header, 0);

			var accent = new BoxView
			{
				WidthRequest = 2,
				VerticalOptions = LayoutOptions.Fill,
				Margin = new Thickness(0, 4)
			};
			accent.SetDynamicResource(BoxView.ColorProperty, StringTable.Fu());
			Grid.SetColumn(accent, 0);
			header.Children.Add(accent);

			var title = new Label
			{
				Style = FindStyle(StringTable.fN()),
				Margin = new Thickness(6, 0, 0, 0),
				VerticalOptions = LayoutOptions.Center
			};
			title.SetBinding(Label.TextProperty, Localize(titleKey));
			Grid.SetColumn(title, 1);
			header.Children.Add(title);

			var editButton = new Button
			{
				Style = FindStyle(StringTable.fS()),
				AutomationId = automationId
			};
			editButton.SetBinding(Button.TextProperty, Localize(StringTable.jY()));
			editButton.SetBinding(SemanticProperties.DescriptionProperty, Localize(titleKey));
			editButton.SetBinding(Button.CommandProperty, new Binding(commandPath));
			editButton.SetBinding(IsEnabledProperty, new Binding(StringTable.cQ()));
			editButton.SetBinding(IsVisibleProperty, new Binding(StringTable.cQ()));
			Grid.SetColumn(editButton, 2);
			header.Children.Add(editButton);

			var body = new Grid
			{
				RowDefinitions = new RowDefinitionCollection(new RowDefinition[]
				{
					new RowDefinition(new GridLength(26, GridUnitType.Absolute)),
					new RowDefinition(GridLength.Star)
				}),
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill
			};
			body.Children.Add(header);
			body.Children.Add(editor);

			return new Border
			{
				Style = FindStyle(StringTable.fg()),
				Content = body
			};
		}

		private Editor CreateEditor(string textPath)
		{
			var editor = new Editor
			{
				Style = FindStyle(StringTable.fs()),
				Margin = new Thickness(4)
			};
			editor.SetBinding(Editor.TextProperty, new Binding(textPath));
			editor.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: this));
			Grid.SetRow(editor, 1);
			return editor;
		}

		private BindingBase Localize(string key)
		{
			var extension = new LocExtension { Key = key };
			return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new XamlServiceProvider());
		}

		private Style FindStyle(string key)
		{
			return (Style)FindStaticResource(key);
		}

		private object FindStaticResource(string key)
		{
			if (Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException(key);
		}
	}
}
