/*
 * Defines three row view models for waste, displacement and spacer tables, each holding an integer
 * row number plus text fields that start as "-". The CommunityToolkit source generator turns every
 * [ObservableProperty] field into a public property that raises change notifications. That is why
 * each class is partial and derives from ObservableObject.
 */
using CommunityToolkit.Mvvm.ComponentModel;
namespace App.Client.Maui.ViewModels;

/// <summary>String-backed fenmerix waste row.</summary>
public partial class FenmeRixWasteRowVm : ObservableObject
{
    /// <summary>
    /// RowNumber is the only numeric field and stays 0 until a caller assigns it.
    /// </summary>
    [ObservableProperty]
    private int _rowNumber;
    /// <summary>
    /// Quantities and costs are stored as strings, so nothing here parses, validates or formats
    /// them.
    /// </summary>
    [ObservableProperty] private string _source    = "-";
    [ObservableProperty] private string _handling  = "-";
    [ObservableProperty] private string _facility  = "-";
    [ObservableProperty] private string _volume    = "-";
    [ObservableProperty] private string _density   = "-";
    [ObservableProperty] private string _weight    = "-";
    [ObservableProperty] private string _loads     = "-";
    [ObservableProperty] private string _carrier   = "-";
    [ObservableProperty] private string _transportCost = "-";
    [ObservableProperty] private string _disposalCost  = "-";
    [ObservableProperty] private string _ticket        = "-";
}

/// <summary>String-backed fenmerix displacement row.</summary>
public partial class FenmeRixDisplacementRowVm : ObservableObject
{
    [ObservableProperty]
    private int _rowNumber;
    /// <summary>
    /// Readings are plain text as well, with no numeric checks or units.
    /// </summary>
    [ObservableProperty] private string _time      = "-";
    [ObservableProperty] private string _pumped    = "-";
    [ObservableProperty] private string _ntu       = "-";
    [ObservableProperty] private string _rate      = "-";
    [ObservableProperty] private string _pressure  = "-";
}

/// <summary>String-backed fenmerix spacer row.</summary>
public partial class FenmeRixSpacerRowVm : ObservableObject
{
    [ObservableProperty]
    private int _rowNumber;
    /// <summary>
    /// Each field starts as "-" until it is assigned.
    /// </summary>
    [ObservableProperty] private string _name        = "-";
    [ObservableProperty] private string _volume      = "-";
    [ObservableProperty] private string _density     = "-";
    [ObservableProperty] private string _composition = "-";
    [ObservableProperty] private string _location    = "-";
}
