/*
 * Backs the salt table screen. The selected salt name resolves to a Salt, whose table fills Rows
 * and whose saturation limit is shown. The lookup basis and typed value feed a single-row lookup,
 * shown as one string. A salt change rebuilds everything, while basis or value changes rerun only
 * the lookup.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using App.Client.Maui.Services;
using App.Core.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using Resources;
using static VeldaNex.Core.Engineering.SaltTables;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Backing state for the salt density table. Picks a salt type and a lookup basis
/// and recomputes the table rows and the single-value lookup.
/// </summary>
public partial class SaltTableViewModel : ObservableObject
{
    private readonly IShellOverlayService overlay;

    public IReadOnlyList<string> SaltOptions { get; } = Salts.Select(s => s.Name).ToList();

    public IReadOnlyList<string> LookupOptions { get; } = new[]
    {
        StringTable.Ua(),
        StringTable.lF(),
        StringTable.lf()
    };

    public ObservableCollection<SaltTableRowVm> Rows { get; } = new();

    [ObservableProperty] private string selectedSalt;
    [ObservableProperty] private string selectedLookup = StringTable.Ua();
    [ObservableProperty] private string lookupValue = StringTable.fk();
    [ObservableProperty] private string resultText = StringTable.fk();
    [ObservableProperty] private string saturationText = StringTable.fk();

    public SaltTableViewModel(IShellOverlayService overlay)
    {
        this.overlay = overlay;
        // Setting the field instead of the property skips OnSelectedSaltChanged, so the
        // constructor calls Regenerate itself. An empty Salts list would throw here.
        selectedSalt = SaltOptions[0];
        Regenerate();
    }

    /// <summary>
    /// An unknown or null name falls back to the first salt instead of yielding null.
    /// </summary>
    private Salt Salt => Salts.FirstOrDefault(s => s.Name == SelectedSalt) ?? Salts[0];

    partial void OnSelectedSaltChanged(string value) => Regenerate();
    partial void OnSelectedLookupChanged(string value) => UpdateLookup();
    partial void OnLookupValueChanged(string value) => UpdateLookup();

    private void Regenerate()
    {
        Rows.Clear();
        foreach (var r in SaltTables.Table(Salt))
            Rows.Add(SaltTableRowVm.From(r));

        SaturationText = StringTable.UB() + Salt.SaturationWtPercent.ToString(StringTable.Ub()) + StringTable.UC();
        // The lookup result depends on the salt, so it is recomputed after every rebuild.
        UpdateLookup();
    }

    private void UpdateLookup()
    {
        // Text that fails to parse stops here with a fixed message, and no lookup runs.
        if (DecimalText.Parse(LookupValue) is not decimal value)
        {
            ResultText = StringTable.Uc();
            return;
        }

        // Options are matched by string equality. Any selection other than the second or third
        // option looks up by weight percent.
        var by = SelectedLookup switch
        {
            var sel when sel == StringTable.lF() => LookupBy.Concentration,
            var sel when sel == StringTable.lf() => LookupBy.SpecificGravity,
            _ => LookupBy.Wt
        };

        var row = SaltTables.Lookup(Salt, by, (double)value);
        // A null row shows a fixed message. Otherwise the row's fields are joined into one line
        // with the table's decimals, except weight percent, which uses 2.
        ResultText = row is null
            ? StringTable.UG()
            : $"{Fmt(row.WtPercent, 2)}{StringTable.UD()}{Fmt(row.Sg, 4)}{StringTable.RO()}{Fmt(row.DensityPpg, 2)}{StringTable.Ud()}{Fmt(row.ChloridesMgPerL, 0)}{StringTable.UE()}{StringTable.Ue()}{Fmt(row.SaltLbPerBbl, 1)}{StringTable.UF()}{Fmt(row.WaterBblPerBbl, 3)}{StringTable.Uf()}";
    }

    [RelayCommand]
    private Task CloseAsync() => overlay.PopAsync();

    private static string Fmt(double d, int decimals) =>  NumberDisplay.Format((decimal)d, decimals);
}
