/*
 * Drives a unit converter form over the categories and units exposed by UnitConverter. Changing
 * the category rebuilds the unit list and resets the from and to picks. Every change to the
 * category, either unit or the input reruns the conversion into ResultText. Invalid indexes or
 * unparsable input show a dash instead of a result.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core;
using VeldaNex.Core.Engineering;
using UC = VeldaNex.Core.Engineering.UnitConverter;

namespace App.Client.Maui.ViewModels;

public partial class UnitConverterViewModel : ObservableObject
{
    public string Title => "Unit conversion";

    public string Subtitle =>
        "Convert between field and metric units — mirrors VeldaNex unit categories";

    public ObservableCollection<string> Categories { get; } = new();
    public ObservableCollection<string> Units { get; } = new();

    [ObservableProperty]
    private int _selectedCategoryIndex;

    [ObservableProperty]
    private int _fromUnitIndex;

    [ObservableProperty]
    private int _toUnitIndex;

    [ObservableProperty]
    private string _inputValue = "100";

    [ObservableProperty]
    private string _resultText = "—";

    public UnitConverterViewModel()
    {
        foreach (var c in UC.AllCategories)
        {
            Categories.Add(UC.CategoryName(c));
        }

        // Called directly because the category index starts at 0, and no change notification fires
        // for that initial value.
        RefreshUnits();
        RunConvert();
    }

    partial void OnSelectedCategoryIndexChanged(int value)
    {
        RefreshUnits();
        RunConvert();
    }

    partial void OnFromUnitIndexChanged(int value) => RunConvert();
    partial void OnToUnitIndexChanged(int value) => RunConvert();
    partial void OnInputValueChanged(string value) => RunConvert();

    private void RefreshUnits()
    {
        Units.Clear();
        if (SelectedCategoryIndex < 0 || SelectedCategoryIndex >= UC.AllCategories.Count)
        {
            return;
        }

        foreach (var u in UC.Units(UC.AllCategories[SelectedCategoryIndex]))
        {
            Units.Add(u);
        }

        // Both assignments raise their own change handlers and rerun the conversion. With three
        // units the picks become 0 and 1; with a single unit both are 0.
        FromUnitIndex = 0;
        ToUnitIndex = Units.Count > 1 ? 1 : 0;
    }

    [RelayCommand]
    private void Convert() => RunConvert();

    private void RunConvert()
    {
        // Also covers the moment inside RefreshUnits when FromUnitIndex has been reset but
        // ToUnitIndex still points past the end of a new, shorter unit list.
        if (SelectedCategoryIndex < 0 ||
            SelectedCategoryIndex >= UC.AllCategories.Count ||
            FromUnitIndex < 0 ||
            ToUnitIndex < 0 ||
            FromUnitIndex >= Units.Count ||
            ToUnitIndex >= Units.Count)
        {
            ResultText = "—";
            return;
        }

        // Parses with the current culture, so the decimal separator follows the device settings.
        if (!double.TryParse(InputValue, out var value))
        {
            ResultText = "—";
            return;
        }

        var category = UC.AllCategories[SelectedCategoryIndex];
        var from = Units[FromUnitIndex];
        var to = Units[ToUnitIndex];
        var result = UC.Convert(category, value, from, to);
        // The target unit name is appended after a space, so the text reads as the number followed
        // by that unit.
        ResultText = NumberDisplay.Format(result, 10) + " " + to;
    }
}
