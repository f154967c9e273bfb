/*
 * Builds a "Field Operations" worksheet in a ClosedXML workbook from a daily report's field
 * analytics. The static entry point creates a fresh private Writer, which replaces any sheet of
 * that name, computes a summary, then passes a running row cursor through each section writer in a
 * fixed order. Header rows and data rows share the writer's money-column set: a header records
 * which columns have "$" in their titles, and the data and total rows below it apply the money
 * format there. For that reason a header must come before its rows, and each new section title or
 * header resets the set. Measured values are converted to display units by Cvt, and WriteCell
 * chooses each cell's number format.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ClosedXML.Excel;
using VeldaNex.Core.Engineering;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Excel;

/// <summary>
/// Writes a daily report's field-operations analytics (<see cref="FenmeRixReportData"/>) as a
/// styled block of sections computed by <see cref="FenmeRixEngine.Compute"/>. The sections are
/// always written in the same order and empty ones are skipped.
/// </summary>
public static class FenmeRixSheetWriter
{
    /// <summary>
    /// Write matches an existing sheet against this name ignoring case, so a sheet with the same
    /// name in other casing is also removed.
    /// </summary>
    public const string SheetName = "Field Operations";

    /// <summary>
    /// The three fills are HeaderFill, behind column header rows that use white bold text;
    /// AccentFill, behind the merged section-title bands; and MarginFill, behind total rows.
    /// </summary>
    private static readonly XLColor HeaderFill = XLColor.FromHtml("#1B2E4B");
    private static readonly XLColor AccentFill = XLColor.FromHtml("#EFF6FF");
    private static readonly XLColor MarginFill = XLColor.FromHtml("#F3F4F6");

    /// <summary>
    /// When no units are passed, DisplayUnits.Current is used. A new Writer is built for each call,
    /// so the money-column set never carries over between calls.
    /// </summary>
    public static void Write(
        XLWorkbook wb,
        DailyReport report,
        Well well,
        DisplayUnits? units = null)
    {
        new Writer(units ?? DisplayUnits.Current).Write(wb, report, well);
    }

    private sealed class Writer
    {
        /// <summary>
        /// Used by Cvt to convert values, and by du.Unit and du.Text to render unit labels and
        /// header titles.
        /// </summary>
        private readonly DisplayUnits du;

        // Column indices (1-based) that take the money format, taken from "$" header titles.
        private readonly HashSet<int> _moneyColumns;

        // Display settings are read once per writer instance.
        private readonly ReportDisplaySettings _settings;

        public Writer(DisplayUnits units)
        {
            du = units;
            _moneyColumns = new HashSet<int>();
            _settings = ReportDisplaySettings.Current;
        }

        public void Write(XLWorkbook wb, DailyReport report, Well well)
        {
            // The old sheet is deleted before the HasEntries check, so a report with no fenmerix
            // entries leaves the workbook without this sheet rather than keeping a stale one.
            wb.Worksheets
                .FirstOrDefault(w => w.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                ?.Delete();

            if (!FenmeRixEngine.HasEntries(report.FenmeRix)) return;

            // Compute supplies the totals and derived rows. The raw report.FenmeRix lists are
            // still passed to the sections that print entered rows: screens, waste, displacement
            // and extra tests.
            var summary = FenmeRixEngine.Compute(report);
            var data = report.FenmeRix;

            var sheet = wb.Worksheets.Add(SheetName);
            // These are sheet-wide defaults, which the styles set later on individual cells
            // override.
            sheet.Style.Font.FontName = "Calibri";
            sheet.Style.Font.FontSize = 10;
            sheet.ShowGridLines = false;

            int r = 1;
            sheet.Cell(r, 1).Value = "Field Operations";
            sheet.Cell(r, 1).Style.Font.Bold = true;
            sheet.Cell(r, 1).Style.Font.FontSize = 14;
            r++;
            sheet.Cell(r, 1).Value = $"{well.Name}   Report #{report.ReportNumber}   {report.ReportDate:yyyy-MM-dd}";
            // Row 1 holds the title and row 2 the well and report line. Adding 2 leaves row 3
            // blank, so the first section title lands on row 4.
            r += 2;

            // Each section starts at r and returns the row after its own blank spacer row. A
            // skipped section returns r unchanged, so an empty section leaves no gap.
            r = WriteDailySummary(sheet, r, summary);
            r = WriteSolidsControl(sheet, r, summary);
            r = WriteScreensBySheec(sheet, r, data, summary);
            r = WriteLosses(sheet, r, summary);
            r = WriteBenchmarks(sheet, r, summary);
            r = WriteRetention(sheet, r, summary);
            r = WriteWaste(sheet, r, data, summary);
            r = WriteDisplacement(sheet, r, data, summary);
            // Extra Tests comes last, so it returns nothing.
            WriteExtraTests(sheet, r, data);

            // Autofit covers columns 1 to 12, the width of the Solids Control section, with widths
            // clamped to the range 10 to 42. The row range ends at the last used row, or at row 1
            // if LastRowUsed returns null.
            sheet.Columns(1, 12).AdjustToContents(1, Math.Max(1, sheet.LastRowUsed()?.RowNumber() ?? 1), minWidth: 10, maxWidth: 42);
            WorkbookDisplaySettings.FormatSheet(sheet);
        }

        // ══════════════════════════════════════════════════════════════════════
        // Sections
        // ══════════════════════════════════════════════════════════════════════

        private int WriteDailySummary(IXLWorksheet s, int r, FenmeRixSummary sum)
        {
            // Unlike the later sections, Daily Summary has no guard and is always written; null
            // values simply leave their cells cleared.
            r = SectionTitle(s, r, "Daily Summary", 6);
            // No title in this header contains "$", so the money-column set is empty and QtyRow
            // formats its money rows itself.
            WriteRow(s, r++, "", "Today", "To Date", "Unit");
            // A null To Date value, used for point values such as depth and hole size, leaves
            // column 3 empty.
            r = QtyRow(s, r, "Measured Depth (MD)", sum.MdFt, null, "ft");
            r = QtyRow(s, r, "Footage Drilled", sum.FootageFt, sum.FootageToDateFt, "ft");
            r = QtyRow(s, r, "Hole Size", sum.HoleSizeIn, null, "in");
            r = QtyRow(s, r, "Hole Drilled", sum.HoleDrilledBbl, sum.HoleDrilledToDateBbl, "bbl");
            r = QtyRow(s, r, "Daily Mud Cost", sum.DailyMudCost, sum.CumulativeMudCost, "$");
            r = QtyRow(s, r, "Mud Built", sum.BuiltBbl, sum.BuiltToDateBbl, "bbl");
            r = QtyRow(s, r, "Surface Loss", sum.SurfaceLossBbl, sum.SurfaceLossToDateBbl, "bbl");
            r = QtyRow(s, r, "Subsurface Loss", sum.SubsurfaceLossBbl, sum.SubsurfaceLossToDateBbl, "bbl");
            r = QtyRow(s, r, "Total Volume Not Accounted For", sum.VolumeNotAccountedForBbl, null, "bbl");
            r = QtyRow(s, r, "Equipment Cost", sum.EquipmentCost, sum.EquipmentCostToDate, "$");
            r = QtyRow(s, r, "Mud Discarded", sum.WasteBbl, sum.WasteToDateBbl, "bbl");
            r = QtyRow(s, r, "Mud Discarded Cost", sum.WasteCost, sum.WasteCostToDate, "$");
            return r + 1;
        }

        private int WriteSolidsControl(IXLWorksheet s, int r, FenmeRixSummary sum)
        {
            if (sum.SolidsUnits.Count == 0) return r;
            r = SectionTitle(s, r, "Solids Control", 12);
            // There are twelve header columns and none contains "$". As a result, the Equip Charge
            // and Cost cells are not money-formatted through the column set.
            WriteRow(s, r++,
                "Equipment","Equip Charge","# of Equip","Hours","Screen",
                "Inlet Solids Concentration (L)",
                "Underflow Volume (bbl)",
                "Solids Conc. (underflow)",
                "Solids Removed (bbl)",
                "Solids Removed " + du.Unit("lb"),
                "Fluid Discarded (bbl)", "Cost");
            // Only the measured quantities pass through Cvt. Charge, Units, Hours, Screen,
            // SolidsFraction and Cost are written as they are given.
            foreach (var u in sum.SolidsUnits)
                WriteRow(s, r++,
                    u.Equipment, u.Charge, u.Units, u.Hours, u.Screen,
                    Cvt(u.UnderflowPpg, "ppg"),
                    Cvt(u.DischargeBbl, "bbl"),
                    u.SolidsFraction,
                    Cvt(u.SolidsRemovedBbl, "bbl"),
                    Cvt(u.SolidsRemovedLb, "lb"),
                    Cvt(u.FluidDiscardedBbl, "bbl"),
                    u.Cost);
            // Seven nulls after the label place SolidsRemovedBbl in column 9, FluidDiscardedBbl in
            // column 11 and EquipmentCost in column 12, under their headers.
            WriteTotal(s, r++, 12, "Total", null,null,null,null,null,null,null,
                Cvt(sum.SolidsRemovedBbl, "bbl"), null,Cvt(sum.FluidDiscardedBbl, "bbl"),
                sum.EquipmentCost);
            // The quoted "%" in the format appends a literal percent sign without Excel's ×100
            // scaling, so a stored 87.25 shows as 87.3%.
            if (sum.SolidsRemovalEfficiencyPercent is { } eff)
            {
                s.Cell(r, 1).Value = "Solids Removal Efficiency";
                s.Cell(r, 12).Value = eff;
                s.Cell(r, 12).Style.NumberFormat.Format = "0.0\"%\"";
                r++;
            }

            return r + 1;
        }

        private int WriteScreensBySheec(IXLWorksheet s, int r, FenmeRixReportData data, FenmeRixSummary sum)
        {
            // The section appears if either the entered screen rows or the computed inventory has
            // entries. Each sub-table is then written only when its own list is non-empty.
            if (data.ShakerScreens.Count == 0 && sum.ScreenInventory.Count == 0) return r;
            r = SectionTitle(s, r, "Shaker Screens", 6);

            if (data.ShakerScreens.Count > 0)
            {
                WriteRow(s, r++, "Shaker", "Screen", "Panels", "Installed", "Removed", "Hours");
                foreach (var row in data.ShakerScreens)
                    WriteRow(s, r++, row.Shaker, row.Screen, row.Panels, row.Installed, row.Removed, row.Hours);
                // The installed and removed totals land in columns 4 and 5, under their headers,
                // while the band is shaded across all 6 columns.
                WriteTotal(s, r++, 6, "Total", null, null, sum.ScreensInstalled, sum.ScreensRemoved, null);
                // This blank row separates the screen log from the inventory table.
                r++;
            }

            if (sum.ScreenInventory.Count > 0)
            {
                WriteRow(s, r++, "Screen", "Start", "Received", "Returned", "Used", "Final");
                foreach (var row in sum.ScreenInventory)
                    WriteRow(s, r++, row.Screen, row.Start, row.Received, row.Returned, row.Used, row.Final);
            }

            return r + 1;
        }

        private int WriteLosses(IXLWorksheet s, int r, FenmeRixSummary sum)
        {
            if (sum.Losses.Count == 0) return r;
            r = SectionTitle(s, r, "Losses", 3);
            WriteRow(s, r++, "Location", "Type", "bbl");
            foreach (var l in sum.Losses)
                WriteRow(s, r++, l.Label, l.Type, Cvt(l.Bbl, "bbl"));
            // Both loss totals are written in column 3 whenever the section appears, even if every
            // loss is of one type.
            WriteTotal(s, r++, 3, "Total Surface Losses", null, Cvt(sum.SurfaceLossBbl, "bbl"));
            WriteTotal(s, r++, 3, "Total Subsurface Losses", null, Cvt(sum.SubsurfaceLossBbl, "bbl"));
            return r + 1;
        }

        private int WriteBenchmarks(IXLWorksheet s, int r, FenmeRixSummary sum)
        {
            if (sum.Benchmarks.Count == 0) return r;
            r = SectionTitle(s, r, "Benchmarks", 7);
            WriteRow(s, r++, "Benchmark", "Unit", "Today", "To Date", "Target Min", "Target Max", "Status");
            foreach (var b in sum.Benchmarks)
            {
                // Only these keys map to a base unit. Their values and targets pass through Cvt
                // and their unit label through du.Unit, while any other key keeps b.Unit and its
                // numbers as given.
                string? canonicalUnit = b.Key switch
                {
                    "Low Gravity" => "lb/bbl",
                    "Mud Cost Per Ft" => "$/ft",
                    "Dilution Volume" => "bbl",
                    "Solids Removed (bbl)" => "bbl",
                    "Waste Volume" => "bbl",
                    "Built Volume" => "bbl",
                    "ECD Change" => "ppg",
                    "Pressure" => "psi",
                    "Yield Point" => "lbf/100ft2",
                    "ROP" => "ft/hr",
                    _ => null,
                };
                // r is not advanced here because column 7 of this same row is styled next.
                WriteRow(s, r, b.Label,
                    canonicalUnit is null ? b.Unit : du.Unit(canonicalUnit),
                    canonicalUnit is null ? b.Today : Cvt(b.Today, canonicalUnit),
                    canonicalUnit is null ? b.ToDate : Cvt(b.ToDate, canonicalUnit),
                    canonicalUnit is null ? b.TargetMin : Cvt(b.TargetMin, canonicalUnit),
                    canonicalUnit is null ? b.TargetMax : Cvt(b.TargetMax, canonicalUnit),
                    b.Status);
                // Column 7 holds the status. "On target" is green, "Above target" and "Below
                // target" are red, and any other status is amber.
                var cell = s.Cell(r, 7);
                cell.Style.Font.Bold = true;
                cell.Style.Font.FontColor = b.Status switch
                {
                    "On target" => XLColor.FromHtml("#107C10"),
                    "Above target" or "Below target" => XLColor.FromHtml("#C42B1C"),
                    _ => XLColor.FromHtml("#C19C00")
                };
                r++;
            }

            return r + 1;
        }

        private int WriteRetention(IXLWorksheet s, int r, FenmeRixSummary sum)
        {
            if (sum.Retention.Count == 0) return r;
            r = SectionTitle(s, r, "Retention on Cuttings", 5);
            WriteRow(s, r++, "Time", "Depth (ft)", "Oil % (wet)", "Water % (wet)", "Oil on Cuttings (g/kg)");
            foreach (var rr in sum.Retention)
                WriteRow(s, r++, rr.Time, Cvt(rr.DepthFt, "ft"), rr.OilWtPercentWet, rr.WaterWtPercentWet, rr.OilGPerKgDry);
            // The average lands in column 3, under Oil % (wet).
            WriteTotal(s, r++, 5, "Average ROC%", null, sum.AverageRocPercent, null, null);
            return r + 1;
        }

        private int WriteWaste(IXLWorksheet s, int r, FenmeRixReportData data, FenmeRixSummary sum)
        {
            // Only the entered waste list decides whether this section appears. The totals and the
            // by-handling breakdown come from the summary.
            if (data.Waste.Count == 0) return r;
            r = SectionTitle(s, r, "Waste", 11);
            // "Transport $" and "Disposal $" mark columns 9 and 10 as money columns, so the data
            // rows and the Total row below get the money format there.
            WriteRow(s, r++, "Source", "Handling", "Facility", "Volume (bbl)", "Density (ppg)", "Weight (t)", "Loads", "Carrier", "Transport $", "Disposal $", "Ticket");
            foreach (var w in data.Waste)
                WriteRow(s, r++, w.Source, w.Handling, w.Facility, Cvt(w.VolumeBbl, "bbl"), Cvt(w.DensityPpg, "ppg"), w.WeightTonnes, w.Loads, w.Carrier, w.TransportCost, w.DisposalCost, w.Ticket);
            // The totals land in column 4 (volume), column 6 (tonnes) and column 10 (cost).
            WriteTotal(s, r++, 11, "Total", null, null,Cvt(sum.WasteBbl, "bbl"), null, sum.WasteTonnes, null, null, null, sum.WasteCost, null);
            r++;

            if (sum.WasteByHandling.Count > 0)
            {
                // This header has no "$", so it clears the money columns and the Cost column of
                // the breakdown is written with the plain number format.
                WriteRow(s, r++, "Handling", "Volume (bbl)", "Weight (t)", "Loads", "Cost");
                foreach (var h in sum.WasteByHandling)
                    WriteRow(s, r++, h.Handling, Cvt(h.VolumeBbl, "bbl"), h.WeightTonnes, h.Loads, h.Cost);
            }

            return r + 1;
        }

        private int WriteDisplacement(IXLWorksheet s, int r, FenmeRixReportData data, FenmeRixSummary sum)
        {
            // The section appears when any of these four lists has rows, and each sub-table then
            // checks its own list.
            bool any = data.Displacement.Count > 0 || data.Spacers.Count > 0 || data.Filtration.Count > 0 || data.MptTanks.Count > 0;
            if (!any) return r;
            r = SectionTitle(s, r, "Displacement", 9);

            if (data.Displacement.Count > 0)
            {
                WriteRow(s, r++, "Time", "Volume Pumped (bbl)", "NTU", "Pump Rate " + du.Unit("bpm"), "Pump Pressure (psi)");
                foreach (var d in data.Displacement)
                    WriteRow(s, r++, d.Time, Cvt(d.VolumePumpedBbl, "bbl"), d.Ntu, Cvt(d.PumpRateBpm, "bpm"), Cvt(d.PressurePsi, "psi"));
                // The pumped volume goes in column 2, and the final and minimum NTU go in columns
                // 3 and 4.
                WriteTotal(s, r++, 5, "Final NTU", Cvt(sum.DisplacementPumpedBbl, "bbl"), sum.DisplacementFinalNtu, sum.DisplacementMinNtu, null);
                r++;
            }

            if (data.Spacers.Count > 0)
            {
                WriteRow(s, r++, "Spacer", "Volume (bbl)", "Density (ppg)", "Composition", "Location");
                foreach (var sp in data.Spacers)
                    WriteRow(s, r++, sp.Name, Cvt(sp.VolumeBbl, "bbl"), Cvt(sp.DensityPpg, "ppg"), sp.Composition, sp.Location);
                WriteTotal(s, r++, 5, "Total", Cvt(sum.SpacerTotalBbl, "bbl"), null, null, null);
                r++;
            }

            // Rows are read from the summary's filtration list, which carries an efficiency for
            // each unit.
            if (sum.Filtration.Count > 0)
            {
                WriteRow(s, r++, "Unit", "Media", "Micron", "Cartridges", "Hours", "Volume (bbl)", "NTU In", "NTU Out", "Efficiency %");
                foreach (var f in sum.Filtration)
                    WriteRow(s, r++, f.Unit, f.Media, f.MicronRating, f.CartridgesUsed, f.Hours, Cvt(f.VolumeFilteredBbl, "bbl"), f.NtuIn, f.NtuOut, f.EfficiencyPercent);
                // Both the Today and To Date rows put cartridges in column 4 and filtered volume
                // in column 6.
                WriteTotal(s, r++, 9, "Today", null,null,sum.Cartridges, null,Cvt(sum.FilteredBbl, "bbl"), null, null, null);
                WriteTotal(s, r++, 9, "To Date", null,null,sum.CartridgesToDate,null,Cvt(sum.FilteredToDateBbl, "bbl"), null, null, null);
                r++;
            }

            if (data.MptTanks.Count > 0)
            {
                WriteRow(s, r++, "Tank", "Fluid", "Density (ppg)", "Volume (bbl)");
                foreach (var m in data.MptTanks)
                    WriteRow(s, r++, m.Tank, m.Fluid, Cvt(m.DensityPpg, "ppg"), Cvt(m.VolumeBbl, "bbl"));
                // The average density goes under Density (column 3) and the total volume under
                // Volume (column 4).
                WriteTotal(s, r++, 4, "Total / Avg", null, Cvt(sum.MptAverageDensityPpg, "ppg"), Cvt(sum.MptTotalBbl, "bbl"));
            }

            return r + 1;
        }

        private void WriteExtraTests(IXLWorksheet s, int r, FenmeRixReportData data)
        {
            if (data.ExtraTests.Count == 0) return;
            r = SectionTitle(s, r, "Extra Tests", 3);
            WriteRow(s, r++, "Test", "Unit", "Value");
            foreach (var t in data.ExtraTests)
                WriteRow(s, r++, new object?[] { t.Label, t.Unit, t.Value });
        }

        // ── Shared writers ────────────────────────────────────────────────────

        /// <summary>Merged, shaded section-title band spanning <paramref name="endColumn"/>.
        /// Returns the row below it.</summary>
        private int SectionTitle(IXLWorksheet s, int row, string title, int endColumn)
        {
            // Clearing the set here means a new section's rows never inherit the previous
            // section's money columns before their own header is written.
            _moneyColumns.Clear();
            var band = s.Range(row, 1, row, endColumn);
            // Only cell 1 receives the title; the merge makes it span out to endColumn.
            band.Merge();
            band.Style.Fill.BackgroundColor = AccentFill;
            band.Style.Font.Bold = true;
            s.Cell(row, 1).Value = title;
            return row + 1;
        }

        /// <summary>
        /// This header overload is picked by overload resolution only when every argument after the
        /// row is a string. A data row made up entirely of strings would therefore be styled as a
        /// header.
        /// </summary>
        private void WriteRow(IXLWorksheet s, int row, params string[] titles)
        {
            _moneyColumns.Clear();
            for (int c = 0; c < titles.Length; c++)
            {
                var cell = s.Cell(row, c + 1);
                // Each title passes through du.Text, and then every "$" is replaced by the
                // configured currency symbol. The money check below reads the raw title, so it
                // still works after the symbol has been replaced.
                cell.Value = du.Text(titles[c]).Replace("$", _settings.CurrencySymbol, StringComparison.Ordinal);
                // "$" headers mark money columns for the data rows below.
                if (titles[c].Contains('$')) _moneyColumns.Add(c + 1);
                cell.Style.Font.Bold = true;
                cell.Style.Font.FontColor = XLColor.White;
                cell.Style.Fill.BackgroundColor = HeaderFill;
                // The first column is left-aligned as a label column, and every other header cell
                // is centred.
                cell.Style.Alignment.Horizontal = c == 0 ? XLAlignmentHorizontalValues.Left : XLAlignmentHorizontalValues.Center;
            }
        }

        private int QtyRow(IXLWorksheet s, int r, string label, decimal? today, decimal? toDate, string units)
        {
            // Only length and volume units are converted. Any other unit, such as "$", maps to
            // null, so the values stay as given and the unit text only swaps "$" for the currency
            // symbol. For example, Footage Drilled converts both values with "ft", while Daily Mud
            // Cost writes them unchanged.
            string? canonical = units switch
            {
                "ft" => "ft",
                "in" => "in",
                "bbl" => "bbl",
                _ => null,
            };
            // The mixed string and decimal? arguments select the data-row overload.
            WriteRow(s, r, label,
                canonical is null ? today : Cvt(today, canonical),
                canonical is null ? toDate : Cvt(toDate, canonical),
                canonical is null ? units.Replace("$", _settings.CurrencySymbol, StringComparison.Ordinal) : du.Unit(canonical));
            // Money rows take the workbook money format on both value cells (Today / To Date).
            if (units == "$") WorkbookDisplaySettings.Money(s.Cell(r, 2), _settings);
            if (units == "$") WorkbookDisplaySettings.Money(s.Cell(r, 3), _settings);
            return r + 1;
        }

        /// <summary>
        /// Each value is written through WriteCell, the money format is applied to the columns
        /// recorded by the last header, and then a hairline is drawn under the cells that were
        /// written.
        /// </summary>
        private void WriteRow(IXLWorksheet s, int row, params object?[] values)
        {
            for (int c = 0; c < values.Length; c++)
            {
                WriteCell(s.Cell(row, c + 1), values[c]);
                // Data cells under a "$" header take the workbook money format.
                if (_moneyColumns.Contains(c + 1))
                    WorkbookDisplaySettings.Money(s.Cell(row, c + 1), _settings);
            }

            // The border spans only as many columns as there are values, so any trailing cells of
            // a wider section stay unbordered.
            s.Range(row, 1, row, values.Length).Style.Border.BottomBorder = XLBorderStyleValues.Hair;
        }

        /// <summary>Total row: bold, shaded grey, with a thin top border.</summary>
        private void WriteTotal(IXLWorksheet s, int row, int endColumn, params object?[] values)
        {
            // The values are written first, so money formatting from the column set still applies.
            // The styling then covers columns 1 to endColumn, which can be wider than the values
            // given; for example, the Shaker Screens total passes five values with endColumn 6.
            WriteRow(s, row, values);
            var band = s.Range(row, 1, row, endColumn);
            band.Style.Font.Bold = true;
            band.Style.Fill.BackgroundColor = MarginFill;
            band.Style.Border.TopBorder = XLBorderStyleValues.Thin;
        }

        /// <summary>
        /// A decimal? that has a value boxes to a decimal and matches the decimal case, while one
        /// without a value arrives here as null.
        /// </summary>
        private static void WriteCell(IXLCell cell, object? value)
        {
            switch (value)
            {
                case null:
                    // Only the contents are cleared, so fills and borders applied earlier stay in
                    // place.
                    cell.Clear(XLClearOptions.Contents);
                    break;
                case decimal d:
                    cell.Value = d;
                    // Whole numbers of magnitude 1000 or more get thousands separators and no
                    // decimals, so 1500 shows as 1,500. Anything else gets one decimal place, so
                    // 1500.5 shows as 1500.5, 12 as 12.0 and 0.04 as 0.0.
                    cell.Style.NumberFormat.Format = d == decimal.Truncate(d) && Math.Abs(d) >= 1000 ? "#,##0" : "0.0";
                    cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    break;
                case string s:
                    cell.Value = s;
                    break;
                default:
                    // Other types, such as integers, are stored as their ToString text rather than
                    // as numbers, so they get no number format.
                    cell.Value = value.ToString();
                    break;
            }
        }

        /// <summary>
        /// The value is converted from base units through double and back, and null stays null. The
        /// (decimal) cast throws OverflowException if the converted value is NaN, infinite or
        /// outside the decimal range.
        /// </summary>
        private decimal? Cvt(decimal? v, string units) => v.HasValue ? (decimal)du.FromBase((double)v.Value, units) : null;
    }
}
