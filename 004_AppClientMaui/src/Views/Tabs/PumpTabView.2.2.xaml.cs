/*
 * Builds the pump tab's visual tree in code as a three-column body grid. The left column holds a
 * warning and two unit entries above a scrollable matrix, the middle column holds an equipment
 * table with add and remove actions, and the right column holds a time-distribution list.
 * BuildLayout fills a ContentBuilder with the containers and templates that it and the builder's
 * template loaders share, sets up the name scope, assembles each column from the inside out, and
 * assigns the finished body grid as Content. Small helpers produce star columns, two-column input
 * rows, accented section bars and column header labels. Text arrives through Localized bindings,
 * styles and converters through application-level static resources, and colours through dynamic
 * resources.
 */
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using StringTable = global::Resources.StringTable;

namespace App.Client.Maui.Views.Tabs;

public partial class PumpTabView : ContentView
{
    /// <summary>
    /// BuildLayout sets this to builder.OwnerView, which is this same view. The null! initializers
    /// mean none of these three fields holds an element until BuildLayout has run.
    /// </summary>
    private PumpTabView contentHost = null!;
    /// <summary>
    /// BuildLayout creates this button anew on each call and registers it in the name scope, so a
    /// lookup by its name through the scope finds this instance.
    /// </summary>
    private ImageButton iconButton = null!;
    private Button equipmentMenuButton = null!;

    /// <summary>
    /// Each container is completed before it is added to its parent, and the body grid becomes
    /// Content only at the very end.
    /// </summary>
    private void BuildLayout()
    {
        // Owner and OwnerView are both this view. The ItemTemplate, RowTemplate and EntryTemplate
        // entries get loader methods of the builder further down, so any element those loaders
        // need must be stored on the builder.
        var builder = new ContentBuilder
        {
            Owner = this,
            ItemTemplate = new DataTemplate(),
            Collection = new CollectionView(),
            StackLayout = new VerticalStackLayout(),
            Scroll = new ScrollView(),
            RootGrid = new Grid(),
            HeaderBorder = new Border(),
            HeaderGrid = new Grid(),
            RowTemplate = new DataTemplate(),
            TimeCollection = new CollectionView(),
            FilterGrid = new Grid(),
            SummaryGrid = new Grid(),
            ContainerBorder = new Border(),
            EntryTemplate = new DataTemplate(),
            EntryCollection = new CollectionView(),
            ContentStack = new VerticalStackLayout(),
            EntryScroll = new ScrollView(),
            ActionGrid = new Grid(),
            BorderFrame = new Border(),
            BodyGrid = new Grid(),
            OwnerView = this,
        };

        // Reuses a name scope that is already attached to the view, or else creates one. Attaching
        // it lets names registered below be found from this view.
        builder.NameScope = NameScope.GetNameScope(builder.OwnerView) ?? new NameScope();
        NameScope.SetNameScope(builder.OwnerView, builder.NameScope);
        // MAUI's NameScope rejects a name registered twice in one scope, so each RegisterName call
        // here uses its own string.
        builder.NameScope.RegisterName(StringTable.lm(), builder.OwnerView);

        iconButton = new ImageButton();
        builder.NameScope.RegisterName(StringTable.OQ(), iconButton);
        equipmentMenuButton = new Button();
        builder.NameScope.RegisterName(StringTable.Oq(), equipmentMenuButton);
        contentHost = builder.OwnerView;

        // A dynamic resource keeps the background in step with later changes to that resource
        // entry. A static lookup, as ApplyStyle uses, is read only once.
        SetDynamicResource(BackgroundColorProperty, StringTable.Ft());
        VerticalOptions = LayoutOptions.Fill;
        HorizontalOptions = LayoutOptions.Fill;

        var body = builder.BodyGrid;
        // The weights add up to 100, so they act as percentages of the width that remains. With a
        // 1000-wide view, 8 padding per side and two gaps of 8 leave 968, which splits into about
        // 348.5, 396.9 and 222.6.
        body.ColumnDefinitions = new ColumnDefinitionCollection(Star(36), Star(41), Star(23));
        body.Padding = new Thickness(8);
        body.ColumnSpacing = 8;
        body.VerticalOptions = LayoutOptions.Fill;
        body.HorizontalOptions = LayoutOptions.Fill;

        // Left column: warning, inputs and pump matrix
        var header = builder.HeaderGrid;
        Grid.SetColumn(header, 0);
        // Rows 0 to 2 size to their content: the warning and the two input rows. Row 3 is a star
        // row, so the matrix border below takes all the height that is left.
        header.RowDefinitions = new RowDefinitionCollection(
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Star));
        header.RowSpacing = 6;
        header.VerticalOptions = LayoutOptions.Fill;
        header.HorizontalOptions = LayoutOptions.Fill;

        var warningBorder = new CalculationWarningBorder();
        Grid.SetRow(warningBorder, 0);
        ApplyStyle(warningBorder, StringTable.fo());
        // The border and the label inside it bind the same path against the inherited
        // BindingContext, so the hint text and the shown text come from one source value.
        warningBorder.SetBinding(CalculationWarningBorder.HintTextProperty, new Binding(StringTable.aA()));
        var warningLabel = new UnitLabel();
        warningLabel.SetBinding(UnitLabel.BaseTextProperty, new Binding(StringTable.aA()));
        warningLabel.FontSize = 11;
        warningLabel.SetDynamicResource(Label.TextColorProperty, StringTable.Fq());
        warningLabel.LineBreakMode = LineBreakMode.WordWrap;
        warningBorder.Content = warningLabel;
        header.Children.Add(warningBorder);

        // CreateInputRow puts the row in header row 1. The label stays in column 0 (30%) by
        // default, and the entry moves to column 1 (70%).
        var firstRow = CreateInputRow(1);
        var firstLabel = new Label();
        firstLabel.SetBinding(Label.TextProperty, Localized(StringTable.OR()));
        ApplyStyle(firstLabel, StringTable.fm());
        firstLabel.VerticalOptions = LayoutOptions.Center;
        firstRow.Children.Add(firstLabel);
        var firstEntry = new UnitEntry();
        Grid.SetColumn(firstEntry, 1);
        firstEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.cM()));
        // The keyboard comes from a string, as XAML would give it. The "as Keyboard" cast yields
        // null if the converter returns anything else.
        firstEntry.SetValue(InputView.KeyboardProperty,
            new Microsoft.Maui.Converters.KeyboardTypeConverter().ConvertFromInvariantString(StringTable.Kc()) as Keyboard);
        ApplyStyle(firstEntry, StringTable.fI());
        // Setting the source to OwnerView makes this path resolve against the view itself, not the
        // BindingContext. The same holds for the recalc command on the next line.
        firstEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding(StringTable.nS(), source: builder.OwnerView));
        firstEntry.SetBinding(SheetEntry.RecalcCommandProperty, new Binding(StringTable.Or(), source: builder.OwnerView));
        // The quantity is set once as a plain string value, not bound, so it stays fixed for the
        // entry's lifetime.
        firstEntry.SetValue(UnitEntry.QuantityProperty, StringTable.Bk());
        firstRow.Children.Add(firstEntry);
        header.Children.Add(firstRow);

        var secondRow = CreateInputRow(2);
        var secondLabel = new Label();
        secondLabel.SetBinding(Label.TextProperty, Localized(StringTable.OS()));
        ApplyStyle(secondLabel, StringTable.fm());
        secondLabel.VerticalOptions = LayoutOptions.Center;
        secondRow.Children.Add(secondLabel);
        var secondEntry = new UnitEntry();
        Grid.SetColumn(secondEntry, 1);
        secondEntry.SetBinding(UnitEntry.BaseTextProperty, new Binding(StringTable.cl()));
        // The second entry is always read-only, while the first entry's read-only state follows a
        // binding on the view.
        secondEntry.IsReadOnly = true;
        ApplyStyle(secondEntry, StringTable.fi());
        secondEntry.SetValue(UnitEntry.QuantityProperty, StringTable.Os());
        secondRow.Children.Add(secondEntry);
        header.Children.Add(secondRow);

        // Row 3 is the header's star row, so this border stretches to fill the rest of the left
        // column.
        Grid.SetRow(builder.HeaderBorder, 3);
        ApplyStyle(builder.HeaderBorder, StringTable.fg());
        // A fixed 26-unit row for the section bar, then a star row for the scrolling matrix. The
        // time column uses the same split below.
        builder.RootGrid.RowDefinitions = new RowDefinitionCollection(
            new RowDefinition(new GridLength(26, GridUnitType.Absolute)),
            new RowDefinition(GridLength.Star));
        builder.RootGrid.VerticalOptions = LayoutOptions.Fill;
        builder.RootGrid.HorizontalOptions = LayoutOptions.Fill;

        // The third Auto column leaves room for the icon button at column 2. Between the accent
        // and the button, the star column gives the title the remaining width.
        var matrixBar = CreateSectionBar(
            new Thickness(10, 0),
            new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            StringTable.OT(),
            new Thickness(6, 0, 0, 0));
        Grid.SetColumn(iconButton, 2);
        iconButton.SetBinding(HoverTip.TextProperty, Localized(StringTable.Ot()));
        ApplyStyle(iconButton, StringTable.fF());
        // The command path resolves against the inherited BindingContext, unlike the entry
        // bindings that use OwnerView as their source.
        iconButton.SetBinding(ImageButton.CommandProperty, new Binding(StringTable.lQ()));
        iconButton.AutomationId = StringTable.OU();
        // One localized string serves as both the hover tip and the screen-reader description.
        iconButton.SetBinding(SemanticProperties.DescriptionProperty, Localized(StringTable.Ot()));
        matrixBar.Children.Add(iconButton);
        builder.RootGrid.Children.Add(matrixBar);

        Grid.SetRow(builder.Scroll, 1);
        builder.Scroll.Orientation = ScrollOrientation.Vertical;
        builder.Scroll.VerticalOptions = LayoutOptions.Fill;
        builder.Scroll.HorizontalOptions = LayoutOptions.Fill;
        builder.Scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Default;
        builder.StackLayout.Spacing = 0;
        builder.StackLayout.HorizontalOptions = LayoutOptions.Fill;

        // The weights 2+3+3+3+3 total 14, so the corner column gets 2/14 and each data column 3/14
        // of the width left after padding and spacing. Item rows must use the same proportions to
        // line up under these headers.
        var matrixColumns = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(Star(2), Star(3), Star(3), Star(3), Star(3)),
            ColumnSpacing = 1,
            Padding = new Thickness(4, 4, 4, 0),
            HorizontalOptions = LayoutOptions.Fill,
        };
        // The corner text is assigned directly, not through Localized, so it does not take part in
        // localization.
        var matrixCorner = new Label { Text = StringTable.fk() };
        ApplyStyle(matrixCorner, StringTable.fn());
        matrixColumns.Children.Add(matrixCorner);
        matrixColumns.Children.Add(CreateColumnHeader(1, StringTable.Ou(), true));
        matrixColumns.Children.Add(CreateColumnHeader(2, StringTable.OV(), true));
        matrixColumns.Children.Add(CreateColumnHeader(3, StringTable.Ov(), true));
        matrixColumns.Children.Add(CreateColumnHeader(4, StringTable.OW(), true));
        // This header row sits in the stack inside the ScrollView, so it scrolls away together
        // with the matrix rows.
        builder.StackLayout.Children.Add(matrixColumns);

        builder.Collection.SetBinding(ItemsView.ItemsSourceProperty, BindMatrixRows(new BindingExtension { Path = StringTable.Ow() }));
        builder.Collection.SelectionMode = SelectionMode.None;
        // The DataTemplate calls the builder's loader each time the CollectionView needs a new
        // item view, so that loader runs once per realized row, not once here.
        builder.ItemTemplate.LoadTemplate = builder.BuildLayout;
        builder.Collection.ItemTemplate = builder.ItemTemplate;
        builder.StackLayout.Children.Add(builder.Collection);
        builder.Scroll.Content = builder.StackLayout;
        builder.RootGrid.Children.Add(builder.Scroll);
        // The border, the bar-and-scroll grid and the header column are joined only after their
        // content is complete.
        builder.HeaderBorder.Content = builder.RootGrid;
        header.Children.Add(builder.HeaderBorder);
        body.Children.Add(header);

        // Middle column: solids-control equipment
        Grid.SetColumn(builder.ContainerBorder, 1);
        ApplyStyle(builder.ContainerBorder, StringTable.fg());
        var summary = builder.SummaryGrid;
        // An Auto bar row and an Auto hint row, then a star row that gives the equipment table the
        // rest of the height.
        summary.RowDefinitions = new RowDefinitionCollection(
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Star));
        summary.VerticalOptions = LayoutOptions.Fill;
        summary.HorizontalOptions = LayoutOptions.Fill;

        // As with the matrix bar, the third Auto column holds the action buttons. This bar uses a
        // different padding and a right margin on the title.
        var equipmentBar = CreateSectionBar(
            new Thickness(8, 4),
            new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            StringTable.OX(),
            new Thickness(6, 0, 8, 0));
        var equipmentActions = new HorizontalStackLayout { Spacing = 4, VerticalOptions = LayoutOptions.Center };
        Grid.SetColumn(equipmentActions, 2);

        equipmentMenuButton.AutomationId = StringTable.Ox();
        equipmentMenuButton.SetBinding(Button.TextProperty, Localized(StringTable.OY()));
        ApplyStyle(equipmentMenuButton, StringTable.fP());
        equipmentMenuButton.FontSize = 11;
        equipmentMenuButton.Padding = new Thickness(8, 0);
        // A new button is created on each BuildLayout call, so this handler is attached once per
        // button instance.
        equipmentMenuButton.Clicked += OnAddEquipmentMenuClicked;
        // The converter is looked up from application resources when the binding is built. The
        // cast throws InvalidCastException if that resource is not an IValueConverter.
        equipmentMenuButton.SetBinding(IsEnabledProperty,
            new Binding(StringTable.z(), converter: (IValueConverter)StaticResource(StringTable.Gt())));
        equipmentMenuButton.SetBinding(HoverTip.TextProperty, Localized(StringTable.Oy()));
        equipmentActions.Children.Add(equipmentMenuButton);

        var removeButton = new Button { AutomationId = StringTable.OZ() };
        removeButton.SetBinding(Button.TextProperty, Localized(StringTable.Oz()));
        ApplyStyle(removeButton, StringTable.fP());
        removeButton.FontSize = 11;
        removeButton.Padding = new Thickness(8, 0);
        // Unlike the add button, which raises Clicked, removal runs through a bound command from
        // the BindingContext. Both buttons share the same IsEnabled path and converter.
        removeButton.SetBinding(Button.CommandProperty, new Binding(StringTable.oA()));
        removeButton.SetBinding(IsEnabledProperty,
            new Binding(StringTable.z(), converter: (IValueConverter)StaticResource(StringTable.Gt())));
        removeButton.SetBinding(HoverTip.TextProperty, Localized(StringTable.oa()));
        equipmentActions.Children.Add(removeButton);
        equipmentBar.Children.Add(equipmentActions);
        summary.Children.Add(equipmentBar);

        var equipmentHint = new Label();
        // The hint fills row 1 of the summary grid between the bar and the table, and wraps rather
        // than widening the column.
        Grid.SetRow(equipmentHint, 1);
        equipmentHint.SetBinding(Label.TextProperty, Localized(StringTable.oB()));
        equipmentHint.FontSize = 10;
        equipmentHint.SetDynamicResource(Label.TextColorProperty, StringTable.Fk());
        equipmentHint.Margin = new Thickness(10, 4, 10, 2);
        equipmentHint.LineBreakMode = LineBreakMode.WordWrap;
        summary.Children.Add(equipmentHint);

        var equipmentTable = builder.FilterGrid;
        Grid.SetRow(equipmentTable, 2);
        equipmentTable.RowDefinitions = new RowDefinitionCollection(
            new RowDefinition(GridLength.Auto),
            new RowDefinition(GridLength.Star));
        equipmentTable.Padding = new Thickness(6, 0, 8, 6);
        equipmentTable.VerticalOptions = LayoutOptions.Fill;
        equipmentTable.HorizontalOptions = LayoutOptions.Fill;

        // After the fixed 28 and seven gaps of 3, the star weights total 17.3. For 300 of width,
        // 251 is left to share, so the column weighted 3.5 gets about 50.8.
        var equipmentColumns = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(28, GridUnitType.Absolute)),
                Star(3.5), Star(4), Star(2), Star(2), Star(2.8), Star(1.5), Star(1.5)),
            ColumnSpacing = 3,
            Margin = new Thickness(0, 0, 0, 4),
            HorizontalOptions = LayoutOptions.Fill,
        };
        Grid.SetRow(equipmentColumns, 0);
        // Like the matrix corner, this text is set directly and is not localized.
        var equipmentCorner = new Label { Text = StringTable.MN() };
        ApplyStyle(equipmentCorner, StringTable.fn());
        equipmentCorner.HorizontalTextAlignment = TextAlignment.Center;
        equipmentColumns.Children.Add(equipmentCorner);
        equipmentColumns.Children.Add(CreateColumnHeader(1, StringTable.ob(), false));
        // Headers at columns 2 to 5 also carry a localized hover tip. Columns 1, 6 and 7 carry
        // only their text.
        var thirdHeader = CreateColumnHeader(2, StringTable.oC(), true);
        thirdHeader.SetBinding(HoverTip.TextProperty, Localized(StringTable.oc()));
        equipmentColumns.Children.Add(thirdHeader);
        var fourthHeader = CreateColumnHeader(3, StringTable.oD(), true);
        fourthHeader.SetBinding(HoverTip.TextProperty, Localized(StringTable.od()));
        equipmentColumns.Children.Add(fourthHeader);
        var fifthHeader = CreateColumnHeader(4, StringTable.oE(), true);
        fifthHeader.SetBinding(HoverTip.TextProperty, Localized(StringTable.oe()));
        equipmentColumns.Children.Add(fifthHeader);
        var sixthHeader = CreateColumnHeader(5, StringTable.oF(), true);
        sixthHeader.SetBinding(HoverTip.TextProperty, Localized(StringTable.of()));
        equipmentColumns.Children.Add(sixthHeader);
        equipmentColumns.Children.Add(CreateColumnHeader(6, StringTable.oG(), true));
        equipmentColumns.Children.Add(CreateColumnHeader(7, StringTable.og(), true));
        equipmentTable.Children.Add(equipmentColumns);

        // This CollectionView sits directly in the star row with no ScrollView around it. Its
        // header row therefore stays fixed above the scrolling items, unlike the matrix and time
        // lists, whose headers scroll along.
        Grid.SetRow(builder.TimeCollection, 1);
        builder.TimeCollection.SetBinding(ItemsView.ItemsSourceProperty, BindSolidsRows(new BindingExtension { Path = StringTable.Ms() }));
        builder.TimeCollection.SelectionMode = SelectionMode.None;
        builder.TimeCollection.VerticalOptions = LayoutOptions.Fill;
        // RowTemplate loads its item views through the builder's BuildContent, while the two other
        // lists use BuildLayout and BuildEntryRow.
        builder.RowTemplate.LoadTemplate = builder.BuildContent;
        builder.TimeCollection.ItemTemplate = builder.RowTemplate;
        equipmentTable.Children.Add(builder.TimeCollection);
        summary.Children.Add(equipmentTable);
        builder.ContainerBorder.Content = summary;
        body.Children.Add(builder.ContainerBorder);

        // Right column: time distribution
        Grid.SetColumn(builder.BorderFrame, 2);
        ApplyStyle(builder.BorderFrame, StringTable.fg());
        var timeGrid = builder.ActionGrid;
        // The fixed 26 bar row and the star content row match the matrix section, so the bars in
        // the left and right columns line up in height.
        timeGrid.RowDefinitions = new RowDefinitionCollection(
            new RowDefinition(new GridLength(26, GridUnitType.Absolute)),
            new RowDefinition(GridLength.Star));
        timeGrid.VerticalOptions = LayoutOptions.Fill;
        timeGrid.HorizontalOptions = LayoutOptions.Fill;

        // This bar has only two columns, so it holds just the accent and the title, with no action
        // slot.
        var timeBar = CreateSectionBar(
            new Thickness(10, 0),
            new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)),
            StringTable.oH(),
            new Thickness(6, 0, 0, 0));
        timeGrid.Children.Add(timeBar);

        Grid.SetRow(builder.EntryScroll, 1);
        builder.EntryScroll.VerticalOptions = LayoutOptions.Fill;
        builder.EntryScroll.HorizontalOptions = LayoutOptions.Fill;
        builder.ContentStack.Spacing = 0;
        builder.ContentStack.HorizontalOptions = LayoutOptions.Fill;

        // A star column for the label and a fixed 64-unit column for the value. Item rows need the
        // same widths to line up with these headers.
        var timeColumns = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(64, GridUnitType.Absolute))),
            ColumnSpacing = 1,
            Padding = new Thickness(4, 4, 4, 0),
            HorizontalOptions = LayoutOptions.Fill,
        };
        timeColumns.Children.Add(CreateColumnHeader(0, StringTable.oh(), false));
        timeColumns.Children.Add(CreateColumnHeader(1, StringTable.oI(), true));
        builder.ContentStack.Children.Add(timeColumns);

        // The time list follows the matrix pattern: a header row and a CollectionView stacked
        // inside a ScrollView.
        builder.EntryCollection.SetBinding(ItemsView.ItemsSourceProperty, BindTimeDistributionRows(new BindingExtension { Path = StringTable.oi() }));
        builder.EntryCollection.SelectionMode = SelectionMode.None;
        builder.EntryTemplate.LoadTemplate = builder.BuildEntryRow;
        builder.EntryCollection.ItemTemplate = builder.EntryTemplate;
        builder.ContentStack.Children.Add(builder.EntryCollection);
        builder.EntryScroll.Content = builder.ContentStack;
        timeGrid.Children.Add(builder.EntryScroll);
        builder.BorderFrame.Content = timeGrid;
        body.Children.Add(builder.BorderFrame);

        // Only here is the finished tree attached to the view.
        Content = body;
    }

    /// <summary>
    /// Builds a proportional column. Weights count only relative to their siblings, so Star(30) and
    /// Star(70) split space just as Star(3) and Star(7) would.
    /// </summary>
    private static ColumnDefinition Star(double value) =>
        new ColumnDefinition(new GridLength(value, GridUnitType.Star));

    /// <summary>
    /// Builds a grid split 30/70 between label and entry, and places it at the given row of its
    /// parent grid. The caller fills the two columns.
    /// </summary>
    private static Grid CreateInputRow(int row)
    {
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(Star(30), Star(70)),
            ColumnSpacing = 6,
            HorizontalOptions = LayoutOptions.Fill,
        };
        Grid.SetRow(grid, row);
        return grid;
    }

    /// <summary>
    /// Builds a section header bar with a 2-wide accent stripe in column 0 and a localized, styled
    /// title in column 1. The caller supplies the columns, so it decides whether a third column for
    /// actions exists and what goes there.
    /// </summary>
    private Grid CreateSectionBar(Thickness padding, ColumnDefinitionCollection columns, string titleKey, Thickness titleMargin)
    {
        var bar = new Grid
        {
            Padding = padding,
            ColumnDefinitions = columns,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
        };
        // Row 0 is always used, because each caller's grid keeps its bar in the first row.
        Grid.SetRow(bar, 0);
        bar.SetDynamicResource(BackgroundColorProperty, StringTable.FI());

        // The Fill alignment with a vertical margin of 4 stretches the stripe to the bar's height
        // minus 4 at the top and 4 at the bottom.
        var accent = new BoxView
        {
            WidthRequest = 2,
            VerticalOptions = LayoutOptions.Fill,
            Margin = new Thickness(0, 4),
        };
        Grid.SetColumn(accent, 0);
        accent.SetDynamicResource(BoxView.ColorProperty, StringTable.Fu());
        bar.Children.Add(accent);

        var title = new Label();
        Grid.SetColumn(title, 1);
        title.SetBinding(Label.TextProperty, Localized(titleKey));
        ApplyStyle(title, StringTable.fN());
        title.Margin = titleMargin;
        bar.Children.Add(title);
        return bar;
    }

    /// <summary>
    /// Builds a styled header label at the given column with localized text. Centring is optional:
    /// the first text column of a table is left-aligned, while value columns are centred.
    /// </summary>
    private Label CreateColumnHeader(int column, string textKey, bool centered)
    {
        var label = new Label();
        Grid.SetColumn(label, column);
        label.SetBinding(Label.TextProperty, Localized(textKey));
        ApplyStyle(label, StringTable.fn());
        if (centered)
            label.HorizontalTextAlignment = TextAlignment.Center;
        return label;
    }

    /// <summary>
    /// Turns a key into a binding through the localization markup extension, as XAML would, with
    /// this view as the service-provider context.
    /// </summary>
    private BindingBase Localized(string key) =>
        ((IMarkupExtension<BindingBase>)new LocExtension { Key = key }).ProvideValue(new XamlServiceProvider(this));

    /// <summary>
    /// Looks only in the application's resource dictionary, not in this view's resources, and reads
    /// the value once. A missing key throws, and Application.Current must be set before BuildLayout
    /// runs.
    /// </summary>
    private static object StaticResource(string key) =>
        Application.Current!.Resources[key];

    /// <summary>
    /// Styles are applied from a one-time static lookup, so replacing the resource later does not
    /// restyle elements that are already built.
    /// </summary>
    private static void ApplyStyle(BindableObject target, string key) =>
        target.SetValue(VisualElement.StyleProperty, StaticResource(key));

    private partial class ContentBuilder
    {
        /// <summary>
        /// Holds the elements that BuildLayout builds and that the builder's own template loaders
        /// need to reach. Each field stays null until the object initializer in BuildLayout assigns
        /// it.
        /// </summary>
        internal PumpTabView Owner = null!;
        internal DataTemplate ItemTemplate = null!;
        internal CollectionView Collection = null!;
        internal VerticalStackLayout StackLayout = null!;
        internal ScrollView Scroll = null!;
        internal Grid RootGrid = null!;
        internal Border HeaderBorder = null!;
        internal Grid HeaderGrid = null!;
        internal Grid BodyGrid = null!;
        internal PumpTabView OwnerView = null!;
        /// <summary>
        /// The only field the initializer leaves out; BuildLayout assigns it next, because finding
        /// the scope needs OwnerView to be set.
        /// </summary>
        internal INameScope NameScope = null!;
        internal DataTemplate RowTemplate = null!;
        internal CollectionView TimeCollection = null!;
        internal Border ContainerBorder = null!;
        internal DataTemplate EntryTemplate = null!;
        internal CollectionView EntryCollection = null!;
        internal VerticalStackLayout ContentStack = null!;
        internal ScrollView EntryScroll = null!;
        internal Border BorderFrame = null!;
        internal Grid SummaryGrid = null!;
        internal Grid FilterGrid = null!;
        internal Grid ActionGrid = null!;
    }
}
