/*
 * Lets a user edit the specific gravity and amount used for each product of a
 * ProductAdditionSession inside a shell overlay, working on cloned rows so the session stays
 * untouched until acceptance. Initialize must run first: it clones each session product into _rows
 * and builds a matching display row in Rows, and the two lists are kept index-aligned. RowChanged
 * moves a display row's text into its cloned row, then RefreshAll recomputes per-unit and row
 * volumes and the total. Accept validates every row, copies values back into the session by index
 * and hands the summed volume to the session. Cancel, or an overlay close that neither command
 * started, cancels the session.
 */
using System.Collections.ObjectModel;
using App.Bootstrap;
using App.Client.Maui.Services;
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
    /// True only while Accept or Cancel is closing the overlay, so OnOverlayClosing skips its own
    /// cancel and repeated commands return early; each command clears it in finally.
    /// </summary>
    private bool _closingConfirmed;
    private readonly List<ProductInventoryRow> _rows = [];
    private readonly ObservableCollection<ProductAdditionRowVm> _productRows = [];

    public ObservableCollection<ProductAdditionRowVm> Rows => _productRows;

    [ObservableProperty]
    private string totalBbl = "0.000";

    public ProductAdditionViewModel(ProductAdditionSession session, IShellOverlayService overlay)
    {
        _session = session;
        _overlay = overlay;
    }

    public void OnOverlayClosing()
    {
        // Reached when the overlay closes without Accept or Cancel driving it, so the session is
        // cancelled.
        if (!_closingConfirmed)
            _session.Cancel();
    }

    public void Initialize()
    {
        _rows.Clear();
        Rows.Clear();
        foreach (ProductInventoryRow source in _session.Products)
        {
            // Edits go to the clone, and CloneRow fills a missing gravity with a guessed one.
            ProductInventoryRow local = CloneRow(source);
            _rows.Add(local);
            Rows.Add(ProductAdditionRowVm.From(local));
        }

        RefreshAll();
    }

    [RelayCommand]
    private void RowChanged(object? arg)
    {
        if (arg is not ProductAdditionRowVm r) return;
        int i = Rows.IndexOf(r);
        // Guards a row that is not in Rows or has no cloned counterpart at the same index.
        if (i < 0 || i >= _rows.Count) return;
        ProductInventoryRow row = _rows[i];
        // A gravity text that parses to null keeps the previous gravity, while a used text that
        // parses to null clears Used.
        row.SpecificGravity = DecimalText.Parse(r.SgText) ?? row.SpecificGravity;
        row.Used = DecimalText.Parse(r.UsedText);
        RefreshAll();
    }

    [RelayCommand]
    private async Task Accept()
    {
        if (_closingConfirmed) return;
        await ShellFocusReset.ResetFocusAsync(_overlay);

        foreach (ProductAdditionRowVm r in Rows)
        {
            decimal? sg = DecimalText.Parse(r.SgText);
            decimal? used = DecimalText.Parse(r.UsedText);
            // Gravity must parse to a positive number; used may be blank, but if present must
            // parse to zero or more. For example, SgText "0" fails, UsedText "" passes with Used
            // null, and "-1" fails.
            if (sg is not > 0m || (!string.IsNullOrWhiteSpace(r.UsedText) && (used is null || used < 0m)))
            {
                await ShellDialogs.ShowAlert(r.Product, AppStrings.OverlayProductAddition, AppStrings.EnterValidAmount);
                return;
            }
        }

        for (int i = 0; i < Rows.Count; i++)
        {
            // Relies on Rows and _rows having the same length, as Initialize builds them.
            _rows[i].SpecificGravity = DecimalText.Parse(Rows[i].SgText);
            _rows[i].Used = DecimalText.Parse(Rows[i].UsedText);
        }

        RefreshAll();
        // Set before PopAsync so the closing hook does not cancel a session that was just
        // accepted.
        _closingConfirmed = true;
        try
        {
            for (int i = 0; i < _session.Products.Count && i < _rows.Count; i++)
            {
                _session.Products[i].Used = _rows[i].Used;
                _session.Products[i].SpecificGravity = _rows[i].SpecificGravity;
            }

            // Unlike the displayed TotalBbl, this total leaves out the transfer addition.
            decimal totalBbl = _rows.Sum(VolumeCalcEngine.ProductVolumeBbl);
            _session.Accept(totalBbl);
            await _overlay.PopAsync();
        }
        finally
        {
            _closingConfirmed = false;
        }
    }

    [RelayCommand]
    private async Task Cancel()
    {
        if (_closingConfirmed) return;
        // Set so OnOverlayClosing, raised by PopAsync, does not call Cancel on the session a
        // second time.
        _closingConfirmed = true;
        try
        {
            _session.Cancel();
            await _overlay.PopAsync();
        }
        finally
        {
            _closingConfirmed = false;
        }
    }

    private void RefreshAll()
    {
        for (int i = 0; i < _rows.Count; i++)
            RefreshRow(i);

        // The total shown is the product volume sum plus the transfer addition, formatted as one
        // number.
        TotalBbl = FormatDensity(_rows.Sum(VolumeCalcEngine.ProductVolumeBbl) + TransferSettingsStore.MudTransferAdditionBbl());
    }

    private void RefreshRow(int i)
    {
        ProductInventoryRow row = _rows[i];
        // A missing, zero or negative gravity is replaced by the guess before computing the
        // per-unit volume.
        if (row.SpecificGravity is not > 0m)
            row.SpecificGravity = VolumeCalcEngine.GuessProductSg(row.Product);

        decimal perUnit = VolumeCalcEngine.VolumePerUnitBbl(row.Unit, row.SpecificGravity!.Value);
        decimal volBbl = VolumeCalcEngine.ProductVolumeBbl(row);
        ProductAdditionRowVm r = Rows[i];
        // Per-unit volume is shown to 4 decimals, the row volume to the default 3.
        r.VolPerUnitText = FormatDensity(perUnit, 4);
        r.VolBblText = FormatDensity(volBbl);
    }

    private static ProductInventoryRow CloneRow(ProductInventoryRow p) => new()
    {
        Id = p.Id,
        Product = p.Product,
        Unit = p.Unit,
        Price = p.Price,
        Initial = p.Initial,
        Received = p.Received,
        Returned = p.Returned,
        Adjusted = p.Adjusted,
        Used = p.Used,
        Final = p.Final,
        SpecificGravity = p.SpecificGravity ?? VolumeCalcEngine.GuessProductSg(p.Product),
        Cost = p.Cost,
    };

    /// <summary>
    /// A null value shows the empty placeholder text instead of a number.
    /// </summary>
    private static string FormatDensity(decimal? v, int decimals = 3) =>
        v is null ? AppStrings.FormatEmptyValue() : NumberDisplay.Format(v, decimals);
}

public partial class ProductAdditionRowVm : ObservableObject
{
    public string Product { get; init; } = AppStrings.FormatEmptyValue();
    public string Unit { get; init; } = AppStrings.FormatEmptyValue();

    [ObservableProperty]
    private string sgText = AppStrings.FormatEmptyValue();
    [ObservableProperty]
    private string usedText = AppStrings.FormatEmptyValue();
    [ObservableProperty]
    private string volPerUnitText = AppStrings.FormatEmptyValue();
    [ObservableProperty]
    private string volBblText = AppStrings.FormatEmptyValue();

    /// <summary>
    /// Null gravity or used values show the placeholder; numbers are written with the invariant
    /// culture.
    /// </summary>
    public static ProductAdditionRowVm From(ProductInventoryRow p) => new()
    {
        Product = p.Product,
        Unit = p.Unit,
        SgText = p.SpecificGravity?.ToString(AppCultureInfo.Invariant) ?? AppStrings.FormatEmptyValue(),
        UsedText = p.Used?.ToString(AppCultureInfo.Invariant) ?? AppStrings.FormatEmptyValue(),
    };
}
