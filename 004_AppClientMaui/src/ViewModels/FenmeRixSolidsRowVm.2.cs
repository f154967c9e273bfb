/*
 * Holds one editable row of equipment charge, rate, flow, hours and solids-removal fields for
 * binding in the MAUI client. The toolkit source generator exposes each field as a notifying
 * public property. Every text field starts from the matching member of FenmeRixScreensRow.Default,
 * so a new row shows those defaults before any edit.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using App.Shared.FenmeRix.Models;

namespace App.Client.Maui.ViewModels;

public partial class FenmeRixSolidsRowVm : ObservableObject
{
    /// <summary>
    /// Has no initializer, so it stays at the int default of 0 until a number is assigned.
    /// </summary>
    [ObservableProperty] private int rowNumber;
    [ObservableProperty] private string equipment = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.Equipment;
    [ObservableProperty] private string charge = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.Charge;
    [ObservableProperty] private string units = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.Units;
    /// <summary>
    /// Rates, flows, hours, volume and cost are all strings, so text entered in the view reaches
    /// them unparsed, and this class does no numeric check.
    /// </summary>
    [ObservableProperty] private string dayRate = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.DayRate;
    [ObservableProperty] private string standbyRate = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.StandbyRate;
    [ObservableProperty] private string feedGpm = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.FeedGpm;
    [ObservableProperty] private string dischargeGpm = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.DischargeGpm;
    [ObservableProperty] private string comments = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.Comments;
    [ObservableProperty] private string hours = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.Hours;
    [ObservableProperty] private string solidsRemovedBbl = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.SolidsRemovedBbl;
    [ObservableProperty] private string cost = App.Shared.FenmeRix.Models.FenmeRixScreensRow.Default.Cost;
}
