/*
 * Builds a product-entry page in code and binds it to a ProductAdditionViewModel. The layout
 * stacks a caption header, a scrolling list of rows generated from the view model's Rows, a total
 * line and two command buttons. The header and every row take their columns from CreateColumns, so
 * captions line up with row cells. The constructor builds the tree before setting BindingContext.
 * OnAppearing then routes through OnOverlayShownAsync, so the view model's Initialize runs each
 * time the page appears or is shown as an overlay.
 */
using System.Diagnostics.CodeAnalysis;
using App.Client.Maui.Behaviors;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Services;
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Converters;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views;

public class ProductAdditionPage : ContentPage, IOverlayContentPage
{
    /// <summary>
    /// Root of the visual tree. Entry behaviors use it as their binding source to reach the page's
    /// view model from inside row templates.
    /// </summary>
    private Grid ProductAdditionRoot;

    /// <summary>
    /// Bindings declared in InitializeComponent resolve once BindingContext is assigned here.
    /// </summary>
    public ProductAdditionPage(ProductAdditionViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    /// <summary>
    /// Does nothing when BindingContext is not a ProductAdditionViewModel. The query argument is
    /// ignored, and the returned task is already complete.
    /// </summary>
    public Task OnOverlayShownAsync(IDictionary<string, object>? query = null)
    {
        if (BindingContext is ProductAdditionViewModel vm)
            vm.Initialize();
        return Task.CompletedTask;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Ignoring the returned task loses nothing, because it is always already completed.
        OnOverlayShownAsync();
    }

    /// <summary>
    /// Tells nullable analysis that ProductAdditionRoot is non-null after this call, which lets the
    /// constructor compile without warnings.
    /// </summary>
    [MemberNotNull(nameof(ProductAdditionRoot))]
    private void InitializeComponent()
    {
        Title = StringTable.BeL();
        this.SetDynamicResource(VisualElement.BackgroundColorProperty, StringTable.Ft());

        ProductAdditionRoot = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            Padding = new Thickness(16),
            RowSpacing = 10,
            StyleId = nameof(ProductAdditionRoot)
        };

        // Header: hint text and column captions
        var header = new VerticalStackLayout { Spacing = 4 };
        Grid.SetRow(header, 0);

        var hint = new Label { Text = StringTable.Bel(), FontSize = 12 };
        hint.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
        header.Children.Add(hint);

        var captions = new Grid
        {
            ColumnDefinitions = CreateColumns(),
            ColumnSpacing = 6,
            Padding = new Thickness(0, 4)
        };

        var productCaption = CreateCaption(new Label(), 0);
        productCaption.SetBinding(Label.TextProperty, Localized(StringTable.ly()));
        captions.Children.Add(productCaption);

        var secondCaption = CreateCaption(new Label { Text = StringTable.le() }, 1);
        captions.Children.Add(secondCaption);

        var unitCaption = CreateCaption(new Label(), 2);
        unitCaption.SetBinding(Label.TextProperty, Localized(StringTable.Lc()));
        captions.Children.Add(unitCaption);

        var fourthCaption = CreateCaption(new Label(), 3);
        fourthCaption.SetBinding(Label.TextProperty, Localized(StringTable.lZ()));
        captions.Children.Add(fourthCaption);

        var fifthCaption = CreateCaption(new UnitLabel(), 4);
        fifthCaption.SetValue(UnitLabel.BaseTextProperty, StringTable.BeM());
        captions.Children.Add(fifthCaption);

        var sixthCaption = CreateCaption(new UnitLabel(), 5);
        sixthCaption.SetValue(UnitLabel.BaseTextProperty, StringTable.Pj());
        captions.Children.Add(sixthCaption);

        header.Children.Add(captions);
        ProductAdditionRoot.Children.Add(header);

        // Product rows
        var rowsScroll = new ScrollView { Orientation = ScrollOrientation.Vertical };
        Grid.SetRow(rowsScroll, 1);

        var rowsStack = new VerticalStackLayout();
        rowsStack.SetBinding(BindableLayout.ItemsSourceProperty, static (ProductAdditionViewModel vm) => vm.Rows);
        rowsStack.Spacing = 0;
        BindableLayout.SetItemTemplate(rowsStack, new DataTemplate(CreateRowView));
        rowsScroll.Content = rowsStack;
        ProductAdditionRoot.Children.Add(rowsScroll);

        // Total
        var totalGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            Padding = new Thickness(0, 8)
        };
        Grid.SetRow(totalGrid, 2);

        var totalCaption = new UnitLabel { FontSize = 12, VerticalOptions = LayoutOptions.Center };
        totalCaption.SetValue(UnitLabel.BaseTextProperty, StringTable.Bem());
        totalCaption.SetDynamicResource(Label.TextColorProperty, StringTable.Fp());
        totalGrid.Children.Add(totalCaption);

        var totalValue = new UnitLabel { FontAttributes = FontAttributes.Bold, FontSize = 14 };
        Grid.SetColumn(totalValue, 1);
        totalValue.SetBinding(UnitLabel.BaseTextProperty, StringTable.cJ());
        totalValue.SetDynamicResource(Label.TextColorProperty, StringTable.FO());
        totalValue.SetValue(UnitLabel.QuantityProperty, StringTable.lW());
        totalGrid.Children.Add(totalValue);

        ProductAdditionRoot.Children.Add(totalGrid);

        // Actions
        var actions = new HorizontalStackLayout { Spacing = 10, HorizontalOptions = LayoutOptions.End };
        Grid.SetRow(actions, 3);

        var confirmButton = new Button { Text = StringTable.aub(), Style = FindStyle(StringTable.fP()) };
        confirmButton.SetBinding(Button.CommandProperty, StringTable.BDY());
        confirmButton.AutomationId = StringTable.BeN();
        confirmButton.SetBinding(SemanticProperties.DescriptionProperty, Localized(StringTable.auB()));
        actions.Children.Add(confirmButton);

        var cancelButton = new Button { Text = StringTable.Ben(), Style = FindStyle(StringTable.fR()) };
        cancelButton.SetBinding(Button.CommandProperty, StringTable.BeO());
        cancelButton.AutomationId = StringTable.Beo();
        SemanticProperties.SetDescription(cancelButton, StringTable.Ben());
        actions.Children.Add(cancelButton);

        ProductAdditionRoot.Children.Add(actions);

        Content = ProductAdditionRoot;
    }

    /// <summary>
    /// The DataTemplate calls this once per item in Rows. Inside it, each binding's context is that
    /// ProductAdditionRowVm.
    /// </summary>
    private View CreateRowView()
    {
        var row = new Grid
        {
            ColumnDefinitions = CreateColumns(),
            ColumnSpacing = 6,
            Padding = new Thickness(0, 3)
        };

        var product = new Label
        {
            FontSize = 12,
            VerticalOptions = LayoutOptions.Center,
            LineBreakMode = LineBreakMode.TailTruncation
        };
        product.SetBinding(Label.TextProperty, static (ProductAdditionRowVm r) => r.Product);
        row.Children.Add(product);

        var firstEntry = new Entry { Keyboard = ParseKeyboard(), FontSize = 12 };
        Grid.SetColumn(firstEntry, 1);
        firstEntry.SetBinding(Entry.TextProperty, StringTable.cj());
        // AutomationId is built from the row's Product through a format string, which keeps
        // entries in different rows distinguishable.
        firstEntry.SetBinding(Element.AutomationIdProperty, static (ProductAdditionRowVm r) => r.Product, stringFormat: StringTable.LookupString6887());
        SemanticProperties.SetDescription(firstEntry, StringTable.LookupString6888());
        firstEntry.Behaviors.Add(CreateUnfocusedBehavior());
        row.Children.Add(firstEntry);

        var unit = new Label { FontSize = 12, VerticalOptions = LayoutOptions.Center };
        Grid.SetColumn(unit, 2);
        unit.SetBinding(Label.TextProperty, static (ProductAdditionRowVm r) => r.Unit);
        row.Children.Add(unit);

        var secondEntry = new Entry { Keyboard = ParseKeyboard(), FontSize = 12 };
        Grid.SetColumn(secondEntry, 3);
        secondEntry.SetBinding(Entry.TextProperty, StringTable.cK());
        secondEntry.SetBinding(Element.AutomationIdProperty, static (ProductAdditionRowVm r) => r.Product, stringFormat: StringTable.LookupString6890());
        secondEntry.SetBinding(SemanticProperties.DescriptionProperty, Localized(StringTable.lZ()));
        secondEntry.Behaviors.Add(CreateUnfocusedBehavior());
        row.Children.Add(secondEntry);

        var firstAmount = new UnitLabel { FontSize = 12, VerticalOptions = LayoutOptions.Center };
        Grid.SetColumn(firstAmount, 4);
        firstAmount.SetBinding(UnitLabel.BaseTextProperty, StringTable.ck());
        firstAmount.SetValue(UnitLabel.QuantityProperty, StringTable.lW());
        row.Children.Add(firstAmount);

        var secondAmount = new UnitLabel { FontSize = 12, VerticalOptions = LayoutOptions.Center };
        Grid.SetColumn(secondAmount, 5);
        secondAmount.SetBinding(UnitLabel.BaseTextProperty, StringTable.cL());
        secondAmount.SetValue(UnitLabel.QuantityProperty, StringTable.lW());
        row.Children.Add(secondAmount);

        return row;
    }

    private UnfocusedCommandBehavior CreateUnfocusedBehavior()
    {
        var behavior = new UnfocusedCommandBehavior();
        // The source is ProductAdditionRoot, so this path resolves against the page's view model
        // rather than the row item.
        behavior.SetBinding(UnfocusedCommandBehavior.CommandProperty, new Binding(StringTable.LookupString6889(), source: ProductAdditionRoot));
        behavior.SetBinding(UnfocusedCommandBehavior.CommandParameterProperty, new Binding(Binding.SelfPath));
        return behavior;
    }

    /// <summary>
    /// Returning T rather than Label lets callers keep UnitLabel-typed references.
    /// </summary>
    private static T CreateCaption<T>(T label, int column) where T : Label
    {
        Grid.SetColumn(label, column);
        label.FontAttributes = FontAttributes.Bold;
        label.FontSize = 11;
        label.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        return label;
    }

    /// <summary>
    /// Each call returns a fresh collection with identical widths: one star column followed by
    /// fixed widths of 56, 56, 72, 72 and 72.
    /// </summary>
    private static ColumnDefinitionCollection CreateColumns() => new(
        new ColumnDefinition(GridLength.Star),
        new ColumnDefinition(new GridLength(56)),
        new ColumnDefinition(new GridLength(56)),
        new ColumnDefinition(new GridLength(72)),
        new ColumnDefinition(new GridLength(72)),
        new ColumnDefinition(new GridLength(72)));

    /// <summary>
    /// Invokes the localization markup extension from code and returns the binding it would produce
    /// in XAML.
    /// </summary>
    private BindingBase Localized(string key) =>
        ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(new XamlServiceProvider(this));

    /// <summary>
    /// Falls back to Keyboard.Default when the converted value is not a Keyboard.
    /// </summary>
    private static Keyboard ParseKeyboard() =>
        new KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard ?? Keyboard.Default;

    /// <summary>
    /// Returns null when there is no current Application, the key is missing, or the resource is
    /// not a Style.
    /// </summary>
    private static Style? FindStyle(string key) =>
        Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) ? value as Style : null;
}
