/*
 * Holds the row models that report tables bind to; each derives from ObservableObject, so every
 * field marked ObservableProperty becomes a generated public property that raises PropertyChanged
 * when set. Keys, ids, product and unit are init-only, fixed once a row is built, and raise no
 * change notification. Editable cell values are held as strings initialised from
 * StringTable.DefaultText(), and these types do no parsing or validation of them. The classes
 * share no state and need no call order.
 */
using System.Collections.ObjectModel;using System.ComponentModel;using CommunityToolkit.Mvvm.ComponentModel;using CommunityToolkit.Mvvm.Input;using Resources;namespace App.Client.Maui.ViewModels;
public partial class SolidsEquipmentRowVm : ObservableObject
{
    /// <summary>
    /// Init-only, so it cannot change after construction, unlike the Equipment text generated
    /// below.
    /// </summary>
    public string EquipmentKey { get; init; } = StringTable.DefaultText();

    [ObservableProperty]
    private int rowNumber;

    [ObservableProperty]
    private string equipment = StringTable.DefaultText();

    [ObservableProperty]
    private string screen = StringTable.DefaultText();

    [ObservableProperty]
    private string underflow = StringTable.DefaultText();

    [ObservableProperty]
    private string overflow = StringTable.DefaultText();

    [ObservableProperty]
    private string hours = StringTable.DefaultText();

    [ObservableProperty]
    private string cumulativeHours = StringTable.DefaultText();

    [ObservableProperty]
    private string screensRemaining = StringTable.DefaultText();
}

public partial class TimeDistributionRowVm : ObservableObject
{
    public string OperationKey { get; init; } = StringTable.DefaultText();

    [ObservableProperty]
    private string operation = StringTable.DefaultText();

    [ObservableProperty]
    private string hours = StringTable.DefaultText();
}

public partial class PitRowVm : ObservableObject
{
    [ObservableProperty]
    private int rowNumber;

    [ObservableProperty]
    private string name = StringTable.DefaultText();

    [ObservableProperty]
    private string volume = StringTable.DefaultText();

    [ObservableProperty]
    private string mudWeight = StringTable.DefaultText();

    [ObservableProperty]
    private string mudType = StringTable.DefaultText();
}

public partial class PremixMatrixRowVm : ObservableObject
{
    public string RowKey { get; init; } = StringTable.DefaultText();
    /// <summary>
    /// Fixed at construction; unlike the Pm1 to Pm3 cells, it raises no change notification.
    /// </summary>
    public bool IsCalcRow { get; init; }

    [ObservableProperty]
    private string label = StringTable.DefaultText();

    [ObservableProperty]
    private string pm1 = StringTable.DefaultText();

    [ObservableProperty]
    private string pm2 = StringTable.DefaultText();

    [ObservableProperty]
    private string pm3 = StringTable.DefaultText();
}

public partial class NozzleRowVm : ObservableObject
{
    [ObservableProperty]
    private int rowNumber;

    [ObservableProperty]
    private string value = StringTable.DefaultText();
}

public partial class ConcentrationProductRowVm : ObservableObject
{
    public int Id { get; init; }
    public string Product { get; init; } = StringTable.DefaultText();
    public string Unit { get; init; } = StringTable.DefaultText();
    /// <summary>
    /// Get-only and initialised to true, so every instance reports true here and in IsFinalCalc,
    /// and an object initializer cannot change them.
    /// </summary>
    public bool IsPremixCalc { get; } = true;
    public bool IsFinalCalc { get; } = true;

    [ObservableProperty]
    private string used = StringTable.DefaultText();

    [ObservableProperty]
    private string toPremix1 = StringTable.DefaultText();

    [ObservableProperty]
    private string toPremix2 = StringTable.DefaultText();

    [ObservableProperty]
    private string toPremix3 = StringTable.DefaultText();

    [ObservableProperty]
    private string premix1Conc = StringTable.DefaultText();

    [ObservableProperty]
    private string premix2Conc = StringTable.DefaultText();

    [ObservableProperty]
    private string premix3Conc = StringTable.DefaultText();

    [ObservableProperty]
    private string previousConc = StringTable.DefaultText();

    [ObservableProperty]
    private string currentConc = StringTable.DefaultText();

    [ObservableProperty]
    private string finalConc = StringTable.DefaultText();
}
