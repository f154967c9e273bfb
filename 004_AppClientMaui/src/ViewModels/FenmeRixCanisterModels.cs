/*
 * Holds bindable row and summary-line models; each private field becomes a generated property that
 * raises change notifications for UI bindings.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixFiltrationRowVm : ObservableObject
{
    /// <summary>
    /// The toolkit generates a public RowNumber property from this field, and setting it raises
    /// PropertyChanged.
    /// </summary>
    [ObservableProperty]
    private int rowNumber;

    /// <summary>
    /// Numeric-looking columns are stored as strings that default to empty, so a new row's bound
    /// fields start blank rather than null or zero.
    /// </summary>
    [ObservableProperty]
    private string unit = "";

    [ObservableProperty]
    private string media = "";

    [ObservableProperty]
    private string micron = "";

    [ObservableProperty]
    private string cartridges = "";

    [ObservableProperty]
    private string hours = "";

    [ObservableProperty]
    private string filtered = "";

    [ObservableProperty]
    private string ntuIn = "";

    [ObservableProperty]
    private string ntuOut = "";

    [ObservableProperty]
    private string efficiency = "";
}

public partial class FenmeRixTankRowVm : ObservableObject
{
    /// <summary>
    /// RowNumber has no initializer, so a new row reports 0 until it is assigned.
    /// </summary>
    [ObservableProperty]
    private int rowNumber;

    [ObservableProperty]
    private string tank = "";

    [ObservableProperty]
    private string fluid = "";

    [ObservableProperty]
    private string density = "";

    [ObservableProperty]
    private string volume = "";
}

public partial class FenmeRixExtraTestRowVm : ObservableObject
{
    [ObservableProperty]
    private int rowNumber;

    [ObservableProperty]
    private string label = "";

    [ObservableProperty]
    private string unit = "";

    [ObservableProperty]
    private string value = "";
}

public partial class FenmeRixSummaryLineVm : ObservableObject
{
    /// <summary>
    /// Unlike the row models, a summary line has no RowNumber; it pairs one label with a Today
    /// figure and a ToDate figure that share one unit.
    /// </summary>
    [ObservableProperty]
    private string label = "";

    [ObservableProperty]
    private string today = "";

    [ObservableProperty]
    private string toDate = "";

    [ObservableProperty]
    private string unit = "";
}
