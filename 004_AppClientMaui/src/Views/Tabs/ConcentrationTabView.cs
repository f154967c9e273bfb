/*
 * Builds the concentration tab's whole visual tree in code rather than markup. A padded root grid
 * stacks three rows: a warning hint, a row with the premix panel beside the summary panel, and the
 * products panel. Named elements go into one name scope that is shared with the
 * ConcentrationTabBuilder, whose methods supply the row templates for both collection views.
 * Styles are looked up in the view's resources first and then in the application's, and captions
 * are bound through LocExtension. Inside BuildLayout, the name scope must be attached before any
 * SetLocalized call, because each call reads that scope back from the view.
 */
using System.Diagnostics.CodeAnalysis;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Resources;

namespace App.Client.Maui.Views.Tabs;

public partial class ConcentrationTabView : ContentView
{
    /// <summary>
    /// When this method returns, TabHost, PremixCalc, SummaryCalc and ProductsCalc are non-null,
    /// because it assigns all four before building the panels.
    /// </summary>
    [MemberNotNull(nameof(TabHost), nameof(PremixCalc), nameof(SummaryCalc), nameof(ProductsCalc))]
    private void BuildLayout()
    {
        // The builder holds the containers that its template methods and this method both use, so
        // each panel is assembled around the same instances.
        var builder = new ConcentrationTabBuilder
        {
            Owner = this,
            ItemsView = new CollectionView(),
            PremixStack = new VerticalStackLayout(),
            ScrollContainer = new ScrollView(),
            RootGrid = new Grid(),
            ContentBorder = new Border(),
            InnerGrid = new Grid(),
            ProductCollection = new CollectionView(),
            ProductStack = new VerticalStackLayout(),
            ProductScroll = new ScrollView(),
            PanelGrid = new Grid(),
            ProductBorder = new Border(),
            ContentGrid = new Grid(),
            OwnerView = this,
        };
        // The templates are created here, before any collection view is configured, because the
        // later assignments copy these properties into ItemTemplate.
        builder.ItemTemplate = new DataTemplate(builder.BuildLayout);
        builder.ProductTemplate = new DataTemplate(builder.BuildGrid);

        // An existing scope on the view is reused; otherwise a new one is created. The builder and
        // SetLocalized then resolve names against this same scope.
        var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        builder.NameScope = nameScope;
        NameScope.SetNameScope(this, nameScope);
        // The view registers itself in its own scope, alongside the three action buttons below.
        RegisterNamed(nameScope, this, StringTable.lm());

        var premixCalc = new ImageButton();
        var summaryCalc = new ImageButton();
        var productsCalc = new ImageButton();
        RegisterNamed(nameScope, premixCalc, StringTable.lN());
        RegisterNamed(nameScope, summaryCalc, StringTable.ln());
        RegisterNamed(nameScope, productsCalc, StringTable.lO());

        // Assigning the fields at this point satisfies the MemberNotNull contract declared on the
        // method.
        TabHost = this;
        PremixCalc = premixCalc;
        SummaryCalc = summaryCalc;
        ProductsCalc = productsCalc;

        // A dynamic resource reference, unlike a copied value, makes the background follow later
        // changes to that resource entry.
        SetDynamicResource(BackgroundColorProperty, StringTable.Ft());
        VerticalOptions = LayoutOptions.Fill;
        HorizontalOptions = LayoutOptions.Fill;

        // The Auto row takes only the height the warning hint needs, and the rest is split 32:68.
        // For example, if 500 units remain, the middle row gets 160 and the products row 340.
        builder.ContentGrid.RowDefinitions = new RowDefinitionCollection(new[]
        {
            new RowDefinition(GridLength.Auto),
            new RowDefinition(new GridLength(32, GridUnitType.Star)),
            new RowDefinition(new GridLength(68, GridUnitType.Star)),
        });
        builder.ContentGrid.Padding = new Thickness(8);
        builder.ContentGrid.RowSpacing = 8;
        builder.ContentGrid.VerticalOptions = LayoutOptions.Fill;
        builder.ContentGrid.HorizontalOptions = LayoutOptions.Fill;

        // Warning hint
        var warningBorder = new CalculationWarningBorder();
        ApplyStyle(warningBorder, StringTable.fo());
        // The border's hint text and the label's text are bound to the same path, so both always
        // show the same source value.
        warningBorder.SetBinding(CalculationWarningBorder.HintTextProperty, new Binding(StringTable.aA()));
        var warningLabel = new UnitLabel();
        warningLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding(StringTable.aA()));
        warningLabel.SetValue(Label.FontSizeProperty, 11d);
        warningLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fq());
        warningBorder.SetValue(Border.ContentProperty, warningLabel);
        builder.ContentGrid.Add(warningBorder, 0, 0);

        // After the 8 unit gap, the premix and summary panels split the width 55:45. A width of
        // 1008 gives 550 and 450.
        builder.InnerGrid.ColumnDefinitions = new ColumnDefinitionCollection(new[]
        {
            new ColumnDefinition(new GridLength(55, GridUnitType.Star)),
            new ColumnDefinition(new GridLength(45, GridUnitType.Star)),
        });
        builder.InnerGrid.ColumnSpacing = 8;
        builder.InnerGrid.VerticalOptions = LayoutOptions.Fill;
        builder.InnerGrid.HorizontalOptions = LayoutOptions.Fill;

        // Premix panel
        ApplyStyle(builder.ContentBorder, StringTable.fg());
        // Each panel uses the same two-row layout: a fixed header strip over a body that fills the
        // rest.
        builder.RootGrid.RowDefinitions = CreatePanelRows();
        builder.RootGrid.VerticalOptions = LayoutOptions.Fill;
        builder.RootGrid.HorizontalOptions = LayoutOptions.Fill;
        // The premix action button lands in the header's right-hand Auto column.
        builder.RootGrid.Add(CreatePanelHeader(StringTable.lo(), premixCalc, StringTable.lP(), StringTable.lp()), 0, 0);

        builder.ScrollContainer.Orientation = ScrollOrientation.Vertical;
        builder.ScrollContainer.VerticalOptions = LayoutOptions.Fill;
        builder.ScrollContainer.HorizontalOptions = LayoutOptions.Fill;
        // The premix scroll bar uses the platform default, whereas the products scroll bar is
        // forced to Always.
        builder.ScrollContainer.VerticalScrollBarVisibility = ScrollBarVisibility.Default;

        builder.PremixStack.Spacing = 0;
        // The right and bottom padding keep the content clear of the scroll bar and the panel
        // edge.
        builder.PremixStack.Padding = new Thickness(0, 0, 4, 4);
        builder.PremixStack.HorizontalOptions = LayoutOptions.Fill;

        // The four star columns split the width 2:3:3:3, so the first column gets 2/11 of the
        // space left after padding and spacing.
        var premixHeaderGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(new[]
            {
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
            }),
            ColumnSpacing = 6,
            Padding = new Thickness(8, 6, 8, 4),
            HorizontalOptions = LayoutOptions.Fill,
        };
        // Unlike the other headers, this one takes its Text directly instead of through
        // SetLocalized, and it also gets its own background resource.
        var firstColumnHeader = new Label { Text = StringTable.fk(), Padding = new Thickness(8, 4) };
        ApplyStyle(firstColumnHeader, StringTable.fn());
        firstColumnHeader.SetDynamicResource(BackgroundColorProperty, StringTable.FK());
        premixHeaderGrid.Add(firstColumnHeader, 0, 0);
        premixHeaderGrid.Add(CreateColumnHeader(StringTable.lq(), true), 1, 0);
        premixHeaderGrid.Add(CreateColumnHeader(StringTable.lR(), true), 2, 0);
        premixHeaderGrid.Add(CreateColumnHeader(StringTable.lr(), true), 3, 0);
        builder.PremixStack.Children.Add(premixHeaderGrid);
        builder.PremixStack.Children.Add(CreateDivider());

        // The items come from whatever binding PremixMatrixRowsBinding returns for this path. With
        // selection off, the rows are display-only.
        builder.ItemsView.SetBinding(ItemsView.ItemsSourceProperty, PremixMatrixRowsBinding(new BindingExtension { Path = StringTable.lS() }));
        builder.ItemsView.SelectionMode = SelectionMode.None;
        builder.ItemsView.ItemTemplate = builder.ItemTemplate;
        builder.PremixStack.Children.Add(builder.ItemsView);

        // The nesting runs from the inside out: stack in scroller, scroller in body row 1, grid in
        // border, border in the inner grid's left column.
        builder.ScrollContainer.Content = builder.PremixStack;
        builder.RootGrid.Add(builder.ScrollContainer, 0, 1);
        builder.ContentBorder.Content = builder.RootGrid;
        builder.InnerGrid.Add(builder.ContentBorder, 0, 0);

        // Summary panel
        var summaryBorder = new Border();
        ApplyStyle(summaryBorder, StringTable.fg());
        var summaryPanel = new Grid
        {
            RowDefinitions = CreatePanelRows(),
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill,
        };
        summaryPanel.Add(CreatePanelHeader(StringTable.ls(), summaryCalc, StringTable.lT(), StringTable.lt()), 0, 0);

        // There are six equal columns and two Auto rows. Row 0 holds the headers and row 1 the
        // values, so the header in column i labels the value in column i.
        var summaryGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(new[]
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
            }),
            ColumnSpacing = 6,
            Padding = new Thickness(8, 8, 8, 4),
            RowDefinitions = new RowDefinitionCollection(new[]
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            }),
            RowSpacing = 6,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
        };
        summaryGrid.Add(CreateColumnHeader(StringTable.kK(), true), 0, 0);
        summaryGrid.Add(CreateColumnHeader(StringTable.lU(), true), 1, 0);
        summaryGrid.Add(CreateColumnHeader(StringTable.lu(), true), 2, 0);
        summaryGrid.Add(CreateColumnHeader(StringTable.lV(), true), 3, 0);
        summaryGrid.Add(CreateColumnHeader(StringTable.lv(), true), 4, 0);
        summaryGrid.Add(CreateColumnHeader(StringTable.kk(), true), 5, 0);
        // Each value is a read-only UnitEntry bound to its own path, so the summary cannot be
        // edited here.
        summaryGrid.Add(CreateSummaryValue(StringTable.aa()), 0, 1);
        summaryGrid.Add(CreateSummaryValue(StringTable.aB()), 1, 1);
        summaryGrid.Add(CreateSummaryValue(StringTable.ab()), 2, 1);
        summaryGrid.Add(CreateSummaryValue(StringTable.aC()), 3, 1);
        summaryGrid.Add(CreateSummaryValue(StringTable.ac()), 4, 1);
        summaryGrid.Add(CreateSummaryValue(StringTable.aD()), 5, 1);
        summaryPanel.Add(summaryGrid, 0, 1);

        summaryBorder.Content = summaryPanel;
        builder.InnerGrid.Add(summaryBorder, 1, 0);
        // The premix and summary pair occupies the root grid's middle star row.
        builder.ContentGrid.Add(builder.InnerGrid, 0, 1);

        // Products panel
        ApplyStyle(builder.ProductBorder, StringTable.fg());
        builder.PanelGrid.RowDefinitions = CreatePanelRows();
        builder.PanelGrid.VerticalOptions = LayoutOptions.Fill;
        builder.PanelGrid.HorizontalOptions = LayoutOptions.Fill;
        builder.PanelGrid.Add(CreatePanelHeader(StringTable.lw(), productsCalc, StringTable.lX(), StringTable.lx()), 0, 0);

        builder.ProductScroll.Orientation = ScrollOrientation.Vertical;
        builder.ProductScroll.VerticalOptions = LayoutOptions.Fill;
        builder.ProductScroll.HorizontalOptions = LayoutOptions.Fill;
        // Keeping the products scroll bar always visible reserves its width, which the 8 and 12
        // right paddings below leave room for.
        builder.ProductScroll.VerticalScrollBarVisibility = ScrollBarVisibility.Always;
        // The fixed height matches the stacked content: header 32 + divider 1 + list 417 = 450.
        builder.ProductScroll.HeightRequest = 450;

        builder.ProductStack.Spacing = 0;
        builder.ProductStack.Padding = new Thickness(0, 0, 8, 4);
        builder.ProductStack.HorizontalOptions = LayoutOptions.Fill;

        // The first column is a fixed 40 units. The other twelve share the rest by stars totalling
        // 34.5 (10 + 3 + 2.5 + 8×2 + 3), so the 10-star column gets 10/34.5 of it. There are
        // thirteen columns in all, matching the thirteen headers added below.
        var productHeaderGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(new[]
            {
                new ColumnDefinition(new GridLength(40)),
                new ColumnDefinition(new GridLength(10, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2.5, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
            }),
            ColumnSpacing = 6,
            Padding = new Thickness(8, 6, 12, 4),
            HorizontalOptions = LayoutOptions.Fill,
            HeightRequest = 32,
        };
        // Only the first two headers are left-aligned; the other eleven are centered.
        productHeaderGrid.Add(CreateColumnHeader(StringTable.lY(), false), 0, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.ly(), false), 1, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.Lc(), true), 2, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.lZ(), true), 3, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.lz(), true), 4, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.MA(), true), 5, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.Ma(), true), 6, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.MB(), true), 7, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.Mb(), true), 8, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.MC(), true), 9, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.Mc(), true), 10, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.MD(), true), 11, 0);
        productHeaderGrid.Add(CreateColumnHeader(StringTable.Md(), true), 12, 0);
        builder.ProductStack.Children.Add(productHeaderGrid);
        builder.ProductStack.Children.Add(CreateDivider());

        builder.ProductCollection.SetBinding(ItemsView.ItemsSourceProperty, ProductRowsBinding(new BindingExtension { Path = StringTable.ME() }));
        builder.ProductCollection.SelectionMode = SelectionMode.None;
        // A fixed list height gives the CollectionView a bounded viewport inside the outer
        // ScrollView, instead of letting it size to its content.
        builder.ProductCollection.HeightRequest = 417;
        builder.ProductCollection.ItemTemplate = builder.ProductTemplate;
        builder.ProductStack.Children.Add(builder.ProductCollection);

        builder.ProductScroll.Content = builder.ProductStack;
        builder.PanelGrid.Add(builder.ProductScroll, 0, 1);
        builder.ProductBorder.Content = builder.PanelGrid;
        builder.ContentGrid.Add(builder.ProductBorder, 0, 2);

        Content = builder.ContentGrid;
    }

    /// <summary>
    /// The element is findable by name in the scope, and StyleId is set to that name only if
    /// nothing has set it already.
    /// </summary>
    private static void RegisterNamed(INameScope nameScope, Element element, string name)
    {
        nameScope.RegisterName(name, element);
        element.StyleId ??= name;
    }

    /// <summary>
    /// A new collection is returned on every call, because a definition collection cannot be shared
    /// between grids.
    /// </summary>
    private static RowDefinitionCollection CreatePanelRows() =>
        new RowDefinitionCollection(new[]
        {
            new RowDefinition(new GridLength(26)),
            new RowDefinition(GridLength.Star),
        });

    /// <summary>
    /// The three columns hold, in order, a 2-unit accent bar, the caption filling the middle, and
    /// the action button on the right. The same actionTextKey feeds both the accessibility
    /// description and the hover tip, so the two always match.
    /// </summary>
    private Grid CreatePanelHeader(string captionKey, ImageButton actionButton, string automationId, string actionTextKey)
    {
        var header = new Grid
        {
            Padding = new Thickness(10, 0, 6, 0),
            ColumnDefinitions = new ColumnDefinitionCollection(new[]
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
            }),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
        };
        // The header's background and the accent colour are dynamic references, so they track
        // changes to those resource entries.
        header.SetDynamicResource(BackgroundColorProperty, StringTable.FI());

        var accent = new BoxView
        {
            WidthRequest = 2,
            VerticalOptions = LayoutOptions.Fill,
            Margin = new Thickness(0, 4),
        };
        accent.SetDynamicResource(BoxView.ColorProperty, StringTable.Fu());
        header.Add(accent, 0, 0);

        var caption = new Label
        {
            Margin = new Thickness(6, 0, 0, 0),
            VerticalOptions = LayoutOptions.Center,
        };
        SetLocalized(caption, Label.TextProperty, captionKey);
        ApplyStyle(caption, StringTable.fN());
        header.Add(caption, 1, 0);

        ApplyStyle(actionButton, StringTable.fF());
        actionButton.AutomationId = automationId;
        SetLocalized(actionButton, SemanticProperties.DescriptionProperty, actionTextKey);
        // All three action buttons bind Command to the same path, which is resolved against each
        // button's binding context.
        actionButton.SetBinding(ImageButton.CommandProperty, new Binding(StringTable.lQ()));
        SetLocalized(actionButton, HoverTip.TextProperty, actionTextKey);
        actionButton.VerticalOptions = LayoutOptions.Center;
        header.Add(actionButton, 2, 0);

        return header;
    }

    /// <summary>
    /// The label's text is localized and styled with the shared column-header style. The flag only
    /// decides horizontal centering.
    /// </summary>
    private Label CreateColumnHeader(string textKey, bool centered)
    {
        var label = new Label();
        SetLocalized(label, Label.TextProperty, textKey);
        ApplyStyle(label, StringTable.fn());
        if (centered)
            label.HorizontalTextAlignment = TextAlignment.Center;
        return label;
    }

    private UnitEntry CreateSummaryValue(string path)
    {
        var entry = new UnitEntry();
        entry.SetBinding(UnitEntry.BaseTextProperty, new Binding(path));
        // The value is shown through BaseText with a fixed quantity. The field is display-only, so
        // no edits flow back through the binding.
        entry.SetValue(InputView.IsReadOnlyProperty, true);
        ApplyStyle(entry, StringTable.fi());
        // Every summary value is given the same quantity setting.
        entry.SetValue(UnitEntry.QuantityProperty, StringTable.lW());
        return entry;
    }

    private static BoxView CreateDivider()
    {
        // The 1-unit line is inset 8 on each side so it lines up with the header grid's horizontal
        // padding.
        var divider = new BoxView
        {
            HeightRequest = 1,
            Margin = new Thickness(8, 0),
        };
        divider.SetDynamicResource(BoxView.ColorProperty, StringTable.Fo());
        return divider;
    }

    /// <summary>
    /// This recreates the service context that a XAML loader passes to a markup extension: the
    /// target, this view as parent, the property and the view's name scope. LocExtension can then
    /// produce a binding, which is applied so the property follows that binding rather than holding
    /// a fixed string.
    /// </summary>
    private void SetLocalized(BindableObject target, BindableProperty property, string key)
    {
        var serviceProvider = new XamlServiceProvider(this);
        // The name scope is read back from the view. For that reason it must already be attached,
        // which BuildLayout does before its first SetLocalized call.
        var valueTarget = new SimpleValueTargetProvider(new object[] { target, this }, property, new[] { NameScope.GetNameScope(this) }, this);
        serviceProvider.Add(typeof(IReferenceProvider), valueTarget);
        serviceProvider.Add(typeof(IProvideValueTarget), valueTarget);
        var extension = new LocExtension { Key = key };
        // The cast selects the BindingBase-typed ProvideValue overload, so the result can go
        // straight to SetBinding.
        target.SetBinding(property, ((IMarkupExtension<BindingBase>)extension).ProvideValue(serviceProvider));
    }

    /// <summary>
    /// A missing key sets Style to null rather than throwing, so the element keeps its default
    /// appearance.
    /// </summary>
    private void ApplyStyle(BindableObject target, string key) =>
        target.SetValue(VisualElement.StyleProperty, LookupStaticResource(key));

    /// <summary>
    /// Only two dictionaries are searched, the view's own Resources and then the application's. A
    /// key defined in both resolves to the view's entry.
    /// </summary>
    private object? LookupStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        // The property pattern also covers Application.Current being null, for example when no
        // application instance exists; in that case null is returned.
        if (Application.Current is { } application && application.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
