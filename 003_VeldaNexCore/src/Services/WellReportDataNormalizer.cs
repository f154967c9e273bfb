/*
 * Fills gaps in a report sheet in place: null sections get new objects, empty row lists get
 * default rows, and nozzles reach ten entries.
 */
using VeldaNex.Core.Entities;

namespace VeldaNex.Core.Services;

public static class WellReportDataNormalizer
{
    public static void EnsureStructure(WellReportData sheet)
    {
        sheet.General ??= new WellGeneralData();
        sheet.Bit ??= new BitRecord();
        if (sheet.CasedHole.Count == 0)
            sheet.CasedHole = CasedHoleRow.DefaultRows();
        if (sheet.OpenHole.Count == 0)
            sheet.OpenHole = OpenHoleRow.DefaultRows();
        if (sheet.DrillString.Count == 0)
            sheet.DrillString = DrillStringRow.DefaultRows();
        if (sheet.Nozzles32nd.Count == 0)
            sheet.Nozzles32nd = Enumerable.Repeat<decimal?>(null, 10).ToList();
        // A nozzle list of 3 gets 7 nulls appended to make 10; one longer than 10 is left as is.
        while (sheet.Nozzles32nd.Count < 10)
            sheet.Nozzles32nd.Add(null);
        if (sheet.Survey.Count == 0)
            sheet.Survey = SurveyStation.DefaultRows();
    }
}
