/*
 * Flat row describing one report for list display, with two computed text lines.
 */
namespace App.Core.Data;

public sealed class ReportListItem
{
    public System.Guid Id
    {
        get; init;
    }

    public int ReportNumber
    {
        get; init;
    }

    public System.DateOnly ReportDate
    {
        get; init;
    }

    public string ReportTime
    {
        get; init;
    } = "";

    public string DepthText
    {
        get; init;
    } = "";

    public decimal? MeasuredDepthFt
    {
        get; init;
    }

    public bool IsLocked
    {
        get; init;
    }

    public string DateTimeLine
    {
        // The date is always written as year-month-day, followed by the ReportTime text unchanged.
        get => $"{ReportDate:yyyy-MM-dd} {ReportTime}";
    }

    public string ReportDepthLine
    {
        // For ReportNumber 7 and DepthText "8450 ft" this yields "R7 - 8450 ft".
        get => $"R{ReportNumber} - {DepthText}";
    }
}
