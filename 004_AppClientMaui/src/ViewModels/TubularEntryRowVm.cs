using CommunityToolkit.Mvvm.ComponentModel;

namespace App.Client.Maui.ViewModels;

/// <summary>
/// Editable grid row for one catalog entry. Numeric fields are bound as strings —
/// ":F3" param formatting doesn't round-trip reliably through Entry bindings
/// (WinUI native UpdateSourceTrigger edge cases) and a UI bug there would
/// silently corrupt persistence.
/// </summary>
public partial class TubularEntryRowVm : ObservableObject
{
    /// <summary>
    /// All fields start as "" so From and ToEntity never see a null string.
    /// </summary>
    [ObservableProperty] private string description = "";
    [ObservableProperty] private string nominalOd = "";
    [ObservableProperty] private string pipeId = "";
    [ObservableProperty] private string nominalWt = "";
    [ObservableProperty] private string adjustWt = "";
    [ObservableProperty] private string grade = "";
    [ObservableProperty] private string yield = "";
    [ObservableProperty] private string upset = "";
    [ObservableProperty] private string connection = "";
    [ObservableProperty] private string toolOd = "";

    // "" → "" (not "0.000") so the optional ToolOdIn field displays as an empty
    // cell instead of pretending it has a measured value.
    public static TubularEntryRowVm From(VeldaNex.Core.Entities.TubularEntry e) => new()
    {
        Description = e.Description ?? "",
        NominalOd = Fmt(e.NominalOdIn),
        PipeId = Fmt(e.PipeIdIn),
        NominalWt = Fmt(e.NominalWtLbPerFt),
        AdjustWt = Fmt(e.AdjustWtLbPerFt),
        Grade = e.Grade ?? "",
        Yield = Fmt(e.YieldPsi),
        Upset = e.Upset ?? "",
        Connection = e.Connection ?? "",
        ToolOd = Fmt(e.ToolOdIn),
    };

    /// <summary>
    /// Builds a new entity from the row's text. Optional text fields that are blank or whitespace
    /// become null, while Description is only trimmed and is never null.
    /// </summary>
    public VeldaNex.Core.Entities.TubularEntry ToEntity() => new()
    {
        Description = Description.Trim(),
        NominalOdIn = Dec(NominalOd),
        PipeIdIn = Dec(PipeId),
        NominalWtLbPerFt = Dec(NominalWt),
        AdjustWtLbPerFt = Dec(AdjustWt),
        Grade = string.IsNullOrWhiteSpace(Grade) ? null : Grade.Trim(),
        YieldPsi = Dec(Yield),
        Upset = string.IsNullOrWhiteSpace(Upset) ? null : Upset.Trim(),
        Connection = string.IsNullOrWhiteSpace(Connection) ? null : Connection.Trim(),
        ToolOdIn = Dec(ToolOd),
    };

    /// <summary>
    /// Formats to three decimals, so a stored 5.5 shows as "5.500"; null becomes "" so an empty
    /// cell stays empty on a round trip.
    /// </summary>
    private static string Fmt(decimal? v) => v is { } x ? x.ToString("F3") : "";
    /// <summary>
    /// Text that fails to parse, including blank or partly typed input, becomes null rather than
    /// zero, so a bad cell clears the field instead of storing 0.
    /// </summary>
    private static decimal? Dec(string s) => decimal.TryParse(s, out var d) ? d : null;
}
