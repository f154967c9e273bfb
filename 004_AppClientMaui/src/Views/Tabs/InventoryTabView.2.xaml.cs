/*
 * Builds the inventory tab's controls in code and connects them to an InventoryTabViewModel
 * whenever one becomes the binding context. On each such bind it may queue a refresh, shows the
 * routing controls that suit the platform, and replaces the catalog and service search helpers,
 * detaching the old ones first. Row templates share two helpers: labels bind one way and numeric
 * entries bind two way. Two event handlers import a take file from a path the user types and
 * discard pending edits through the driver service.
 */
using App.Client.Maui.ViewModels;
using Microsoft.Maui.Dispatching;

namespace App.Client.Maui.Views.Tabs;

public partial class InventoryTabView : ContentView
{
    /// <summary>
    /// This is replaced on each view-model bind. It stays null until a bind finds
    /// VarianceFilterHost, and while it is null every bind queues the initial refresh.
    /// </summary>
    private SearchableCatalogHost? _catalogSearch;
    private SearchableServiceGrid? _serviceSearch;

    public InventoryTabView()
    {
        Content = BuildInventoryLayout();

        BindingContextChanged += (_, _) =>
        {
            // Any other binding context, including null, leaves the controls and both search
            // helpers as they were.
            if (BindingContext is not InventoryTabViewModel vm)
                return;
            // Rows often bind before Driver.Inventory is populated (shell boots a moment later). Refresh once on first bind.
            if (_catalogSearch is null)
                Dispatcher.Dispatch(async () =>
                {
                    await vm.RefreshAsync();
                    _catalogSearch?.Apply();
                });
            var native = new ZaltatorAppNative();
            // Only one routing presentation is visible: the native control on Windows, and the
            // header with its fallback grid everywhere else.
            if (RoutingNativeHeader is not null) RoutingNativeHeader.IsVisible = !native.IsWindows;
            if (RoutingFallbackGrid is not null) RoutingFallbackGrid.IsVisible = !native.IsWindows;
            if (ZaltatorRoutingNative is not null) ZaltatorRoutingNative.IsVisible = native.IsWindows;

            if (VarianceFilterHost is not null)
            {
                // The previous helper is detached first, so only the helper attached to the
                // current view model stays live.
                _catalogSearch?.Detach();
                _catalogSearch = new SearchablePriceCatalogView(
                        new VarianceSearchBuilder(varianceGrid),
                        VarianceFilterHost,
                        Services.Theme.ZaltatorTheme.MutedText)
                    .AttachSource(vm);
            }

            if (ServiceProductsHost is not null)
            {
                _serviceSearch?.Detach();
                // The service helper follows the same replace-and-detach pattern as the catalog
                // helper, using the service grid and its host.
                _serviceSearch = new SearchableServiceGrid(
                        serviceGrid,
                        ServiceProductsHost,
                        Services.Theme.ZaltatorTheme.MutedText)
                    .AttachSource(vm);
            }
        };
    }

    private View BuildInventoryLayout()
    {
        // Each item in the variance grid renders as a cost entry followed by its id.
        if (varianceGrid is not null)
            BindableLayout.SetItemTemplate(varianceGrid, new DataTemplate(CreateVarianceCostCell));

        var packageGrid = new CollectionView
        {
            ItemTemplate = new DataTemplate(CreatePackageRow),
        };
        packageGrid.SetBinding(ItemsView.ItemsSourceProperty,
            new Binding(nameof(InventoryTabViewModel.PackageRows)));

        var insightEditor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges };
        insightEditor.SetBinding(Editor.TextProperty,
            new Binding(nameof(InventoryTabViewModel.InsightText), BindingMode.TwoWay));

        // Both editors bind two way to InsightText, so text typed in either one appears in the
        // other.
        var insightDetailEditor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges };
        insightDetailEditor.SetBinding(Editor.TextProperty,
            new Binding(nameof(InventoryTabViewModel.InsightText), BindingMode.TwoWay));

        var serviceRowsView = new CollectionView();
        serviceRowsView.SetBinding(ItemsView.ItemsSourceProperty,
            new Binding(nameof(InventoryTabViewModel.ServiceRows)));

        return new VerticalStackLayout
        {
            Spacing = 8,
            Children =
            {
                packageGrid,
                insightEditor,
                insightDetailEditor,
                serviceRowsView,
            },
        };
    }

    private static View CreateVarianceCostCell()
    {
        var row = new HorizontalStackLayout { Spacing = 6 };
        row.Children.Add(BoundEntry(nameof(InventoryProductRowVm.Cost)));
        row.Children.Add(BoundLabel(nameof(InventoryProductRowVm.Id), "#{0}"));
        return row;
    }

    private static View CreatePackageRow()
    {
        // Each row has fourteen cells. The Product label appears three times: plain, as "{0}:"
        // before the cost entry, and as "({0})" after it.
        var cells = new View[]
        {
            BoundLabel(nameof(InventoryProductRowVm.Id)),
            BoundLabel(nameof(InventoryProductRowVm.Reference)),
            BoundLabel(nameof(InventoryProductRowVm.Product)),
            BoundLabel(nameof(InventoryProductRowVm.Unit)),
            BoundEntry(nameof(InventoryProductRowVm.Price)),
            BoundEntry(nameof(InventoryProductRowVm.Initial)),
            BoundEntry(nameof(InventoryProductRowVm.Received)),
            BoundEntry(nameof(InventoryProductRowVm.Returned)),
            BoundEntry(nameof(InventoryProductRowVm.Adjusted)),
            BoundEntry(nameof(InventoryProductRowVm.Used)),
            BoundEntry(nameof(InventoryProductRowVm.Final)),
            BoundLabel(nameof(InventoryProductRowVm.Product), "{0}:"),
            BoundEntry(nameof(InventoryProductRowVm.Cost)),
            BoundLabel(nameof(InventoryProductRowVm.Product), "({0})"),
        };

        var row = new Grid { ColumnSpacing = 6, Padding = new Thickness(4, 2) };
        // Every column is a star column, so the fourteen cells split the row width equally, one
        // fourteenth each.
        for (var column = 0; column < cells.Length; column++)
        {
            row.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            row.Add(cells[column], column, 0);
        }
        return row;
    }

    private static Label BoundLabel(string path, string? stringFormat = null)
    {
        var label = new Label { VerticalTextAlignment = TextAlignment.Center };
        // With the format "#{0}", an Id of 42 shows as "#42". With a null format, the value shows
        // unformatted.
        label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay, stringFormat: stringFormat));
        return label;
    }

    private static Entry BoundEntry(string path)
    {
        var entry = new Entry { Keyboard = Keyboard.Numeric };
        // The two-way binding writes edited text back to the row property. Keyboard.Numeric only
        // picks the on-screen keyboard and does not limit the accepted text.
        entry.SetBinding(Entry.TextProperty, new Binding(path, BindingMode.TwoWay));
        return entry;
    }

    private async void OnOpenTakeFile(object? sender, EventArgs e)
    {
        // The prompt needs a host page, so with no open window the import is skipped.
        if (Application.Current?.Windows.FirstOrDefault()?.Page is not { } page)
            return;
        var path = await page.DisplayPromptAsync(
            "Import take file",
            "Path to .txt/.csv/.xls/.xlsx/.json:");
        // Cancelling the prompt returns null, and a null or blank answer stops here without
        // importing anything.
        if (string.IsNullOrWhiteSpace(path))
            return;
        // The static source tag is set before ImportAsync runs, and the import receives the
        // trimmed path with the same "file" tag.
        Services.Inventory.DriverInventoryTakeMapper.LearnedImportsFileSource = "file";
        await Services.Inventory.DriverInventoryTakeMapper.LearnedImportsFileStore
            .ImportAsync(path.Trim(), "file");
    }

    private void OnDiscardChanges(object? sender, EventArgs e)
    {
        // Drop pending edits without POSTing and revert the page back to process mode. Hosting shell
        // owns the area (inner tabs vs ZaltatorMainMaui); it will re-bind the restored Home surface.
        Services.Drivers.DriverService.Instance.RevertMode();
    }
}
