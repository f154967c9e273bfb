/*
 * Row view models for the drilling report's tables. In each class, the init-only keys are fixed
 * when the row is built. The [ObservableProperty] fields become generated properties that raise
 * change notifications when they are edited. Every value the user sees is kept as a string.
 * PumpMatrixRowVm works out its row kind and its quantity caption from RowKey alone.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels
{   
    public partial class TimeDistributionRowVm : ObservableObject
    {
        /// <summary>
        /// OperationKey identifies the row and never changes after construction, so the displayed
        /// Operation text can be relabelled without losing that identity.
        /// </summary>
        public string OperationKey { get; init; } = "";
        [ObservableProperty] private string _operation = "";
        [ObservableProperty] private string _hours = "";
    }

    public partial class ServiceRowVm : ObservableObject
    {
        public string NameKey { get; init; } = "";
        public string UnitKey { get; init; } = "";

        [ObservableProperty] private string _name = "";
        [ObservableProperty] private string _unit = "";
        [ObservableProperty] private string _price = "";
        [ObservableProperty] private string _adjusted = "";
        [ObservableProperty] private string _usage = "";
        [ObservableProperty] private string _cost = "";
    }

    public partial class PumpMatrixRowVm : ObservableObject
    {
        public string RowKey { get; init; } = "";
        /// <summary>
        /// The default is an empty array rather than null, so bindings can enumerate the options
        /// even when none were supplied.
        /// </summary>
        public IReadOnlyList<string> InUseOptions { get; init; } = Array.Empty<string>();

        /// <summary>
        /// This is an exact, case-sensitive match on "InUse", and IsValueRow is its negation, so
        /// every row is exactly one of the two kinds.
        /// </summary>
        public bool IsInUseRow => RowKey == "InUse";
        public bool IsValueRow => !IsInUseRow;
        /// <summary>
        /// The caption is recomputed on each read and sends no change notification. Both diameter
        /// keys share "Pipe diameter", and any other key, including "InUse", gives an empty string.
        /// </summary>
        public string Quantity => RowKey switch
{
    "LinerIdIn" or "RodOdIn" => "Pipe diameter",
    "StrokeLengthIn" => "Stroke",
    "StrokePerMin" => "Stroke rate",
    "DisplacementBblPerStroke" => "Stroke displacement",
    "RateGpm" => "Liquid flow rate for drilling",
    _ => ""
};
        public bool IsCalcRow { get; init; }

        [ObservableProperty] private string _label = "";
        /// <summary>
        /// P1 to P4 hold one text cell per pump column.
        /// </summary>
        [ObservableProperty] private string _p1 = "";
        [ObservableProperty] private string _p2 = "";
        [ObservableProperty] private string _p3 = "";
        [ObservableProperty] private string _p4 = "";
    }

    public partial class InventoryProductRowVm : ObservableObject
    {
        public int Id { get; init; }
        public int RowNumber { get; init; }
        public string Reference { get; init; } = "";
        public string Product { get; init; } = "";
        public string Unit { get; init; } = "";

        /// <summary>
        /// The quantities are plain strings, and this class does no arithmetic, so Final and Cost
        /// are not derived from the other fields here.
        /// </summary>
        [ObservableProperty] private string _price = "";
        [ObservableProperty] private string _initial = "";
        [ObservableProperty] private string _received = "";
        [ObservableProperty] private string _returned = "";
        [ObservableProperty] private string _adjusted = "";
        [ObservableProperty] private string _used = "";
        [ObservableProperty] private string _final = "";
        [ObservableProperty] private string _cost = "";
    }
}
