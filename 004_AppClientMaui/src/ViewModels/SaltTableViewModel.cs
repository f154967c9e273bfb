/*
 * Shows a fixed density/volume table for the chosen salt and interpolates one row from a typed
 * value. Changing the salt rebuilds the rows and the saturation note and then reruns the lookup.
 * Changing the lookup kind or the value reruns only the lookup. Each table row is turned into
 * display strings by SaltTableRowVm.From, and the close command pops the shell overlay.
 */
using System.Collections.ObjectModel;
using App.Core.Data;
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using static VeldaNex.Core.Engineering.SaltTables;
using NumberDisplay = VeldaNex.Core.NumberDisplay;

namespace App.Client.Maui.ViewModels;

/// <summary>Client-side view model for the Salt Density/Volume Tables calc (client-only calc).</summary>
public partial class SaltTableViewModel : ObservableObject
{
    private readonly IShellOverlayService _overlay;
    public IReadOnlyList<string> SaltOptions { get; } = Salts.Select(s => s.Name).ToList();
    public IReadOnlyList<string> LookupOptions { get; } = new[] { "Weight %", "Density (ppg)", "Chlorides (mg/L)" };
    public ObservableCollection<SaltTableRowVm> Rows { get; } = new();

    [ObservableProperty] private string _selectedSalt;
    [ObservableProperty] private string _selectedLookup = "Weight %";
    [ObservableProperty] private string _lookupValue = "";
    [ObservableProperty] private string _resultText = "";
    [ObservableProperty] private string _saturationText = "";

    public SaltTableViewModel(IShellOverlayService overlay)
    {
        _overlay = overlay;
        // Assigning the backing field does not fire OnSelectedSaltChanged, so the next line runs
        // Refresh once by hand.
        _selectedSalt = SaltOptions[0];
        Refresh();
    }

    /// <summary>
    /// If no salt matches the selected name, the first salt in the list is used.
    /// </summary>
    private Salt Salt => Salts.FirstOrDefault(s => s.Name == SelectedSalt) ?? Salts[0];

    partial void OnSelectedSaltChanged(string value) => Refresh();
    partial void OnSelectedLookupChanged(string value) => UpdateLookup();
    partial void OnLookupValueChanged(string value) => UpdateLookup();

    /// <summary>
    /// Clears and refills the rows, sets the saturation note, then reruns the lookup so the result
    /// matches the new salt.
    /// </summary>
    private void Refresh()
    {
        Rows.Clear();
        foreach (var r in Table(Salt)) Rows.Add(SaltTableRowVm.From(r));
        SaturationText = $"Saturation at 20 °C ≈ {Salt.SaturationWtPercent:0.#} wt %. " +
                         "Densities: CRC Handbook, 20 °C.";
        UpdateLookup();
    }

    private void UpdateLookup()
    {
        // When the text does not parse, a prompt replaces the old result and no lookup runs.
        if (DecimalText.Parse(LookupValue) is not { } v) { ResultText = "Enter a value to interpolate the table."; return; }
        // Any label not matched here, including "Weight %", looks up by weight percent.
        var by = SelectedLookup switch
        {
            "Density (ppg)" => LookupBy.DensityPpg,
            "Chlorides (mg/L)" => LookupBy.ChloridesMgPerL,
            _ => LookupBy.WeightPercent,
        };
        // The decimal input is cast to double for the lookup, and a null result is shown as out of
        // range.
        var r = Lookup(Salt, by, (double)v);
        ResultText = r is null
            ? "Outside this salt's table range."
            : $"{N(r.WtPercent, 2)} wt %  ·  SG {N(r.Sg, 4)}  ·  {N(r.DensityPpg, 2)} ppg  ·  " +
              $"Cl⁻ {N(r.ChloridesMgPerL, 0)} mg/L  ·  salt {N(r.SaltLbPerBbl, 1)} lb/bbl  ·  " +
              $"water {N(r.WaterBblPerBbl, 3)} bbl/bbl";
    }

    [RelayCommand]
    private Task CloseAsync() => _overlay.PopAsync();

    /// <summary>
    /// Casts the double to decimal and formats it with the given number of decimals.
    /// </summary>
    private static string N(double v, int decimals) => NumberDisplay.Format((decimal)v, decimals);
}

/// <summary>One formatted table row for display.</summary>
public sealed class SaltTableRowVm
{
    public string WtPercent { get; init; } = "";
    public string Sg { get; init; } = "";
    public string DensityPpg { get; init; } = "";
    public string ChloridesMgPerL { get; init; } = "";
    public string SaltMgPerL { get; init; } = "";
    public string SaltLbPerBbl { get; init; } = "";
    public string WaterBblPerBbl { get; init; } = "";

    /// <summary>
    /// Chlorides and salt in mg/L are rounded to whole numbers before formatting, and the other
    /// columns are formatted with fixed decimals.
    /// </summary>
    public static SaltTableRowVm From(Row r) => new()
    {
        WtPercent = NumberDisplay.Format((decimal)r.WtPercent, 1),
        Sg = NumberDisplay.Format((decimal)r.Sg, 4),
        DensityPpg = NumberDisplay.Format((decimal)r.DensityPpg, 2),
        ChloridesMgPerL = NumberDisplay.Format((decimal)Math.Round(r.ChloridesMgPerL, 0), 0),
        SaltMgPerL = NumberDisplay.Format((decimal)Math.Round(r.SaltMgPerL, 0), 0),
        SaltLbPerBbl = NumberDisplay.Format((decimal)r.SaltLbPerBbl, 1),
        WaterBblPerBbl = NumberDisplay.Format((decimal)r.WaterBblPerBbl, 3),
    };
}
