/*
 * Row view models for the editable tables of a report page: drill string, survey, mud properties,
 * rheology, mud specification and label/value rows. The [ObservableProperty] fields generate
 * change-notifying properties for binding, and most cell values are held as strings. Key is fixed
 * at construction through init, and the computed Quantity and IsCalculated members read it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

public partial class DrillStringRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _description = "";
    [ObservableProperty] private string _od = "";
    [ObservableProperty] private string _weight = "";
    [ObservableProperty] private string _id = "";
    [ObservableProperty] private string _length = "";
}

public partial class SurveyRowVm : ObservableObject
{
    [ObservableProperty] private int _rowNumber;
    [ObservableProperty] private string _md = "";
    [ObservableProperty] private string _inc = "";
    [ObservableProperty] private string _azi = "";
    [ObservableProperty] private string _tvd = "";
}

public partial class MudPropertyRowVm : ObservableObject
{
    /// <summary>
    /// Gel strength keys map to the yield point quantity, with its unit after the colon, and "k"
    /// maps to Consistency. Any other key takes the Label of the first matching entry in
    /// MudPropertyDefinitions.Properties, or "" when there is no match.
    /// </summary>
    public string Quantity => Key switch
    {
        "gel10s" or "gel10m" or "gel30m" => "Yield point:lb/100ft²",
        "k"                              => "Consistency",
        _ => VeldaNex.Core.Entities.MudPropertyDefinitions.Properties
                .FirstOrDefault(p => p.Key == Key)?.Label ?? ""
    };
    public string Key { get; init; } = "";
    [ObservableProperty] private string _label = "";
    [ObservableProperty] private string _s0 = "";
    [ObservableProperty] private string _s1 = "";
    [ObservableProperty] private string _s2 = "";
    [ObservableProperty] private string _s3 = "";
    public bool IsCalculated { get; init; }
}

public partial class MudRheologyRowVm : ObservableObject
{
    /// <summary>PV and YP are shown in the display units of their quantity; dial readings have none.</summary>
    public string Quantity => Key switch { "PV (cP)" => "Viscosity", "YP (lbf/100ft²)" => "Yield point", _ => Key };
    public string Key { get; init; } = "";
    [ObservableProperty] private string _label = "";
    [ObservableProperty] private string _s0 = "";
    [ObservableProperty] private string _s1 = "";
    [ObservableProperty] private string _s2 = "";
    [ObservableProperty] private string _s3 = "";
    /// <summary>
    /// True only for the same two key strings that Quantity tests, so renaming a key means changing
    /// both.
    /// </summary>
    public bool IsCalculated => Key is "PV (cP)" or "YP (lbf/100ft²)";
}

public partial class MudSpecRowVm : ObservableObject
{
    /// <summary>
    /// Finds the first SpecificationRows entry whose second item equals Key and returns its first
    /// item, or "" when that item is null.
    /// </summary>
    public string Quantity => VeldaNex.Core.Entities.MudPropertyDefinitions.SpecificationRows
                                  .FirstOrDefault(p => p.Item2 == Key).Item1 ?? "";
    public string Key { get; init; } = "";
    [ObservableProperty] private string _label = "";
    [ObservableProperty] private string _value = "";
    public bool IsText { get; init; }
    public IReadOnlyList<string>? ChoiceOptions { get; init; }
    /// <summary>
    /// Both null and an empty list give false.
    /// </summary>
    public bool IsChoice => ChoiceOptions is { Count: > 0 };
}

public partial class LabelValueRowVm : ObservableObject
{
    [ObservableProperty] private string _label = "";
    [ObservableProperty] private string _value = "";
    public bool IsReadOnly { get; init; }
    public bool HasRowAction { get; init; }
    public bool IsQuestionIcon { get; init; }
    public IRelayCommand? RowActionCommand { get; init; }
}
