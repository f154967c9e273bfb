/*
 * Exports a daily report's mud volume accounting to Excel. It fills in or copies the report's
 * volume data, recalculates the balance with VolumeBalanceEngine, and then writes sections top to
 * bottom: the summary, active pits, additions, losses and lease volumes. A local WriteRow helper
 * shares the row cursor, so each section starts two rows after the previous one ended.
 */
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Export;

public static class MudVolumeAccountingExporter
{
    public static void Export(Well well, DailyReport report, string filePath)
    {
        ExportFormatHelpers i = new();
        // Without volume data an empty object is used. Otherwise the recalculation below works on
        // the Clone result instead of report.Volume.
        VolumeReportData vol = report.Volume is null ? new VolumeReportData() : ExportFormatHelpers.Clone(report.Volume);
        // Must run before any Summary value is read.
        VolumeBalanceEngine.Recalculate(vol);

        var dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        using var xl = new XLWorkbook();
        var ws = xl.Worksheets.Add("Mud Accounting");
        ws.Cell(1, 1).Value = $"Well: {well.Name}  Report Date: {report.ReportNumber}";
        ws.Cell(2, 1).Value = report.ReportDate.ToString("MM/dd/yyyy");

        int r = 4;
        ws.Cell(r, 1).Value = "Volume balance summary";
        r++;
        // Captures r, so every call advances the shared cursor used by the surrounding code.
        void WriteRow(string label, decimal? v)
        {
            ws.Cell(r, 1).Value = i.UnitHeader(label, Var.VolumeUnit);
            ws.Cell(r, 2).Value = i.ToDisplay(v, Var.VolumeUnit);
            r++;
        }
        // Nine summary rows in a fixed order, from the hole volume through to the end volume.
        WriteRow(Var.Hole, vol.Summary.HoleBbl);
        WriteRow(Var.Pit, vol.Summary.PitBbl);
        WriteRow(Var.Circulating, vol.Summary.CirculatingBbl);
        WriteRow(Var.StartVolume, vol.Summary.StartVolBbl);
        WriteRow(Var.Additions, vol.Summary.AdditionBbl);
        WriteRow(Var.Losses, vol.Summary.LossBbl);
        WriteRow(Var.FromStorage, vol.Summary.FromStorageBbl);
        WriteRow(Var.ToStorage, vol.Summary.ToStorageBbl);
        WriteRow(Var.EndVolume, vol.Summary.EndVolBbl);

        r += 2;
        ws.Cell(r, 1).Value = "Mud inventory (active pit)";
        r++;
        ws.Cell(r, 1).Value = Var.Pit;
        ws.Cell(r, 2).Value = i.UnitHeader(Var.PitVolume, Var.VolumeUnit);
        ws.Cell(r, 3).Value = i.UnitHeader("Mud Weight (MW)", Var.MudWeightUnit);
        r++;
        // Each active pit gets one row: name, volume and mud weight.
        foreach (PitEntry pit in vol.ActivePits)
        {
            ws.Cell(r, 1).Value = pit.Name;
            ws.Cell(r, 2).Value = i.ToDisplay(pit.VolumeBbl, Var.VolumeUnit);
            ws.Cell(r, 3).Value = i.ToDisplay(pit.MudWeightPpg, Var.MudWeightUnit);
            r++;
        }

        r += 2;
        ws.Cell(r, 1).Value = Var.Additions;
        r++;
        // The pattern `is > 0` is false for null, so null, zero and negative additions are left
        // out. The same rule applies to losses below.
        foreach (VolumeLine line in vol.Additions.Where(l => l.Bbl is > 0))
            WriteRow(line.Label, line.Bbl);

        r += 2;
        ws.Cell(r, 1).Value = Var.Losses;
        r++;
        foreach (VolumeLine line in vol.Losses.Where(l => l.Bbl is > 0))
            WriteRow(line.Label, line.Bbl);

        r += 2;
        ws.Cell(r, 1).Value = Var.LeaseVolume;
        r++;
        // Each tuple supplies a label and a reader applied to vol.Lease. The third element is
        // ignored.
        foreach (var (label, read, _) in LeaseVolume.Rows())
            WriteRow(label, read(vol.Lease));

        ws.Columns().AdjustToContents();
        Excel.WorkbookDisplaySettings.Apply(xl);
        xl.SaveAs(filePath);
    }
}
