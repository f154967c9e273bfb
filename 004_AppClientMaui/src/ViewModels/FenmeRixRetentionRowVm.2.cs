/*
 * Holds one row's values as bindable state: for each field marked ObservableProperty, the
 * toolkit's source generator adds a public property that raises change notifications, so a bound
 * view updates whenever a value is set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixRetentionRowVm: ObservableObject
{
    /// <summary>
    /// The row number is the only numeric field and starts at 0.
    /// </summary>
    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private int _rowNumber;

    /// <summary>
    /// Each text field starts from the value StringTable.fk() returns, so a new row shows that
    /// value until it is set.
    /// </summary>
    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _time = global::Resources.StringTable.fk();

    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _depth = global::Resources.StringTable.fk();

    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _wetMass = global::Resources.StringTable.fk();

    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _dryMass = global::Resources.StringTable.fk();

    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _oilMl = global::Resources.StringTable.fk();

    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _waterMl = global::Resources.StringTable.fk();

    /// <summary>
    /// The percentage and per-kilogram values are also stored as text.
    /// </summary>
    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _oilPercent = global::Resources.StringTable.fk();

    [global::CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
    private string _oilPerKg = global::Resources.StringTable.fk();
}
