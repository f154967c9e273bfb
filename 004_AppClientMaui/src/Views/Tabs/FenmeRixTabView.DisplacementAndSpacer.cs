using System.Globalization;
using App.Client.Maui.ViewModels;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Storage;

namespace App.Client.Maui.Views.Tabs;

public partial class FenmeRixTabView : ContentView
{
#if FENMERIX_EQUIPMENT_CAPTURE
    // Another version's constructor and hooks (equipment camera capture, displacement drag list): neither exists
    // here, and FenmeRixTabView.4.xaml.cs holds the built constructor. The row templates and sections below are built.
    public FenmeRixTabView()
    {
        InitializeComponent();
        // Each setter checks BindingContext when the pick completes. If the view model was swapped
        // during the camera pick, the serial goes to the current one, or is dropped if none is
        // bound.
        WeakReferenceMessenger.Default.Register<App.Client.Maui.EquipmentSelectRequestMessage>(this, async (_, __) =>
            await EquipmentCameraCapture.PickEquipmentAsync(this,
                v => { if (BindingContext is FenmeRixTabViewModel vm) vm.BoosterPumpSerialNo = v; },
                v => { if (BindingContext is FenmeRixTabViewModel vm) vm.CommandUnitSerialNo = v; },
                v => { if (BindingContext is FenmeRixTabViewModel vm) vm.DrillingPumpSerialNo = v; }));
        BindingContextChanged += OnBindingContextChanged;
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();
        HookRowDragCallbacks();
    }

    private void HookRowDragCallbacks()
    {
        // The callbacks are assigned rather than added, so each OnParentSet replaces the previous
        // handlers instead of stacking them.
        DisplacementDragList.DragReportingStarted = row =>
        {
            if (BindingContext is FenmeRixTabViewModel vm)
                System.Diagnostics.Debug.WriteLine(
                    $"[DRAG-START] list={nameof(DisplacementDragList)} sourceRow={row} selected={vm.SelectedApplyRow} speed={vm.RowsPerMinute}");
        };
        DisplacementDragList.DragReportingEnded = row =>
        {
            if (BindingContext is FenmeRixTabViewModel vm)
                System.Diagnostics.Debug.WriteLine(
                    $"[DRAG-END] list={nameof(DisplacementDragList)} targetRow={row} selected={vm.SelectedApplyRow} speed={vm.RowsPerMinute}");
        };
    }

    private void OnBindingContextChanged(object? sender, EventArgs e)
    {
        if (BindingContext is FenmeRixTabViewModel vm)
            System.Diagnostics.Debug.WriteLine(
                $"[FENMERIX-BP-VM-DIAG] bindingContextChanged vm={vm.GetType().FullName}");
    }
#endif

    internal static DataTemplate CreateDisplacementRowTemplate() => new(() =>
    {
        var rowNumber = new Label();
        rowNumber.SetBinding(Label.TextProperty, new Binding(nameof(FenmeRixDisplacementRowVm.RowNumber)));

        // Cell order must match the column order of the displacement table header.
        return BuildRow(
            rowNumber,
            BoundEntry(nameof(FenmeRixDisplacementRowVm.Time)),
            BoundEntry(nameof(FenmeRixDisplacementRowVm.Pumped)),
            BoundEntry(nameof(FenmeRixDisplacementRowVm.Ntu)),
            BoundEntry(nameof(FenmeRixDisplacementRowVm.Rate)),
            BoundEntry(nameof(FenmeRixDisplacementRowVm.Pressure)));
    });

    internal static DataTemplate CreateSpacerRowTemplate() => new(() =>
    {
        var rowNumber = new Label();
        rowNumber.SetBinding(Label.TextProperty, new Binding(nameof(FenmeRixSpacerRowVm.RowNumber)));

        return BuildRow(
            rowNumber,
            BoundEntry(nameof(FenmeRixSpacerRowVm.Name)),
            BoundEntry(nameof(FenmeRixSpacerRowVm.Volume)),
            BoundEntry(nameof(FenmeRixSpacerRowVm.Density)),
            BoundEntry(nameof(FenmeRixSpacerRowVm.Composition)),
            BoundEntry(nameof(FenmeRixSpacerRowVm.Location)));
    });

    internal static View CreateSpacerSection()
    {
        var addButton = CreateAddRowButton(nameof(FenmeRixTabViewModel.AddSpacerRowCommand));

        var rows = new CollectionView { ItemTemplate = CreateSpacerRowTemplate() };
        rows.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(FenmeRixTabViewModel.SpacerRows)));

        return new VerticalStackLayout { Children = { addButton, rows } };
    }

    internal static Button CreateFiltrationAddButton() =>
        CreateAddRowButton(nameof(FenmeRixTabViewModel.AddFiltrationRowCommand));

    private static Button CreateAddRowButton(string commandPath)
    {
        var button = new Button { Text = "+" };
        button.SetBinding(Button.CommandProperty, new Binding(commandPath));
        // Add buttons stay disabled while the job is read-only.
        button.SetBinding(IsEnabledProperty,
            new Binding(nameof(FenmeRixTabViewModel.IsReadOnly), converter: new InverseBoolConverter()));
        return button;
    }

    private static Entry BoundEntry(string path)
    {
        var entry = new Entry();
        // TwoWay so cell edits write back to the row view model.
        entry.SetBinding(Entry.TextProperty, new Binding(path, BindingMode.TwoWay));
        return entry;
    }

    private static Grid BuildRow(params View[] cells)
    {
        var grid = new Grid { ColumnSpacing = 4 };
        for (var i = 0; i < cells.Length; i++)
        {
            // Column 0 holds the row-number label and sizes to its content. Every other cell gets
            // an equal Star share of the remaining width, so with six cells each entry gets a
            // fifth.
            grid.ColumnDefinitions.Add(new ColumnDefinition(i == 0 ? GridLength.Auto : GridLength.Star));
            grid.Add(cells[i], i, 0);
        }
        return grid;
    }

    /// <summary>
    /// Converts IsReadOnly to IsEnabled. A non-bool value, such as null before the view model
    /// binds, counts as not read-only, so the add button stays enabled.
    /// </summary>
    private sealed class InverseBoolConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            value is bool b ? !b : true;

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            value is bool b ? !b : false;
    }
}
