/*
 * Edits specific gravity and used quantity for a session's products in an overlay, showing volume
 * per unit and a barrel total. Initialize clones each session product into _rows and pairs each
 * clone by index with a row view model in Rows. RowChanged moves view text into the clones. Only
 * AcceptAsync copies values back into the session products and passes the summed volume to the
 * session. _completing blocks repeated commands and tells OnOverlayClosing not to cancel the
 * session after Accept or Cancel has already handled it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using App.Client.Maui.Services;
using App.Client.Maui.Ui;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace App.Client.Maui.ViewModels;

public partial class ProductAdditionViewModel : ObservableObject, IOverlayClosingAware
{
    private readonly ProductAdditionSession _session;
    private readonly IShellOverlayService _overlay;
    /// <summary>
    /// Working copies where index i matches Rows[i] and session Products[i]; Initialize adds all
    /// three in the same order.
    /// </summary>
    private readonly List<ProductInventoryRow> _rows = new();
    /// <summary>
    /// True while Accept or Cancel is completing.
    /// </summary>
    private bool _completing;

    public ObservableCollection<ProductAdditionRowVm> Rows { get; } = [];
    [ObservableProperty] private string _totalBbl = "0.000 bbl";

    public ProductAdditionViewModel(ProductAdditionSession session, IShellOverlayService overlay)
    {
        _session = session;
        _overlay = overlay;
    }

    public void OnOverlayClosing()
    {
        // Closing the overlay any other way counts as a cancel.
        if (!_completing)
            _session.Cancel();
    }

    public void Initialize()
    {
        _rows.Clear();
        Rows.Clear();

        foreach (var product in _session.Products)
        {
            // Edits go to the clone, so the session product stays untouched until accept.
            var row = Clone(product);
            _rows.Add(row);
            Rows.Add(ProductAdditionRowVm.From(row));
        }

        Refresh();
    }

    [RelayCommand]
    private void RowChanged(object? parameter)
    {
        var vm = CommandArg.Of<ProductAdditionRowVm>(parameter);
        if (vm is null)
            return;

        var idx = Rows.IndexOf(vm);
        if (idx < 0 || idx >= _rows.Count)
            return;

        var model = _rows[idx];
        // If the SG text does not parse, the old value is kept, for example "abc" keeps 1.2. If
        // the used text is blank or does not parse, it becomes null.
        model.SpecificGravity = DecimalText.Parse(vm.SgText) ?? model.SpecificGravity;
        model.Used = DecimalText.Parse(vm.UsedText);
        Refresh();
    }

    [RelayCommand]
    private async Task AcceptAsync()
    {
        if (_completing)
            return;

        // Commits pending binding edits so the text read below is current.
        await BindingCommitHelper.CommitAsync(_overlay);

        for (var i = 0; i < Rows.Count; i++)
        {
            var vm = Rows[i];
            var sg = DecimalText.Parse(vm.SgText);
            var used = DecimalText.Parse(vm.UsedText);
            // SG must parse to a value above zero. A blank used field is allowed, but non-blank
            // used text must parse to zero or more. The first failing row is named in the alert,
            // and nothing is saved.
            if (sg is null or <= 0m ||
                (!string.IsNullOrWhiteSpace(vm.UsedText) && used is null or < 0m))
            {
                await ShellUi.AlertAsync(
                    vm.Product,
                    "Enter a positive specific gravity and a non-negative used quantity.",
                    "OK");
                return;
            }
        }

        for (var i = 0; i < Rows.Count; i++)
        {
            _rows[i].SpecificGravity = DecimalText.Parse(Rows[i].SgText);
            _rows[i].Used = DecimalText.Parse(Rows[i].UsedText);
        }

        Refresh();
        _completing = true;

        try
        {
            // Bounded by both counts, so a length mismatch cannot index past either list.
            for (var i = 0; i < _session.Products.Count && i < _rows.Count; i++)
            {
                _session.Products[i].Used = _rows[i].Used;
                _session.Products[i].SpecificGravity = _rows[i].SpecificGravity;
            }

            // The total is recomputed from the clones now holding the accepted values.
            var total = _rows.Sum(VolumeCalcEngine.ProductVolumeBbl);
            _session.Accept(total);
            await _overlay.PopAsync();
        }
        finally
        {
            _completing = false;
        }
    }

    [RelayCommand]
    private async Task CancelAsync()
    {
        if (_completing)
            return;

        _completing = true;
        try
        {
            _session.Cancel();
            await _overlay.PopAsync();
        }
        finally
        {
            _completing = false;
        }
    }

    private void Refresh()
    {
        for (var i = 0; i < _rows.Count; i++)
            RefreshRow(i);

        var totalBbl = _rows.Sum(VolumeCalcEngine.ProductVolumeBbl);
        TotalBbl = $"{F(totalBbl)} bbl";
    }

    private void RefreshRow(int idx)
    {
        var row = _rows[idx];
        // A missing or non-positive SG is replaced by a guess from the product name before the
        // volume math, and the guess is written into the clone.
        if (row.SpecificGravity is null or <= 0m)
            row.SpecificGravity = VolumeCalcEngine.GuessProductSg(row.Product);

        var volPerUnit = VolumeCalcEngine.VolumePerUnitBbl(row.Unit, row.SpecificGravity!.Value);
        var volBbl = VolumeCalcEngine.ProductVolumeBbl(row);

        var vm = Rows[idx];
        vm.VolPerUnitText = F(volPerUnit, 4);
        vm.VolBblText = F(volBbl, 3);
    }

    private static ProductInventoryRow Clone(ProductInventoryRow p) => new()
    {
        Id = p.Id,
        Product = p.Product,
        Unit = p.Unit,
        SpecificGravity = p.SpecificGravity ?? VolumeCalcEngine.GuessProductSg(p.Product),
        Price = p.Price,
        Initial = p.Initial,
        Received = p.Received,
        Returned = p.Returned,
        Adjusted = p.Adjusted,
        Used = p.Used,
        Final = p.Final,
        Cost = p.Cost,
    };

    /// <summary>
    /// A null value shows as an empty cell rather than zero.
    /// </summary>
    private static string F(decimal? v, int d = 3) =>
        v is null ? "" : NumberDisplay.Format(v, d);
}

public partial class ProductAdditionRowVm : ObservableObject
{
    public string Product { get; init; } = "";
    public string Unit { get; init; } = "";

    [ObservableProperty] private string _sgText = "";
    [ObservableProperty] private string _usedText = "";
    [ObservableProperty] private string _volPerUnitText = "";
    [ObservableProperty] private string _volBblText = "";

    public static ProductAdditionRowVm From(ProductInventoryRow p) => new()
    {
        Product = p.Product,
        Unit = p.Unit,
        SgText = p.SpecificGravity?.ToString("0.############################") ?? "",
        UsedText = p.Used?.ToString("0.############################") ?? "",
    };
}
