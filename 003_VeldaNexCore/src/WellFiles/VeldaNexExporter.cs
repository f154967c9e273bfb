/*
 * Turns one well and its daily reports into a VeldaNexDocument made of rows, each row a map from
 * column key to text, added under a logical file name. Export writes the well-level rows first:
 * the header, one Totreport row per drilling interval, then the product, service, engineering and
 * package catalog rows. It then calls WriteReport once per report, in ascending report number. A
 * single VeldaNexIdAllocator is created in Export and passed down, so every row id in one export
 * comes from that one instance. The name-to-id maps built in Export let WriteReport point its
 * usage rows at the catalog rows.
 */
using System.Globalization;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.WellFiles;

/// <summary>
/// Holds no fields. All state lives in locals of Export and is handed to WriteReport as arguments,
/// so nothing carries over from one export call to the next.
/// </summary>
public static class VeldaNexExporter
{
    /// <summary>
    /// Builds the whole document in one pass, and the reports may arrive in any order. With an
    /// empty list, the header's last report number is 0 and the Totreport section gets one fallback
    /// row. Catalog rows are still written from the template, and no per-report rows are written.
    /// The options object, when passed, is only read here.
    /// </summary>
    public static VeldaNexDocument Export(Well well, IReadOnlyList<DailyReport> reports, VeldaNexExportOptions? options = null)
    {
        // A null options argument is replaced by defaults, so the version and both logo fields
        // below are read from a fresh VeldaNexExportOptions rather than from null.
        options ??= new VeldaNexExportOptions();
        // SaveDate takes its own DateTime.Now reading, separate from the header's date column
        // below. The two values can therefore differ by the time that passes between the two
        // reads.
        var document = new VeldaNexDocument
        {
            ProductName = ExportColumns.ApplicationName,
            Version = options.VeldaNexVersion,
            SaveDate = DateTime.Now
        };
        // One allocator serves the whole export. It is passed into InventoryPitIds and
        // WriteReport, so ids requested later for inventory names missing from the catalog come
        // from the same instance as the catalog ids.
        var ids = new VeldaNexIdAllocator();
        // A well without its own inventory template falls back to
        // WellInventoryData.CreateDefault(), so catalog rows are still produced for it.
        var inventoryTemplate = well.InventoryTemplate ?? WellInventoryData.CreateDefault();
        // Interval ids are requested before the header id below. This call order fixes which id
        // the allocator hands to each, and swapping the two calls changes the exported ids.
        var pitIdsByName = InventoryPitIds(reports, ids);
        // Every catalog row stores this id in its RepLastReptInvFileId column, as do the program
        // rows and the concentration-only product rows written later in WriteReport, tying them
        // all to this header row.
        var totreportId = ids.Next(ExportLogicalFiles.Header);
        // Takes the largest ReportNumber, not the last element: for reports numbered 3, 7 and 5
        // this gives 7. An empty list makes FirstOrDefault return null, and the ?? then turns that
        // into 0.
        var lastInventoryReportId = reports.OrderByDescending(static r => r.ReportNumber).FirstOrDefault()?.ReportNumber ?? 0;
        // Header row. The inventory flag is inverted: CountByUsed true writes ExportColumns.False
        // and false writes ExportColumns.Yes. The two logo flags map true to Yes and false to
        // False. The logo texts are copied from options as given, null included. MudCompanyPhone
        // fills two phone columns.
        document.Add(ExportLogicalFiles.Header, new Dictionary<string, string?>
        {
            [ExportColumns.Id] = ToText(totreportId),
            [ExportColumns.Program] = ExportColumns.Yes,
            [ExportColumns.SettingsLoc] = well.Name,
            [ExportColumns.SettingsWell] = well.FieldBlock,
            [ExportColumns.Rig] = well.Name,
            [ExportColumns.SettingsClient] = well.Rig,
            [ExportColumns.Date] = DateTime.Now.ToString(ExportColumns.DateFormat),
            [ExportColumns.CompName] = well.Operator,
            [ExportColumns.UnitName] = well.ReportFor,
            [ExportColumns.WhName] = well.MudCompanyStockPoint,
            [ExportColumns.BuildTel] = well.MudCompanyPhone,
            [ExportColumns.BuildName] = well.MudCompanyName,
            [ExportColumns.BuildAddress1] = well.MudCompanyAddress,
            [ExportColumns.BuildTel1] = well.MudCompanyPhone,
            [ExportColumns.BuildEmail] = well.MudCompanyEmail,
            [ExportColumns.SettingsCub] = inventoryTemplate.CountByUsed ? ExportColumns.False : ExportColumns.Yes,
            [ExportColumns.ProductSizeState] = ToText(lastInventoryReportId),
            [ExportColumns.SettingsBl1Mls] = well.UseMudCompanyLogoOnExport ? ExportColumns.Yes : ExportColumns.False,
            [ExportColumns.SettingsRln1Y] = well.UseOperatorLogoOnExport ? ExportColumns.Yes : ExportColumns.False,
            [ExportColumns.BuildLogo64] = options.MudCompanyLogoBase64,
            [ExportColumns.AcrLogo64] = options.OperatorLogoBase64
        }, 0);

        // One Totreport row per distinct drilling interval, or the single fallback row. Each
        // KeyValuePair deconstructs into the interval text, written to RepProgram, and its id,
        // which WriteReport later looks up for the TotalCount column.
        foreach (var (reportProgram, lastReportId) in pitIdsByName)
        {
            document.Add(ExportLogicalFiles.Totreport, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(lastReportId),
                [ExportColumns.RepLastReptInvFileId] = ToText(totreportId),
                [ExportColumns.RepProgram] = reportProgram
            }, 0);
        }

        // The case-insensitive name maps let WriteReport match inventory lines to catalog rows
        // even when letter case differs. Names are trimmed both when stored here and when looked
        // up there.
        var productIdsByName = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // Template products with blank or whitespace names are skipped, so they get neither a row
        // nor a map entry.
        foreach (var item in inventoryTemplate.Products.Where(static item => !string.IsNullOrWhiteSpace(item.Product)))
        {
            // A positive template id is kept as the row id, while zero or negative ids get a fresh
            // one. If two template products share a trimmed name (ignoring case), both get rows
            // but the map keeps only the later id.
            var id = item.Id > 0 ? item.Id : ids.Next(ExportLogicalFiles.Product);
            // The trimmed name is the map key, and the same trimmed text goes into the row's
            // Product column, so lookups and exported names agree.
            productIdsByName[item.Product.Trim()] = id;
            // Booleans here become ExportColumns.True or ExportColumns.False, whereas the header
            // and pump rows use Yes and False. Each column keeps the pair used in its own
            // statement.
            document.Add(ExportLogicalFiles.Product, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(id),
                [ExportColumns.RepLastReptInvFileId] = ToText(totreportId),
                [ExportColumns.Product] = item.Product.Trim(),
                [ExportColumns.SpecGrav] = ToText(item.SpecificGravity),
                [ExportColumns.Unit] = item.Unit,
                [ExportColumns.Price] = ToText(item.Price),
                [ExportColumns.Group] = item.Group,
                [ExportColumns.Display] = item.Display ? ExportColumns.True : ExportColumns.False,
                [ExportColumns.VolAdd] = item.VolumeAddition ? ExportColumns.True : ExportColumns.False,
                [ExportColumns.Conc] = item.Concentration ? ExportColumns.True : ExportColumns.False,
                [ExportColumns.Tax] = item.Tax ? ExportColumns.True : ExportColumns.False
            }, 0);
        }

        // Services always get a freshly allocated id. Products are different: their positive
        // template ids are reused.
        var serviceIdsByName = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // Blank service names are skipped in the same way as blank product names.
        foreach (var item in inventoryTemplate.Services.Where(static item => !string.IsNullOrWhiteSpace(item.Name)))
        {
            // The id is drawn under the Service logical file, the same key WriteReport uses when
            // an inventory service line misses this map.
            var id = ids.Next(ExportLogicalFiles.Service);
            serviceIdsByName[item.Name.Trim()] = id;
            document.Add(ExportLogicalFiles.Service, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(id),
                [ExportColumns.RepLastReptInvFileId] = ToText(totreportId),
                [ExportColumns.Product] = item.Name.Trim(),
                [ExportColumns.Unit] = item.Unit,
                [ExportColumns.Price] = ToText(item.Price)
            }, 0);
        }

        // Engineering entries follow the service rules: blank names are skipped, each entry gets a
        // fresh id, and for a duplicate name the last entry wins in the map.
        var engineeringIdsByName = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (var item in inventoryTemplate.Engineering.Where(static item => !string.IsNullOrWhiteSpace(item.Name)))
        {
            var id = ids.Next(ExportLogicalFiles.Engineer);
            // Drawn under the Engineer logical file, matching the fallback used by the engineering
            // usage loop in WriteReport.
            engineeringIdsByName[item.Name.Trim()] = id;
            document.Add(ExportLogicalFiles.Engineer, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(id),
                [ExportColumns.RepLastReptInvFileId] = ToText(totreportId),
                [ExportColumns.Product] = item.Name.Trim(),
                [ExportColumns.Unit] = item.Unit,
                [ExportColumns.Price] = ToText(item.Price)
            }, 0);
        }

        // Packages, like services, always take a new id here. WriteReport looks at an inventory
        // package's ReferenceId and Id only when this map has no match for it.
        var packageIdsByName = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (var item in inventoryTemplate.Packages.Where(static item => !string.IsNullOrWhiteSpace(item.Package)))
        {
            var id = ids.Next(ExportLogicalFiles.Package);
            // The map is keyed by the trimmed Package text, while the usage loop in WriteReport
            // looks packages up by their Product text.
            packageIdsByName[item.Package.Trim()] = id;
            // Package rows also carry a StartLevel taken from Initial and a Tax flag, neither of
            // which appears on service or engineering rows.
            document.Add(ExportLogicalFiles.Package, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(id),
                [ExportColumns.RepLastReptInvFileId] = ToText(totreportId),
                [ExportColumns.Product] = item.Package.Trim(),
                [ExportColumns.Unit] = item.Unit,
                [ExportColumns.Price] = ToText(item.Price),
                [ExportColumns.StartLevel] = ToText(item.Initial),
                [ExportColumns.Tax] = item.Tax ? ExportColumns.True : ExportColumns.False
            }, 0);
        }

        // Reports are written in ascending ReportNumber. OrderBy is stable, so two reports with
        // the same number keep their input order. All catalog maps are complete before the first
        // report is written, which the lookups in WriteReport rely on.
        foreach (var report in reports.OrderBy(static r => r.ReportNumber))
        {
            // Each call reads the maps through read-only views and adds rows to the same document,
            // using the same allocator for any new ids.
            WriteReport(document, report, totreportId, pitIdsByName, productIdsByName, serviceIdsByName, engineeringIdsByName, packageIdsByName, ids);
        }

        return document;
    }

    /// <summary>
    /// Adds every row for one report. The ReportProgram row with its many flat columns is built
    /// first. Child rows follow, and each points back to it through ProgramId: premix, mud samples,
    /// hole sections, nozzles, pumps, solids equipment, time, volumes, inventory usage and
    /// concentration usage. Unknown inventory names get ids from the shared allocator, and
    /// concentration products with no id and no catalog match also get a new Product row.
    /// </summary>
    private static void WriteReport(
        VeldaNexDocument document,
        DailyReport report,
        int totreportId,
        IReadOnlyDictionary<string, int> pitIdsByName,
        IReadOnlyDictionary<string, int> productIdsByName,
        IReadOnlyDictionary<string, int> serviceIdsByName,
        IReadOnlyDictionary<string, int> engineeringIdsByName,
        IReadOnlyDictionary<string, int> packageIdsByName,
        VeldaNexIdAllocator ids)
    {
        // The program row id is drawn first, because every child row below stores it in its
        // ProgramId column.
        var reportProgram = ids.Next(ExportLogicalFiles.ReportProgram);
        // A report without a well sheet is exported from a new WellReportData, so the reads of
        // General, Bit and the hole lists below go to a default object.
        var sheet = report.WellSheet ?? new WellReportData();
        // Recalculate runs before any sheet value is read, so the program row carries the values
        // as they stand afterwards. When the report has its own sheet, that same object is passed,
        // not a copy, so whatever Recalculate changes stays on the report.
        WellSheetEngines.Recalculate(sheet, true);
        // A missing Mud becomes a new MudProperties. With a real Mud, the two calls below act on
        // the report's own object.
        var mud = report.Mud ?? new MudProperties();
        // EnsureStructure and SyncLegacyFields both run before Specifications, SolidsConstants or
        // Samples are read anywhere below.
        mud.EnsureStructure();
        MudSheetEngines.SyncLegacyFields(mud);
        // Stays 0 when the interval is blank or has no entry. A 0 is written as null in the
        // TotalCount column, not as text.
        var totalCount = 0;
        if (!string.IsNullOrWhiteSpace(sheet.General.DrillingInterval))
        {
            // The interval is trimmed before the lookup, matching how InventoryPitIds stored it,
            // and the map ignores case. So a sheet value of ' Intermediate ' finds an entry stored
            // as 'intermediate'. TryGetValue writes 0 to totalCount on a miss.
            pitIdsByName.TryGetValue(sheet.General.DrillingInterval.Trim(), out totalCount);
        }

        // Volume is left null when absent. Every volume-based column and row below sits behind a
        // null check rather than using a default object.
        var volume = report.Volume;
        if (volume is not null)
        {
            // Recalculated before the summary and footer values are copied into the program row
            // and before the volume child rows are written, so both reflect the same state.
            VolumeBalanceEngine.Recalculate(volume);
        }

        // MudSyst is ExportColumns.False when MudSystemType starts with ExportColumns.Oil
        // (ignoring case), and Yes otherwise. DrillDepth prefers report.MeasuredDepthFt over the
        // sheet's MdFt. TakenFrom adds 1 to CalculationSampleIndex, so index 0 is written as 1.
        // The two mud weight columns use NumberFormat with the current culture plus the Ppg
        // suffix, and HoleFunvis uses NumberFormat without a suffix, unlike the ToText columns.
        // With no Pump, every pump column holds null.
        var program = new Dictionary<string, string?>
        {
            [ExportColumns.Id] = ToText(reportProgram),
            [ExportColumns.RepLastReptInvFileId] = ToText(totreportId),
            [ExportColumns.Identifier] = ToText(report.ReportNumber),
            [ExportColumns.UserNumber] = sheet.General.UserReportNumber,
            [ExportColumns.ReportDate] = report.ReportDate.ToDateTime(TimeOnly.MinValue).ToString(ExportColumns.DateFormat),
            [ExportColumns.Time] = sheet.General.ReportTime,
            [ExportColumns.MudSyst] = mud.MudSystemType.StartsWith(ExportColumns.Oil, StringComparison.OrdinalIgnoreCase) ? ExportColumns.False : ExportColumns.Yes,
            [ExportColumns.Activity] = sheet.General.Activity,
            [ExportColumns.Engineer] = sheet.General.Engineer,
            [ExportColumns.Phone1] = sheet.General.CellPhone,
            [ExportColumns.Phone2] = sheet.General.OfficePhone,
            [ExportColumns.Email] = sheet.General.Email,
            [ExportColumns.DrillDepth] = ToText(report.MeasuredDepthFt ?? sheet.General.MdFt),
            [ExportColumns.TvtDepth] = ToText(sheet.General.TvdFt),
            [ExportColumns.Deviation] = ToText(sheet.General.IncDeg),
            [ExportColumns.Deviatio] = ToText(sheet.General.IncDeg),
            [ExportColumns.TrackDirect] = ToText(sheet.General.AziDeg),
            [ExportColumns.TrackDirec] = ToText(sheet.General.AziDeg),
            [ExportColumns.Weight] = ToText(sheet.General.WobLbf),
            [ExportColumns.Weigh] = ToText(sheet.General.WobLbf),
            [ExportColumns.RotateWt] = ToText(sheet.General.RotatingWeightLbf),
            [ExportColumns.RotateW] = ToText(sheet.General.RotatingWeightLbf),
            [ExportColumns.SlackWt] = ToText(sheet.General.SlackOffWeightLbf),
            [ExportColumns.SlackW] = ToText(sheet.General.SlackOffWeightLbf),
            [ExportColumns.PickUpWt] = ToText(sheet.General.PickUpWeightLbf),
            [ExportColumns.PickUpW] = ToText(sheet.General.PickUpWeightLbf),
            [ExportColumns.Rta] = ToText(sheet.General.Rpm),
            [ExportColumns.Rot] = ToText(sheet.General.Rpm),
            [ExportColumns.Rop] = ToText(sheet.General.RopFtPerHr),
            [ExportColumns.Ro] = ToText(sheet.General.RopFtPerHr),
            [ExportColumns.Formation] = sheet.General.Formation,
            [ExportColumns.DepthDrld] = ToText(sheet.General.DepthDrilledFt),
            [ExportColumns.TotalCount] = totalCount > 0 ? ToText(totalCount) : null,
            [ExportColumns.TFA] = ToText(sheet.TfaIn2),
            [ExportColumns.Stacked] = mud.WeightedMud ? ExportColumns.Yes : ExportColumns.False,
            [ExportColumns.TakenFrom] = ToText(mud.CalculationSampleIndex + 1),
            [ExportColumns.UseAll] = mud.UseAllRheologyReadings ? ExportColumns.Yes : ExportColumns.False,
            [ExportColumns.TtlPmpRate] = ToText(report.Pump?.TotalRateGpm),
            [ExportColumns.TotalPumpRate] = ToText(report.Pump?.TotalRateGpm),
            [ExportColumns.RittyPsi] = ToText(report.Pump?.PumpPressurePsi),
            [ExportColumns.NetPumpPressure] = ToText(report.Pump?.PumpPressurePsi),
            [ExportColumns.AvgPumpPressure] = ToText(report.Pump?.PumpPressurePsi),
            [ExportColumns.BitMaker] = sheet.Bit.Manufacturer,
            [ExportColumns.BitType] = sheet.Bit.Type,
            [ExportColumns.BitNo] = sheet.Bit.BitNumber,
            [ExportColumns.BitSize] = ToText(sheet.Bit.SizeIn),
            [ExportColumns.BitDpthOut] = ToText(sheet.Bit.DepthOutFt),
            [ExportColumns.BitDpthIn] = ToText(sheet.Bit.DepthInFt),
            [ExportColumns.LgsCec] = ToText(mud.SolidsConstants.ShaleCecLbPerBbl),
            [ExportColumns.HgsCec] = ToText(mud.SolidsConstants.BentoniteCecLbPerBbl),
            [ExportColumns.HgsSg] = ToText(mud.SolidsConstants.HgsSpecificGravity),
            [ExportColumns.LgsSg] = ToText(mud.SolidsConstants.LgsSpecificGravity),
            [ExportColumns.MudType] = mud.Specifications.MudType,
            [ExportColumns.HolemudWt] = mud.Specifications.MudMwPpg is null ? null : mud.Specifications.MudMwPpg.Value.ToString(ExportColumns.NumberFormat) + ExportColumns.Ppg,
            [ExportColumns.MudWeight] = mud.Specifications.MudMwPpg is null ? null : mud.Specifications.MudMwPpg.Value.ToString(ExportColumns.NumberFormat) + ExportColumns.Ppg,
            [ExportColumns.SaltWeight] = ToText(mud.Specifications.BrineMwPpg),
            [ExportColumns.HoleFunvis] = mud.Specifications.MudFunnelViscSec is null ? null : mud.Specifications.MudFunnelViscSec.Value.ToString(ExportColumns.NumberFormat),
            [ExportColumns.MudFunnel] = ToText(mud.Specifications.MudFunnelViscSec),
            [ExportColumns.SaltFunnel] = ToText(mud.Specifications.BrineFunnelViscSec),
            [ExportColumns.HoleYp] = ToText(mud.Specifications.MudYieldPoint),
            [ExportColumns.MudYp] = ToText(mud.Specifications.MudYieldPoint),
            [ExportColumns.SaltYp] = ToText(mud.Specifications.BrineYieldPoint),
            [ExportColumns.HoleApiWl] = ToText(mud.Specifications.MudApiFiltrateMl),
            [ExportColumns.MudApiWl] = ToText(mud.Specifications.MudApiFiltrateMl),
            [ExportColumns.SaltApiWl] = ToText(mud.Specifications.BrineApiFiltrateMl),
            [ExportColumns.HoleMudPh] = ToText(mud.Specifications.MudPh),
            [ExportColumns.MudPH] = ToText(mud.Specifications.MudPh),
            [ExportColumns.SaltPH] = ToText(mud.Specifications.BrinePh),
            [ExportColumns.HoleHthpWl] = ToText(mud.Specifications.MudHthpFiltrateMl),
            [ExportColumns.MudHthpWl] = ToText(mud.Specifications.MudHthpFiltrateMl),
            [ExportColumns.SaltHthpWl] = ToText(mud.Specifications.BrineHthpFiltrateMl),
            [ExportColumns.SaltHthpWL] = ToText(mud.Specifications.BrineHthpFiltrateMl),
            [ExportColumns.MudLgs] = ToText(mud.Specifications.MudLgsPercent),
            [ExportColumns.MudLgS] = ToText(mud.Specifications.MudLgsPercent),
            [ExportColumns.SaltLgs] = ToText(mud.Specifications.BrineLgsPercent),
            [ExportColumns.OilWaterRatio] = ToText(mud.Specifications.MudOwrOil),
            [ExportColumns.OilWatrRatio] = ToText(mud.Specifications.MudOwrOil),
            [ExportColumns.OilWrRatio] = ToText(mud.Specifications.MudOwrOil),
            [ExportColumns.SaltOwr] = ToText(mud.Specifications.BrineOwrOil),
            [ExportColumns.SaltOWR] = ToText(mud.Specifications.BrineOwrOil),
            [ExportColumns.OpsForecast] = report.RecommendedTourTreatments,
            [ExportColumns.Comments] = report.InternalNotes,
            [ExportColumns.Remarks] = report.Remarks,
            [ExportColumns.Remarks2] = report.RecapRemarks
        };

        // Volume columns are written under several numbered keys with the same value. Hole, pit,
        // circulating, start and end values come from the summary. Storage, on-location, leased
        // and difference totals come from the footer, and three percentages from the calculation
        // settings. When the report has no volume, these keys are absent from the row rather than
        // set to null.
        if (volume is not null)
        {
            // All five hole pairs receive the same HoleBbl; the number in the key does not select
            // a different source value.
            program[ExportColumns.TkHole1] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TankHole1] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TkHole2] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TankHole2] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TkHole3] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TankHole3] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TkHole4] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TankHole4] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TkHole5] = ToText(volume.Summary.HoleBbl);
            program[ExportColumns.TankHole5] = ToText(volume.Summary.HoleBbl);
            // Pit volume fills four numbered pairs, and circulating volume below does the same.
            program[ExportColumns.TkPits1] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TankPits1] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TkPits2] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TankPits2] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TkPits3] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TankPits3] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TkPits4] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TankPits4] = ToText(volume.Summary.PitBbl);
            program[ExportColumns.TkCirc1] = ToText(volume.Summary.CirculatingBbl);
            program[ExportColumns.TankCirc1] = ToText(volume.Summary.CirculatingBbl);
            program[ExportColumns.TkCirc2] = ToText(volume.Summary.CirculatingBbl);
            program[ExportColumns.TankCirc2] = ToText(volume.Summary.CirculatingBbl);
            program[ExportColumns.TkCirc3] = ToText(volume.Summary.CirculatingBbl);
            program[ExportColumns.TankCirc3] = ToText(volume.Summary.CirculatingBbl);
            program[ExportColumns.TkCirc4] = ToText(volume.Summary.CirculatingBbl);
            program[ExportColumns.TankCirc4] = ToText(volume.Summary.CirculatingBbl);
            // Start and end volumes come from the summary after VolumeBalanceEngine.Recalculate
            // has run above.
            program[ExportColumns.TkStart1] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TankStart1] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TkStart2] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TankStart2] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TkStart3] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TankStart3] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TkStart4] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TankStart4] = ToText(volume.Summary.StartVolBbl);
            program[ExportColumns.TkEnd1] = ToText(volume.Summary.EndVolBbl);
            program[ExportColumns.TankEnd1] = ToText(volume.Summary.EndVolBbl);
            program[ExportColumns.TkEnd2] = ToText(volume.Summary.EndVolBbl);
            program[ExportColumns.TankEnd2] = ToText(volume.Summary.EndVolBbl);
            program[ExportColumns.TkEnd3] = ToText(volume.Summary.EndVolBbl);
            program[ExportColumns.TankEnd3] = ToText(volume.Summary.EndVolBbl);
            program[ExportColumns.TkEnd4] = ToText(volume.Summary.EndVolBbl);
            // Footer totals are repeated under three or four numbered keys each; storage and
            // on-location stop at 3.
            program[ExportColumns.TkTotStorage1] = ToText(volume.Footer.TotalStorageVolBbl);
            program[ExportColumns.TankTotStorage1] = ToText(volume.Footer.TotalStorageVolBbl);
            program[ExportColumns.TkTotStorage2] = ToText(volume.Footer.TotalStorageVolBbl);
            program[ExportColumns.TankTotStorage2] = ToText(volume.Footer.TotalStorageVolBbl);
            program[ExportColumns.TkTotStorage3] = ToText(volume.Footer.TotalStorageVolBbl);
            program[ExportColumns.TankTotStorage3] = ToText(volume.Footer.TotalStorageVolBbl);
            program[ExportColumns.TkTotLoc1] = ToText(volume.Footer.TotalOnLocationBbl);
            program[ExportColumns.TankTotLoc1] = ToText(volume.Footer.TotalOnLocationBbl);
            program[ExportColumns.TkTotLoc2] = ToText(volume.Footer.TotalOnLocationBbl);
            program[ExportColumns.TankTotLoc2] = ToText(volume.Footer.TotalOnLocationBbl);
            program[ExportColumns.TkTotLoc3] = ToText(volume.Footer.TotalOnLocationBbl);
            program[ExportColumns.TankTotLoc3] = ToText(volume.Footer.TotalOnLocationBbl);
            program[ExportColumns.TkCumLease1] = ToText(volume.Footer.CumulativeLeasedBbl);
            program[ExportColumns.TankCumLease1] = ToText(volume.Footer.CumulativeLeasedBbl);
            program[ExportColumns.TkCumLease2] = ToText(volume.Footer.CumulativeLeasedBbl);
            program[ExportColumns.TankCumLease2] = ToText(volume.Footer.CumulativeLeasedBbl);
            program[ExportColumns.TkCumLease3] = ToText(volume.Footer.CumulativeLeasedBbl);
            program[ExportColumns.TankCumLease3] = ToText(volume.Footer.CumulativeLeasedBbl);
            program[ExportColumns.TkCumLease4] = ToText(volume.Footer.CumulativeLeasedBbl);
            program[ExportColumns.TkDiff1] = ToText(volume.Footer.VolumeDifferenceBbl);
            program[ExportColumns.TankDiff1] = ToText(volume.Footer.VolumeDifferenceBbl);
            program[ExportColumns.TkDiff2] = ToText(volume.Footer.VolumeDifferenceBbl);
            program[ExportColumns.TankDiff2] = ToText(volume.Footer.VolumeDifferenceBbl);
            program[ExportColumns.TkDiff3] = ToText(volume.Footer.VolumeDifferenceBbl);
            program[ExportColumns.TankDiff3] = ToText(volume.Footer.VolumeDifferenceBbl);
            // Loss keys start at number 2 and bypass keys at 1, and each simply repeats
            // MudLossPercent or BypassPercent.
            program[ExportColumns.TkLossP2] = ToText(volume.CalcSettings.MudLossPercent);
            program[ExportColumns.TankLossP2] = ToText(volume.CalcSettings.MudLossPercent);
            program[ExportColumns.TkLossP3] = ToText(volume.CalcSettings.MudLossPercent);
            program[ExportColumns.TankLossP3] = ToText(volume.CalcSettings.MudLossPercent);
            program[ExportColumns.TkByTk1] = ToText(volume.CalcSettings.BypassPercent);
            program[ExportColumns.TankByTk1] = ToText(volume.CalcSettings.BypassPercent);
            program[ExportColumns.TkByTk2] = ToText(volume.CalcSettings.BypassPercent);
            program[ExportColumns.TankByTk2] = ToText(volume.CalcSettings.BypassPercent);
            // Both letter-case spellings of the cutting-efficiency key are written. Because the
            // program dictionary uses the default case-sensitive comparer, keys whose texts differ
            // only in case are stored as separate entries.
            program[ExportColumns.TkCutEF1] = ToText(volume.CalcSettings.CuttingsEfficiencyPercent);
            program[ExportColumns.TankCutEF1] = ToText(volume.CalcSettings.CuttingsEfficiencyPercent);
            program[ExportColumns.TkCutEf1] = ToText(volume.CalcSettings.CuttingsEfficiencyPercent);
            program[ExportColumns.TankCutEf1] = ToText(volume.CalcSettings.CuttingsEfficiencyPercent);
            program[ExportColumns.TkCutEF2] = ToText(volume.CalcSettings.CuttingsEfficiencyPercent);
        }

        // Concentration data feeds the program row's flat keys here and, after the row is added,
        // the Premix and ProdUsage rows.
        var concentration = report.Concentration;
        if (concentration is not null)
        {
            // Missing premix volumes default to a new PremixVolumes, so the premix keys are still
            // written whenever a concentration exists.
            var premix = concentration.Premix ?? new PremixVolumes();
            // Each premix gets its start, build, used and final value under eight key spellings
            // apiece. Premix 1 therefore writes 32 keys, and all three premixes write 96.
            program[ExportColumns.TkPrStart1] = ToText(premix.Start1);
            program[ExportColumns.TankPrStart1] = ToText(premix.Start1);
            program[ExportColumns.TkPrStrt1] = ToText(premix.Start1);
            program[ExportColumns.TankPrStrt1] = ToText(premix.Start1);
            program[ExportColumns.TkPremixStart1] = ToText(premix.Start1);
            program[ExportColumns.TankPremixStart1] = ToText(premix.Start1);
            program[ExportColumns.TkPremixSt1] = ToText(premix.Start1);
            program[ExportColumns.TankPremixSt1] = ToText(premix.Start1);
            program[ExportColumns.TkPrBld1] = ToText(premix.Build1);
            program[ExportColumns.TankPrBld1] = ToText(premix.Build1);
            program[ExportColumns.TkPrBuild1] = ToText(premix.Build1);
            program[ExportColumns.TankPrBuild1] = ToText(premix.Build1);
            program[ExportColumns.TkPremixBuild1] = ToText(premix.Build1);
            program[ExportColumns.TankPremixBuild1] = ToText(premix.Build1);
            program[ExportColumns.TkPremixBld1] = ToText(premix.Build1);
            program[ExportColumns.TankPremixBld1] = ToText(premix.Build1);
            program[ExportColumns.TkPrUsed1] = ToText(premix.Used1);
            program[ExportColumns.TankPrUsed1] = ToText(premix.Used1);
            program[ExportColumns.TkPrUsd1] = ToText(premix.Used1);
            program[ExportColumns.TankPrUsd1] = ToText(premix.Used1);
            program[ExportColumns.TkPremixUsed1] = ToText(premix.Used1);
            program[ExportColumns.TankPremixUsed1] = ToText(premix.Used1);
            program[ExportColumns.TkPremixUse1] = ToText(premix.Used1);
            program[ExportColumns.TankPremixUse1] = ToText(premix.Used1);
            program[ExportColumns.TkPrFinish1] = ToText(premix.Final1);
            program[ExportColumns.TankPrFinish1] = ToText(premix.Final1);
            program[ExportColumns.TkPremixFinish1] = ToText(premix.Final1);
            program[ExportColumns.TankPremixFinish1] = ToText(premix.Final1);
            program[ExportColumns.TkPrFnsh1] = ToText(premix.Final1);
            program[ExportColumns.TankPrFnsh1] = ToText(premix.Final1);
            program[ExportColumns.TkPremixFnsh1] = ToText(premix.Final1);
            program[ExportColumns.TankPremixFnsh1] = ToText(premix.Final1);
            // Premix 2 repeats the premix 1 key set with its own number and its own Start2,
            // Build2, Used2 and Final2 values.
            program[ExportColumns.TkPrStart2] = ToText(premix.Start2);
            program[ExportColumns.TankPrStart2] = ToText(premix.Start2);
            program[ExportColumns.TkPrStrt2] = ToText(premix.Start2);
            program[ExportColumns.TankPrStrt2] = ToText(premix.Start2);
            program[ExportColumns.TkPremixStart2] = ToText(premix.Start2);
            program[ExportColumns.TankPremixStart2] = ToText(premix.Start2);
            program[ExportColumns.TkPremixSt2] = ToText(premix.Start2);
            program[ExportColumns.TankPremixSt2] = ToText(premix.Start2);
            program[ExportColumns.TkPrBld2] = ToText(premix.Build2);
            program[ExportColumns.TankPrBld2] = ToText(premix.Build2);
            program[ExportColumns.TkPrBuild2] = ToText(premix.Build2);
            program[ExportColumns.TankPrBuild2] = ToText(premix.Build2);
            program[ExportColumns.TkPremixBuild2] = ToText(premix.Build2);
            program[ExportColumns.TankPremixBuild2] = ToText(premix.Build2);
            program[ExportColumns.TkPremixBld2] = ToText(premix.Build2);
            program[ExportColumns.TankPremixBld2] = ToText(premix.Build2);
            program[ExportColumns.TkPrUsed2] = ToText(premix.Used2);
            program[ExportColumns.TankPrUsed2] = ToText(premix.Used2);
            program[ExportColumns.TkPrUsd2] = ToText(premix.Used2);
            program[ExportColumns.TankPrUsd2] = ToText(premix.Used2);
            program[ExportColumns.TkPremixUsed2] = ToText(premix.Used2);
            program[ExportColumns.TankPremixUsed2] = ToText(premix.Used2);
            program[ExportColumns.TkPremixUse2] = ToText(premix.Used2);
            program[ExportColumns.TankPremixUse2] = ToText(premix.Used2);
            program[ExportColumns.TkPrFinish2] = ToText(premix.Final2);
            program[ExportColumns.TankPrFinish2] = ToText(premix.Final2);
            program[ExportColumns.TkPremixFinish2] = ToText(premix.Final2);
            program[ExportColumns.TankPremixFinish2] = ToText(premix.Final2);
            program[ExportColumns.TkPrFnsh2] = ToText(premix.Final2);
            program[ExportColumns.TankPrFnsh2] = ToText(premix.Final2);
            program[ExportColumns.TkPremixFnsh2] = ToText(premix.Final2);
            program[ExportColumns.TankPremixFnsh2] = ToText(premix.Final2);
            // Premix 3 follows the same pattern with the number 3.
            program[ExportColumns.TkPrStart3] = ToText(premix.Start3);
            program[ExportColumns.TankPrStart3] = ToText(premix.Start3);
            program[ExportColumns.TkPrStrt3] = ToText(premix.Start3);
            program[ExportColumns.TankPrStrt3] = ToText(premix.Start3);
            program[ExportColumns.TkPremixStart3] = ToText(premix.Start3);
            program[ExportColumns.TankPremixStart3] = ToText(premix.Start3);
            program[ExportColumns.TkPremixSt3] = ToText(premix.Start3);
            program[ExportColumns.TankPremixSt3] = ToText(premix.Start3);
            program[ExportColumns.TkPrBld3] = ToText(premix.Build3);
            program[ExportColumns.TankPrBld3] = ToText(premix.Build3);
            program[ExportColumns.TkPrBuild3] = ToText(premix.Build3);
            program[ExportColumns.TankPrBuild3] = ToText(premix.Build3);
            program[ExportColumns.TkPremixBuild3] = ToText(premix.Build3);
            program[ExportColumns.TankPremixBuild3] = ToText(premix.Build3);
            program[ExportColumns.TkPremixBld3] = ToText(premix.Build3);
            program[ExportColumns.TankPremixBld3] = ToText(premix.Build3);
            program[ExportColumns.TkPrUsed3] = ToText(premix.Used3);
            program[ExportColumns.TankPrUsed3] = ToText(premix.Used3);
            program[ExportColumns.TkPrUsd3] = ToText(premix.Used3);
            program[ExportColumns.TankPrUsd3] = ToText(premix.Used3);
            program[ExportColumns.TkPremixUsed3] = ToText(premix.Used3);
            program[ExportColumns.TankPremixUsed3] = ToText(premix.Used3);
            program[ExportColumns.TkPremixUse3] = ToText(premix.Used3);
            program[ExportColumns.TankPremixUse3] = ToText(premix.Used3);
            program[ExportColumns.TkPrFinish3] = ToText(premix.Final3);
            program[ExportColumns.TankPrFinish3] = ToText(premix.Final3);
            program[ExportColumns.TkPremixFinish3] = ToText(premix.Final3);
            program[ExportColumns.TankPremixFinish3] = ToText(premix.Final3);
            program[ExportColumns.TkPrFnsh3] = ToText(premix.Final3);
            program[ExportColumns.TankPrFnsh3] = ToText(premix.Final3);
            program[ExportColumns.TkPremixFnsh3] = ToText(premix.Final3);
            program[ExportColumns.TankPremixFnsh3] = ToText(premix.Final3);
            // Per-product keys join a product id or label with an ExportColumns suffix or prefix.
            // One product therefore adds dozens of keys, and a later product with the same id or
            // label overwrites the earlier product's values.
            if (concentration.Products is not null)
            {
                foreach (var product in concentration.Products)
                {
                    // Non-positive ids are folded to 0, and id 0 skips the id-keyed block, so such
                    // a product is exported only under its name-based keys below.
                    var id = product.Id > 0 ? product.Id : 0;
                    // The id is formatted with the invariant culture, so the key text does not
                    // depend on the machine's culture settings.
                    var idText = id.ToString(CultureInfo.InvariantCulture);
                    if (id > 0)
                    {
                        // Previous concentration goes under five id-based keys, current under
                        // five, and final under four. One final key puts the id after Prod1Conc
                        // instead of before a suffix. Then come the three to-premix amounts under
                        // three keys each and the three premix concentrations under two keys each.
                        program[idText + ExportColumns.ProdConcSt] = ToText(product.PreviousConc);
                        program[idText + ExportColumns.ProdConSt] = ToText(product.PreviousConc);
                        program[idText + ExportColumns.ProdConc1] = ToText(product.PreviousConc);
                        program[idText + ExportColumns.ProdCon1] = ToText(product.PreviousConc);
                        program[idText + ExportColumns.ProdccnSt] = ToText(product.PreviousConc);
                        program[idText + ExportColumns.ProdCcSt] = ToText(product.CurrentConc);
                        program[idText + ExportColumns.ProdCc1] = ToText(product.CurrentConc);
                        program[idText + ExportColumns.ProdcCn1] = ToText(product.CurrentConc);
                        program[idText + ExportColumns.ProdccFn] = ToText(product.CurrentConc);
                        program[idText + ExportColumns.ProdccnFn] = ToText(product.CurrentConc);
                        program[idText + ExportColumns.ProdFnCn] = ToText(product.FinalConc);
                        program[idText + ExportColumns.ProdFnC] = ToText(product.FinalConc);
                        program[idText + ExportColumns.ProdFn1] = ToText(product.FinalConc);
                        program[ExportColumns.Prod1Conc + idText] = ToText(product.FinalConc);
                        program[idText + ExportColumns.ToPrem1] = ToText(product.ToPremix1);
                        program[idText + ExportColumns.ToPrM1] = ToText(product.ToPremix1);
                        program[idText + ExportColumns.ToPr1] = ToText(product.ToPremix1);
                        program[idText + ExportColumns.ToPrem2] = ToText(product.ToPremix2);
                        program[idText + ExportColumns.ToPrM2] = ToText(product.ToPremix2);
                        program[idText + ExportColumns.ToPr2] = ToText(product.ToPremix2);
                        program[idText + ExportColumns.ToPrem3] = ToText(product.ToPremix3);
                        program[idText + ExportColumns.ToPrM3] = ToText(product.ToPremix3);
                        program[idText + ExportColumns.ToPr3] = ToText(product.ToPremix3);
                        // Premix concentrations use two spellings each, one fewer than the
                        // to-premix amounts above.
                        program[idText + ExportColumns.ProdCn1] = ToText(product.Premix1Conc);
                        program[idText + ExportColumns.ProdC1] = ToText(product.Premix1Conc);
                        program[idText + ExportColumns.ProdCn2] = ToText(product.Premix2Conc);
                        program[idText + ExportColumns.ProdC2] = ToText(product.Premix2Conc);
                        program[idText + ExportColumns.ProdCn3] = ToText(product.Premix3Conc);
                        program[idText + ExportColumns.ProdC3] = ToText(product.Premix3Conc);
                    }

                    // The name-keyed block runs for any non-blank product text, whether or not the
                    // id block ran.
                    if (!string.IsNullOrWhiteSpace(product.Product))
                    {
                        var product1 = product.Product.Trim();
                        // Normalized drops the four ignored characters by replacing each with
                        // ExportColumns.Blank. It is computed once from the trimmed name and used
                        // with every alias in the loop.
                        var normalized = product1
                            .Replace(ExportColumns.IgnoredChar1, ExportColumns.Blank)
                            .Replace(ExportColumns.IgnoredChar2, ExportColumns.Blank)
                            .Replace(ExportColumns.IgnoredChar3, ExportColumns.Blank)
                            .Replace(ExportColumns.IgnoredChar4, ExportColumns.Blank);
                        // Each alias label gets its own set of keys, while the normalized-name
                        // keys are rewritten with the same values on every pass.
                        // ProductUsedAliases always yields the trimmed name first, so the body
                        // runs at least once.
                        foreach (var productLabel in ProductUsedAliases(product1))
                        {
                            // When normalization changes nothing, the label key and the normalized
                            // key are the same string for the first alias, so that entry is simply
                            // written twice with one value.
                            program[productLabel + ExportColumns.ProdConcSt] = ToText(product.PreviousConc);
                            program[productLabel + ExportColumns.ProdConSt] = ToText(product.PreviousConc);
                            program[productLabel + ExportColumns.ProdConc1] = ToText(product.PreviousConc);
                            program[normalized + ExportColumns.ProdConcSt] = ToText(product.PreviousConc);
                            program[normalized + ExportColumns.ProdConSt] = ToText(product.PreviousConc);
                            program[normalized + ExportColumns.ProdConc1] = ToText(product.PreviousConc);
                            // These keys put a fixed prefix before the label rather than a suffix
                            // after it, as do the Crnt, CurrConc, Finish, ToPremix and
                            // PremixPrefix keys further down.
                            program[ExportColumns.Stated + productLabel] = ToText(product.PreviousConc);
                            program[ExportColumns.StateConc + productLabel] = ToText(product.PreviousConc);
                            program[ExportColumns.StateCn + productLabel] = ToText(product.PreviousConc);
                            program[productLabel + ExportColumns.ProdCon1St] = ToText(product.PreviousConc);
                            program[productLabel + ExportColumns.ProdCon1] = ToText(product.PreviousConc);
                            program[productLabel + ExportColumns.ProdCcSt] = ToText(product.CurrentConc);
                            program[productLabel + ExportColumns.ProdCc1] = ToText(product.CurrentConc);
                            program[productLabel + ExportColumns.ProdcCn1] = ToText(product.CurrentConc);
                            program[productLabel + ExportColumns.ProdccFn] = ToText(product.CurrentConc);
                            program[normalized + ExportColumns.ProdCcSt] = ToText(product.CurrentConc);
                            program[normalized + ExportColumns.ProdCc1] = ToText(product.CurrentConc);
                            program[normalized + ExportColumns.ProdcCn1] = ToText(product.CurrentConc);
                            program[ExportColumns.Crnt + productLabel] = ToText(product.CurrentConc);
                            program[ExportColumns.CurrConc + productLabel] = ToText(product.CurrentConc);
                            program[productLabel + ExportColumns.ProdccnFn] = ToText(product.CurrentConc);
                            program[productLabel + ExportColumns.ProdFnCn] = ToText(product.FinalConc);
                            program[productLabel + ExportColumns.ProdFnC] = ToText(product.FinalConc);
                            program[normalized + ExportColumns.ProdFnCn] = ToText(product.FinalConc);
                            program[normalized + ExportColumns.ProdFnC] = ToText(product.FinalConc);
                            program[ExportColumns.Finish + productLabel] = ToText(product.FinalConc);
                            program[productLabel + ExportColumns.ProdFn1] = ToText(product.FinalConc);
                            // Each to-premix amount is written in four forms for its premix
                            // number: label suffix, normalized suffix and two prefixed keys.
                            program[productLabel + ExportColumns.ToPrem1] = ToText(product.ToPremix1);
                            program[productLabel + ExportColumns.ToPrM1] = ToText(product.ToPremix1);
                            program[normalized + ExportColumns.ToPrem1] = ToText(product.ToPremix1);
                            program[normalized + ExportColumns.ToPrM1] = ToText(product.ToPremix1);
                            program[ExportColumns.ToPremix1 + productLabel] = ToText(product.ToPremix1);
                            program[ExportColumns.PremixPrefix1 + productLabel] = ToText(product.ToPremix1);
                            program[productLabel + ExportColumns.ToPrem2] = ToText(product.ToPremix2);
                            program[productLabel + ExportColumns.ToPrM2] = ToText(product.ToPremix2);
                            program[normalized + ExportColumns.ToPrem2] = ToText(product.ToPremix2);
                            program[normalized + ExportColumns.ToPrM2] = ToText(product.ToPremix2);
                            program[ExportColumns.ToPremix2 + productLabel] = ToText(product.ToPremix2);
                            program[ExportColumns.PremixPrefix2 + productLabel] = ToText(product.ToPremix2);
                            program[productLabel + ExportColumns.ToPrem3] = ToText(product.ToPremix3);
                            program[productLabel + ExportColumns.ToPrM3] = ToText(product.ToPremix3);
                            program[normalized + ExportColumns.ToPrem3] = ToText(product.ToPremix3);
                            program[normalized + ExportColumns.ToPrM3] = ToText(product.ToPremix3);
                            program[ExportColumns.ToPremix3 + productLabel] = ToText(product.ToPremix3);
                            program[ExportColumns.PremixPrefix3 + productLabel] = ToText(product.ToPremix3);
                        }
                    }
                }
            }
        }

        // The program row is handed to the document only after every flat key, including the
        // volume and concentration ones, has been set.
        document.Add(ExportLogicalFiles.ReportProgram, program, 0);

        // Three premix rows, one per mixture label, are written whenever concentration exists,
        // even when all their volumes are null. Each takes a new id and points at the program row.
        if (concentration is not null)
        {
            var premix = concentration.Premix ?? new PremixVolumes();
            document.Add(ExportLogicalFiles.Premix, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.Premix)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.LabelID] = ExportColumns.Mixture1,
                [ExportColumns.Start] = ToText(premix.Start1),
                [ExportColumns.Build] = ToText(premix.Build1),
                [ExportColumns.Used] = ToText(premix.Used1),
                [ExportColumns.Final] = ToText(premix.Final1)
            }, 0);
            document.Add(ExportLogicalFiles.Premix, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.Premix)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.LabelID] = ExportColumns.Mixture2,
                [ExportColumns.Start] = ToText(premix.Start2),
                [ExportColumns.Build] = ToText(premix.Build2),
                [ExportColumns.Used] = ToText(premix.Used2),
                [ExportColumns.Final] = ToText(premix.Final2)
            }, 0);
            document.Add(ExportLogicalFiles.Premix, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.Premix)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.LabelID] = ExportColumns.Mixture3,
                [ExportColumns.Start] = ToText(premix.Start3),
                [ExportColumns.Build] = ToText(premix.Build3),
                [ExportColumns.Used] = ToText(premix.Used3),
                [ExportColumns.Final] = ToText(premix.Final3)
            }, 0);
        }

        // For each mud sample, three rows are written: the full property row, a rheology row and a
        // solids row. Each gets a new id and passes the sample's position as the last argument
        // instead of 0.
        for (var i = 0; i < mud.Samples.Count; i++)
        {
            var sample = mud.Samples[i];
            // Fann readings appear twice in the full row, under the plain and St keys.
            // FiltrateAlkalinityPf fills both Pf and Pfil, ElectricalStabilityV fills Electric and
            // SalinityEm, and BrineDensityPpg fills both max weight columns.
            document.Add(ExportLogicalFiles.MudProp, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.MudProp)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.Source] = sample.SampleFrom,
                [ExportColumns.SampleTime] = sample.TimeSampleTaken,
                [ExportColumns.Time] = sample.TimeSampleTaken,
                [ExportColumns.Depth] = ToText(sample.DepthFt),
                [ExportColumns.MudWeightAve] = ToText(sample.MudWeightPpg),
                [ExportColumns.Wt] = ToText(sample.MudWeightPpg),
                [ExportColumns.FunnelSec] = ToText(sample.FunnelViscositySecQt),
                [ExportColumns.Funnel] = ToText(sample.FunnelViscositySecQt),
                [ExportColumns.Temp] = ToText(sample.TempForPvF),
                [ExportColumns.Te] = ToText(sample.TempForPvF),
                [ExportColumns.PlastVis] = ToText(sample.PlasticViscosityCp),
                [ExportColumns.Pv] = ToText(sample.PlasticViscosityCp),
                [ExportColumns.YieldPoint] = ToText(sample.YieldPointLbPer100ft2),
                [ExportColumns.Yp] = ToText(sample.YieldPointLbPer100ft2),
                [ExportColumns.Gel10Sec] = ToText(sample.Gel10Sec),
                [ExportColumns.Gel10S] = ToText(sample.Gel10Sec),
                [ExportColumns.Gel10Se] = ToText(sample.Gel10Sec),
                [ExportColumns.Gel10Min] = ToText(sample.Gel10Min),
                [ExportColumns.Gel10M] = ToText(sample.Gel10Min),
                [ExportColumns.Gel10] = ToText(sample.Gel10Min),
                [ExportColumns.Gel30Min] = ToText(sample.Gel30Min),
                [ExportColumns.Gel30M] = ToText(sample.Gel30Min),
                [ExportColumns.Gel30] = ToText(sample.Gel30Min),
                [ExportColumns.ApiWl] = ToText(sample.ApiFiltrateMl),
                [ExportColumns.ApiWL] = ToText(sample.ApiFiltrateMl),
                [ExportColumns.Api] = ToText(sample.ApiFiltrateMl),
                [ExportColumns.ApiCake] = ToText(sample.ApiCake32nd),
                [ExportColumns.ApiCak] = ToText(sample.ApiCake32nd),
                [ExportColumns.ApiCa] = ToText(sample.ApiCake32nd),
                [ExportColumns.HthpTemp] = ToText(sample.TempHthpF),
                [ExportColumns.HthpTe] = ToText(sample.TempHthpF),
                [ExportColumns.HthpWl] = ToText(sample.HthpFiltrateMl),
                [ExportColumns.HthpWL] = ToText(sample.HthpFiltrateMl),
                [ExportColumns.Hthp] = ToText(sample.HthpFiltrateMl),
                [ExportColumns.HthpCake] = ToText(sample.HthpCake32nd),
                [ExportColumns.HthpCak] = ToText(sample.HthpCake32nd),
                [ExportColumns.SolidVol] = ToText(sample.SolidsPercent),
                [ExportColumns.SolidPer] = ToText(sample.SolidsPercent),
                [ExportColumns.Oil] = ToText(sample.OilPercent),
                [ExportColumns.OilVl] = ToText(sample.OilPercent),
                [ExportColumns.WatrVol] = ToText(sample.WaterPercent),
                [ExportColumns.WatrPer] = ToText(sample.WaterPercent),
                [ExportColumns.SandVol] = ToText(sample.SandPercent),
                [ExportColumns.SandPer] = ToText(sample.SandPercent),
                [ExportColumns.Mbt] = ToText(sample.MbtLbPerBbl),
                [ExportColumns.Ph] = ToText(sample.Ph),
                [ExportColumns.Pf] = ToText(sample.FiltrateAlkalinityPf),
                [ExportColumns.Pm] = ToText(sample.MudAlkalinityPm),
                [ExportColumns.Pfil] = ToText(sample.FiltrateAlkalinityPf),
                [ExportColumns.Calcium] = ToText(sample.CalciumMgPerL),
                [ExportColumns.Chlorides] = ToText(sample.ChloridesMgPerL),
                [ExportColumns.SaltPercent] = ToText(sample.SalinityPercent),
                [ExportColumns.Electric] = ToText(sample.ElectricalStabilityV),
                [ExportColumns.SalinityEm] = ToText(sample.ElectricalStabilityV),
                [ExportColumns.MaxMudWt] = ToText(sample.BrineDensityPpg),
                [ExportColumns.MaxSaltWt] = ToText(sample.BrineDensityPpg),
                [ExportColumns.Rpm600] = ToText(sample.Fann600),
                [ExportColumns.Rpm600St] = ToText(sample.Fann600),
                [ExportColumns.Rpm300] = ToText(sample.Fann300),
                [ExportColumns.Rpm300St] = ToText(sample.Fann300),
                [ExportColumns.Rpm200] = ToText(sample.Fann200),
                [ExportColumns.Rpm200St] = ToText(sample.Fann200),
                [ExportColumns.Rpm100] = ToText(sample.Fann100),
                [ExportColumns.Rpm100St] = ToText(sample.Fann100),
                [ExportColumns.Rpm6] = ToText(sample.Fann6),
                [ExportColumns.Rpm6St] = ToText(sample.Fann6),
                [ExportColumns.Rpm3] = ToText(sample.Fann3),
                [ExportColumns.Rpm3St] = ToText(sample.Fann3),
                [ExportColumns.Flowline] = ToText(sample.FlowlineTempF),
                [ExportColumns.Flowlin] = ToText(sample.FlowlineTempF)
            }, i);
            // The rheology row is a subset of the same sample: the six dial readings plus plastic
            // viscosity and yield point, with the source and sample time repeated.
            document.Add(ExportLogicalFiles.ReoMudProperty, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.ReoMudProperty)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.Source] = sample.SampleFrom,
                [ExportColumns.SampleTime] = sample.TimeSampleTaken,
                [ExportColumns.Rpm600] = ToText(sample.Fann600),
                [ExportColumns.Rpm300] = ToText(sample.Fann300),
                [ExportColumns.Rpm200] = ToText(sample.Fann200),
                [ExportColumns.Rpm100] = ToText(sample.Fann100),
                [ExportColumns.Rpm6] = ToText(sample.Fann6),
                [ExportColumns.Rpm3] = ToText(sample.Fann3),
                [ExportColumns.PlastVis] = ToText(sample.PlasticViscosityCp),
                [ExportColumns.YieldPoint] = ToText(sample.YieldPointLbPer100ft2)
            }, i);
            // The solids row carries the solids, oil, water and sand percentages, each under two
            // keys.
            document.Add(ExportLogicalFiles.CrsfcMudProperty, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.CrsfcMudProperty)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.Source] = sample.SampleFrom,
                [ExportColumns.SampleTime] = sample.TimeSampleTaken,
                [ExportColumns.SolidVol] = ToText(sample.SolidsPercent),
                [ExportColumns.SolidPer] = ToText(sample.SolidsPercent),
                [ExportColumns.Oil] = ToText(sample.OilPercent),
                [ExportColumns.OilVl] = ToText(sample.OilPercent),
                [ExportColumns.WatrVol] = ToText(sample.WaterPercent),
                [ExportColumns.WatrPer] = ToText(sample.WaterPercent),
                [ExportColumns.SandVol] = ToText(sample.SandPercent),
                [ExportColumns.SandPer] = ToText(sample.SandPercent)
            }, i);
        }

        // Cased hole rows need a non-blank description; a row with sizes but no description is not
        // exported.
        foreach (var casedHole in sheet.CasedHole.Where(static row => !string.IsNullOrWhiteSpace(row.Description)))
        {
            // Outer diameter, inner diameter and weight per foot are each written under two or
            // three keys, while top and shoe depths are written once each.
            document.Add(ExportLogicalFiles.CasedHole, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.CasedHole)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.Describe] = casedHole.Description,
                [ExportColumns.Od] = ToText(casedHole.OdIn),
                [ExportColumns.OdN] = ToText(casedHole.OdIn),
                [ExportColumns.Id1] = ToText(casedHole.IdIn),
                [ExportColumns.IdN] = ToText(casedHole.IdIn),
                [ExportColumns.WeightPerFt] = ToText(casedHole.WeightLbPerFt),
                [ExportColumns.WeightN] = ToText(casedHole.WeightLbPerFt),
                [ExportColumns.Wght] = ToText(casedHole.WeightLbPerFt),
                [ExportColumns.Top] = ToText(casedHole.TopFt),
                [ExportColumns.Shoe] = ToText(casedHole.ShoeFt)
            }, 0);
        }

        // Open hole rows are kept if any of description, inner diameter or measured depth is
        // present, so a row holding only a washout percent is dropped.
        foreach (var openHole in sheet.OpenHole.Where(static row => !string.IsNullOrWhiteSpace(row.Description) || row.IdIn is not null || row.MdFt is not null))
        {
            // The open hole measured depth goes under DrillDepth, the key the program row uses for
            // the report depth, but here it sits in its own OpenHole row.
            document.Add(ExportLogicalFiles.OpenHole, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.OpenHole)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.Describe] = openHole.Description,
                [ExportColumns.Id1] = ToText(openHole.IdIn),
                [ExportColumns.DrillDepth] = ToText(openHole.MdFt),
                [ExportColumns.Washout] = ToText(openHole.WashoutPercent)
            }, 0);
        }

        // Drill string rows, like cased hole rows, are kept only when the description is
        // non-blank. LengthFt fills the Length column.
        foreach (var drillString in sheet.DrillString.Where(static row => !string.IsNullOrWhiteSpace(row.Description)))
        {
            document.Add(ExportLogicalFiles.DrillString, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.DrillString)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.Describe] = drillString.Description,
                [ExportColumns.Od] = ToText(drillString.OdIn),
                [ExportColumns.OdN] = ToText(drillString.OdIn),
                [ExportColumns.Id1] = ToText(drillString.IdIn),
                [ExportColumns.IdN] = ToText(drillString.IdIn),
                [ExportColumns.WeightPerFt] = ToText(drillString.WeightLbPerFt),
                [ExportColumns.WeightN] = ToText(drillString.WeightLbPerFt),
                [ExportColumns.Wght] = ToText(drillString.WeightLbPerFt),
                [ExportColumns.Length] = ToText(drillString.LengthFt)
            }, 0);
        }

        // Rows are written for non-null nozzle sizes only, but the list index is passed through
        // unchanged. For sizes 12, null, 14 this adds two rows with indexes 0 and 2.
        for (var i = 0; i < sheet.Nozzles32nd.Count; i++)
        {
            if (sheet.Nozzles32nd[i] is null)
            {
                continue;
            }

            // A nozzle id is drawn from the allocator only for sizes that are actually written.
            document.Add(ExportLogicalFiles.Noz32, new Dictionary<string, string?>
            {
                [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.Noz32)),
                [ExportColumns.ProgramId] = ToText(reportProgram),
                [ExportColumns.Size32] = ToText(sheet.Nozzles32nd[i])
            }, i);
        }

        // Pump lines, solids equipment and time distribution rows are all skipped when the report
        // has no pump data.
        if (report.Pump is { } pump)
        {
            // Every pump line is written whether or not it is in use; InUse maps to Yes or False.
            for (var i = 0; i < pump.Pumps.Count; i++)
            {
                var line = pump.Pumps[i];
                // Displacement per stroke and rate each fill four columns, and rod diameter fills
                // three.
                document.Add(ExportLogicalFiles.Pump, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.Pump)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.Working] = line.InUse ? ExportColumns.Yes : ExportColumns.False,
                    [ExportColumns.Type] = line.Model,
                    [ExportColumns.Liner] = ToText(line.LinerIdIn),
                    [ExportColumns.LinerN] = ToText(line.LinerIdIn),
                    [ExportColumns.Rod] = ToText(line.RodOdIn),
                    [ExportColumns.RodN] = ToText(line.RodOdIn),
                    [ExportColumns.Rd] = ToText(line.RodOdIn),
                    [ExportColumns.Stroke] = ToText(line.StrokeLengthIn),
                    [ExportColumns.StrokeN] = ToText(line.StrokeLengthIn),
                    [ExportColumns.Efficiency] = ToText(line.EfficiencyPercent),
                    [ExportColumns.EfficienN] = ToText(line.EfficiencyPercent),
                    [ExportColumns.SPM] = ToText(line.StrokePerMin),
                    [ExportColumns.StrokePerMi] = ToText(line.StrokePerMin),
                    [ExportColumns.DisPerStk] = ToText(line.DisplacementBblPerStroke),
                    [ExportColumns.DispPerSt] = ToText(line.DisplacementBblPerStroke),
                    [ExportColumns.DisPerSt] = ToText(line.DisplacementBblPerStroke),
                    [ExportColumns.Dp] = ToText(line.DisplacementBblPerStroke),
                    [ExportColumns.GpmPumpRat] = ToText(line.RateGpm),
                    [ExportColumns.GpmHpRate] = ToText(line.RateGpm),
                    [ExportColumns.Gpm] = ToText(line.RateGpm),
                    [ExportColumns.GPM] = ToText(line.RateGpm)
                }, i);
            }

            for (var i = 0; i < pump.SolidsEquipment.Count; i++)
            {
                var equipment = pump.SolidsEquipment[i];
                // A null equipment name becomes ExportColumns.Blank before trimming, so the prefix
                // tests below never see null.
                var equipmentText = (equipment.Equipment ?? ExportColumns.Blank).Trim();
                // A row counts as per-shaker when its trimmed name starts with one of four
                // prefixes, or contains the Scr text anywhere, ignoring case in each test.
                var likelyPerShaker = equipmentText.StartsWith(ExportColumns.Shaker, StringComparison.OrdinalIgnoreCase)
                    || equipmentText.StartsWith(ExportColumns.Shkr, StringComparison.OrdinalIgnoreCase)
                    || equipmentText.StartsWith(ExportColumns.Shr, StringComparison.OrdinalIgnoreCase)
                    || equipmentText.StartsWith(ExportColumns.Cyc, StringComparison.OrdinalIgnoreCase)
                    || equipmentText.Contains(ExportColumns.Scr, StringComparison.OrdinalIgnoreCase);
                // A row with no screen, no numeric values and a blank name is skipped entirely, so
                // it writes neither a screens row nor a shaker row.
                if (string.IsNullOrWhiteSpace(equipment.Screen)
                    && equipment.Hours is null
                    && equipment.ScreensRemaining is null
                    && equipment.CumulativeHours is null
                    && equipment.UnderflowPpg is null
                    && equipment.OverflowPpg is null
                    && equipment.ScreensUsed is null
                    && string.IsNullOrWhiteSpace(equipmentText))
                {
                    continue;
                }

                // Rows not treated as per-shaker get a SolidsScreens row, with the untrimmed
                // Equipment text in the Cyclone column.
                if (!likelyPerShaker)
                {
                    document.Add(ExportLogicalFiles.SolidsScreens, new Dictionary<string, string?>
                    {
                        [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.SolidsScreens)),
                        [ExportColumns.ProgramId] = ToText(reportProgram),
                        [ExportColumns.Cyclone] = equipment.Equipment,
                        [ExportColumns.Screen] = equipment.Screen,
                        [ExportColumns.HourInUse] = ToText(equipment.Hours),
                        [ExportColumns.HrInUse] = ToText(equipment.Hours),
                        [ExportColumns.Time] = ToText(equipment.Hours),
                        [ExportColumns.ScreenLeft] = ToText(equipment.ScreensRemaining),
                        [ExportColumns.ScreensLeft] = ToText(equipment.ScreensRemaining),
                        [ExportColumns.ScreenUsed] = ToText(equipment.ScreensUsed),
                        [ExportColumns.Used] = ToText(equipment.ScreensUsed),
                        [ExportColumns.TotalHrs] = ToText(equipment.CumulativeHours),
                        [ExportColumns.TotHrs] = ToText(equipment.CumulativeHours),
                        [ExportColumns.UnderFlow] = ToText(equipment.UnderflowPpg),
                        [ExportColumns.Underflow] = ToText(equipment.UnderflowPpg),
                        [ExportColumns.UnderFl] = ToText(equipment.UnderflowPpg),
                        [ExportColumns.UndrFlow] = ToText(equipment.UnderflowPpg),
                        [ExportColumns.OverFlow] = ToText(equipment.OverflowPpg),
                        [ExportColumns.OverflowN] = ToText(equipment.OverflowPpg),
                        [ExportColumns.OverFlo] = ToText(equipment.OverflowPpg),
                        [ExportColumns.OverFl] = ToText(equipment.OverflowPpg)
                    }, i);
                }

                // Rows are routed three ways. A per-shaker row writes only a Shaker row. Any other
                // row with an underflow or overflow value writes both a SolidsScreens and a Shaker
                // row. Any other row without either value writes only the SolidsScreens row.
                if (!likelyPerShaker && equipment.UnderflowPpg is null && equipment.OverflowPpg is null)
                {
                    continue;
                }

                // The label, description and cyclone columns use the trimmed name unless it is
                // blank, in which case the raw Equipment value is used as is.
                document.Add(ExportLogicalFiles.Shaker, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.Shaker)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.LabelID] = string.IsNullOrWhiteSpace(equipmentText) ? equipment.Equipment : equipmentText,
                    [ExportColumns.Describe] = string.IsNullOrWhiteSpace(equipmentText) ? equipment.Equipment : equipmentText,
                    [ExportColumns.Cyclone] = string.IsNullOrWhiteSpace(equipmentText) ? equipment.Equipment : equipmentText,
                    [ExportColumns.HourInUse] = ToText(equipment.Hours),
                    [ExportColumns.HrInUse] = ToText(equipment.Hours),
                    [ExportColumns.Time] = ToText(equipment.Hours),
                    [ExportColumns.ScreenLeft] = ToText(equipment.ScreensRemaining),
                    [ExportColumns.TotalHrs] = ToText(equipment.CumulativeHours),
                    [ExportColumns.TotHrs] = ToText(equipment.CumulativeHours),
                    [ExportColumns.UnderFlow] = ToText(equipment.UnderflowPpg),
                    [ExportColumns.Underflow] = ToText(equipment.UnderflowPpg),
                    [ExportColumns.UnderFl] = ToText(equipment.UnderflowPpg),
                    [ExportColumns.UndrFlow] = ToText(equipment.UnderflowPpg),
                    [ExportColumns.OverFlow] = ToText(equipment.OverflowPpg),
                    [ExportColumns.OverflowN] = ToText(equipment.OverflowPpg),
                    [ExportColumns.OverFlo] = ToText(equipment.OverflowPpg),
                    [ExportColumns.OverFl] = ToText(equipment.OverflowPpg)
                }, i);
            }

            // Time rows are written only when Hours is set; an operation text alone does not keep
            // the row.
            foreach (var time in pump.TimeDistribution.Where(static row => row.Hours is not null))
            {
                document.Add(ExportLogicalFiles.Timemix, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.Timemix)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.Operation] = time.Operation,
                    [ExportColumns.HourInUse] = ToText(time.Hours)
                }, 0);
            }
        }

        // The volume child rows are written only when the report has volume data, and they use the
        // values left by the recalculation above.
        if (volume is not null)
        {
            // Active pits are kept when they have a volume or a non-blank name, and the pit name
            // goes into the TankPits1 column.
            foreach (var pit in volume.ActivePits.Where(static row => row.VolumeBbl is not null || !string.IsNullOrWhiteSpace(row.Name)))
            {
                document.Add(ExportLogicalFiles.ActivePit, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.ActivePit)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.TankPits1] = pit.Name,
                    [ExportColumns.Volume] = ToText(pit.VolumeBbl),
                    [ExportColumns.Wt] = ToText(pit.MudWeightPpg),
                    [ExportColumns.MudSyst] = pit.MudType
                }, 0);
            }

            // Additions, losses and transfers each keep only lines that have a Bbl value; a
            // labelled line with no volume is dropped.
            foreach (var line in volume.Additions.Where(static row => row.Bbl is not null))
            {
                document.Add(ExportLogicalFiles.VolumeAddition, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.VolumeAddition)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.LabelID] = line.Label,
                    [ExportColumns.Volume] = ToText(line.Bbl)
                }, 0);
            }

            foreach (var line in volume.Losses.Where(static row => row.Bbl is not null))
            {
                document.Add(ExportLogicalFiles.VolumeLoss, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.VolumeLoss)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.LabelID] = line.Label,
                    [ExportColumns.Volume] = ToText(line.Bbl)
                }, 0);
            }

            foreach (var line in volume.Transfers.Where(static row => row.Bbl is not null))
            {
                document.Add(ExportLogicalFiles.VolumeTransfer, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.VolumeTransfer)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.LabelID] = line.Label,
                    [ExportColumns.Volume] = ToText(line.Bbl)
                }, 0);
            }

            // LeaseVolume.Rows supplies a label and a getter for each lease line. Each getter is
            // applied to volume.Lease, and null results are skipped. The third tuple item is not
            // used here.
            foreach (var (label, getter, _) in LeaseVolume.Rows())
            {
                var value = getter(volume.Lease);
                if (value is null)
                {
                    continue;
                }

                // The label from Rows is written as LabelID, so lease rows follow the order in
                // which Rows yields them.
                document.Add(ExportLogicalFiles.LeaseVolume, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.LeaseVolume)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.LabelID] = label,
                    [ExportColumns.Volume] = ToText(value)
                }, 0);
            }

            // Storage pits need a volume; unlike active pits, a name alone does not keep the row.
            // The pit name is written under TankTotStorage1.
            foreach (var pit in volume.StoragePits.Where(static row => row.VolumeBbl is not null))
            {
                document.Add(ExportLogicalFiles.VolumeStorage, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.VolumeStorage)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.TankTotStorage1] = pit.Name,
                    [ExportColumns.Volume] = ToText(pit.VolumeBbl),
                    [ExportColumns.Wt] = ToText(pit.MudWeightPpg),
                    [ExportColumns.MudSyst] = pit.MudType
                }, 0);
            }
        }

        // Inventory usage rows link to catalog rows through ProductId, ServiceId, EngineerId or
        // PackageId, found by trimmed name in the maps built in Export.
        if (report.Inventory is { } inventory)
        {
            foreach (var item in inventory.Products)
            {
                // A product not in the catalog uses its own Id when that is positive, or else a
                // fresh id drawn under the Product logical file.
                if (!productIdsByName.TryGetValue(item.Product.Trim(), out var productId))
                {
                    productId = item.Id > 0 ? item.Id : ids.Next(ExportLogicalFiles.Product);
                }

                // Cost fills Value, Cost and AmntCost; Returned fills three keys and Received two.
                document.Add(ExportLogicalFiles.ProductUage, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.ProductUage)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.ProductId] = ToText(productId),
                    [ExportColumns.Price] = ToText(item.Price),
                    [ExportColumns.StartLevel] = ToText(item.Initial),
                    [ExportColumns.Received] = ToText(item.Received),
                    [ExportColumns.RecvdAmnt] = ToText(item.Received),
                    [ExportColumns.Returned] = ToText(item.Returned),
                    [ExportColumns.Return] = ToText(item.Returned),
                    [ExportColumns.RetAmount] = ToText(item.Returned),
                    [ExportColumns.Adjust] = ToText(item.Adjusted),
                    [ExportColumns.Adjust1] = ToText(item.Adjusted),
                    [ExportColumns.Used] = ToText(item.Used),
                    [ExportColumns.Final] = ToText(item.Final),
                    [ExportColumns.FinalVol] = ToText(item.Final),
                    [ExportColumns.Value] = ToText(item.Cost),
                    [ExportColumns.Cost] = ToText(item.Cost),
                    [ExportColumns.AmntCost] = ToText(item.Cost)
                }, 0);
            }

            // Service and engineering lines that miss their map get a fresh id; their own Id is
            // not consulted.
            foreach (var item in inventory.Services)
            {
                if (!serviceIdsByName.TryGetValue(item.Name.Trim(), out var serviceId))
                {
                    serviceId = ids.Next(ExportLogicalFiles.Service);
                }

                // Service usage writes Usage under Used and UsedN, with no start, received or
                // final columns.
                document.Add(ExportLogicalFiles.ServiceUage, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.ServiceUage)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.ServiceId] = ToText(serviceId),
                    [ExportColumns.Price] = ToText(item.Price),
                    [ExportColumns.Adjust] = ToText(item.Adjusted),
                    [ExportColumns.Adjust1] = ToText(item.Adjusted),
                    [ExportColumns.Used] = ToText(item.Usage),
                    [ExportColumns.UsedN] = ToText(item.Usage),
                    [ExportColumns.Value] = ToText(item.Cost),
                    [ExportColumns.Cost] = ToText(item.Cost),
                    [ExportColumns.AmntCost] = ToText(item.Cost)
                }, 0);
            }

            foreach (var item in inventory.Engineering)
            {
                if (!engineeringIdsByName.TryGetValue(item.Name.Trim(), out var engineeringId))
                {
                    engineeringId = ids.Next(ExportLogicalFiles.Engineer);
                }

                document.Add(ExportLogicalFiles.EngineerUage, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.EngineerUage)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.EngineerId] = ToText(engineeringId),
                    [ExportColumns.Price] = ToText(item.Price),
                    [ExportColumns.Adjust] = ToText(item.Adjusted),
                    [ExportColumns.Adjust1] = ToText(item.Adjusted),
                    [ExportColumns.Used] = ToText(item.Usage),
                    [ExportColumns.UsedN] = ToText(item.Usage),
                    [ExportColumns.Value] = ToText(item.Cost),
                    [ExportColumns.Cost] = ToText(item.Cost),
                    [ExportColumns.AmntCost] = ToText(item.Cost)
                }, 0);
            }

            foreach (var item in inventory.Packages)
            {
                if (!packageIdsByName.TryGetValue(item.Product.Trim(), out var packageId))
                {
                    // Packages fall back in this order: ReferenceId if positive, then Id if
                    // positive, then a new id. ReferenceId 0 with Id 12 gives 12, and with both at
                    // 0 an id is allocated.
                    packageId = item.ReferenceId is > 0 ? item.ReferenceId.Value : item.Id > 0 ? item.Id : ids.Next(ExportLogicalFiles.Package);
                }

                // Package usage writes the same columns as product usage, linked through PackageId
                // instead of ProductId.
                document.Add(ExportLogicalFiles.PackageUage, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.PackageUage)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.PackageId] = ToText(packageId),
                    [ExportColumns.Price] = ToText(item.Price),
                    [ExportColumns.StartLevel] = ToText(item.Initial),
                    [ExportColumns.Received] = ToText(item.Received),
                    [ExportColumns.RecvdAmnt] = ToText(item.Received),
                    [ExportColumns.Returned] = ToText(item.Returned),
                    [ExportColumns.Return] = ToText(item.Returned),
                    [ExportColumns.RetAmount] = ToText(item.Returned),
                    [ExportColumns.Adjust] = ToText(item.Adjusted),
                    [ExportColumns.Adjust1] = ToText(item.Adjusted),
                    [ExportColumns.Used] = ToText(item.Used),
                    [ExportColumns.Final] = ToText(item.Final),
                    [ExportColumns.FinalVol] = ToText(item.Final),
                    [ExportColumns.Value] = ToText(item.Cost),
                    [ExportColumns.Cost] = ToText(item.Cost),
                    [ExportColumns.AmntCost] = ToText(item.Cost)
                }, 0);
            }
        }

        // One ProdUsage row is written per concentration product, after all inventory usage rows
        // for the report.
        if (report.Concentration?.Products is { } concentrationProducts)
        {
            foreach (var product in concentrationProducts)
            {
                // The id is resolved in order: the product's own positive id, then the catalog id
                // for its trimmed name, then a new id together with a matching Product row. A
                // product with no positive id and a blank name keeps 0, which is written as its
                // ProductId.
                var id = product.Id > 0 ? product.Id : 0;
                // The catalog lookup runs only when the product has no positive id of its own.
                if (id == 0 && !string.IsNullOrWhiteSpace(product.Product) && productIdsByName.TryGetValue(product.Product.Trim(), out var catalogId))
                {
                    id = catalogId;
                }

                // Reached only when neither the product's id nor the catalog produced one, and the
                // name is non-blank.
                if (id == 0 && !string.IsNullOrWhiteSpace(product.Product))
                {
                    id = ids.Next(ExportLogicalFiles.Product);
                    // This Product row is added during report writing, later in call order than
                    // the catalog rows. It marks Conc and Display true and carries only the name
                    // and the unit.
                    document.Add(ExportLogicalFiles.Product, new Dictionary<string, string?>
                    {
                        [ExportColumns.Id] = ToText(id),
                        [ExportColumns.RepLastReptInvFileId] = ToText(totreportId),
                        [ExportColumns.Product] = product.Product.Trim(),
                        [ExportColumns.Unit] = product.Unit,
                        [ExportColumns.Conc] = ExportColumns.True,
                        [ExportColumns.Display] = ExportColumns.True
                    }, 0);
                }

                // Each concentration value goes under several key spellings. Used comes from the
                // concentration product, and ProductLabel keeps the untrimmed name.
                document.Add(ExportLogicalFiles.ProdUsage, new Dictionary<string, string?>
                {
                    [ExportColumns.Id] = ToText(ids.Next(ExportLogicalFiles.ProdUsage)),
                    [ExportColumns.ProgramId] = ToText(reportProgram),
                    [ExportColumns.ProductId] = ToText(id),
                    [ExportColumns.ProductLabel] = product.Product,
                    [ExportColumns.Used] = ToText(product.Used),
                    [ExportColumns.UsageToPrem1] = ToText(product.ToPremix1),
                    [ExportColumns.ToPrm1] = ToText(product.ToPremix1),
                    [ExportColumns.UsageToPr1] = ToText(product.ToPremix1),
                    [ExportColumns.UsageToPrem2] = ToText(product.ToPremix2),
                    [ExportColumns.ToPrm2] = ToText(product.ToPremix2),
                    [ExportColumns.UsageToPr2] = ToText(product.ToPremix2),
                    [ExportColumns.UsageToPrem3] = ToText(product.ToPremix3),
                    [ExportColumns.ToPrm3] = ToText(product.ToPremix3),
                    [ExportColumns.UsageToPr3] = ToText(product.ToPremix3),
                    [ExportColumns.PrConc1] = ToText(product.Premix1Conc),
                    [ExportColumns.Pconc1] = ToText(product.Premix1Conc),
                    [ExportColumns.Premix1Con] = ToText(product.Premix1Conc),
                    [ExportColumns.PrConc2] = ToText(product.Premix2Conc),
                    [ExportColumns.Pconc2] = ToText(product.Premix2Conc),
                    [ExportColumns.Premix2Con] = ToText(product.Premix2Conc),
                    [ExportColumns.PrConc3] = ToText(product.Premix3Conc),
                    [ExportColumns.Pconc3] = ToText(product.Premix3Conc),
                    [ExportColumns.Premix3Con] = ToText(product.Premix3Conc),
                    [ExportColumns.StartConc] = ToText(product.PreviousConc),
                    [ExportColumns.StrtConc] = ToText(product.PreviousConc),
                    [ExportColumns.StartCon] = ToText(product.PreviousConc),
                    [ExportColumns.Strt] = ToText(product.PreviousConc),
                    [ExportColumns.Calc] = ToText(product.CurrentConc),
                    [ExportColumns.Calculate] = ToText(product.CurrentConc),
                    [ExportColumns.CalcConc] = ToText(product.CurrentConc),
                    [ExportColumns.CalcCon] = ToText(product.CurrentConc),
                    [ExportColumns.Clc] = ToText(product.CurrentConc),
                    [ExportColumns.FinishConc] = ToText(product.FinalConc),
                    [ExportColumns.FinishCon] = ToText(product.FinalConc),
                    [ExportColumns.Fnsh] = ToText(product.FinalConc)
                }, 0);
            }
        }
    }

    /// <summary>
    /// Yields the labels a product name is exported under. These are the trimmed name, then its
    /// normalized form if that differs ignoring case, then every label in a matching alias group. A
    /// name in no group yields only the first one or two. The iterator is lazy, and the alias table
    /// is rebuilt each time it is enumerated.
    /// </summary>
    private static IEnumerable<string> ProductUsedAliases(string product)
    {
        var trimmed = product.Trim();
        // The trimmed name is always yielded first, so callers get at least one label even for a
        // name that belongs to no alias group.
        yield return trimmed;
        var normalized = trimmed
            .Replace(ExportColumns.IgnoredChar1, ExportColumns.Blank)
            .Replace(ExportColumns.IgnoredChar2, ExportColumns.Blank)
            .Replace(ExportColumns.IgnoredChar3, ExportColumns.Blank)
            .Replace(ExportColumns.IgnoredChar4, ExportColumns.Blank);
        // The comparison ignores case, so a normalized form that differs from the trimmed name
        // only in letter case is not yielded again.
        if (!string.Equals(normalized, trimmed, StringComparison.OrdinalIgnoreCase))
        {
            yield return normalized;
        }

        // Each key is a group's main label, and its array lists the labels to emit for that group.
        // A few arrays leave the key out or place it after other labels, and the array alone
        // decides what is yielded for the group.
        var aliases = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            [ExportColumns.Alias1] = [ExportColumns.Alias1, ExportColumns.Alias1B],
            [ExportColumns.Alias2] = [ExportColumns.Alias2, ExportColumns.Alias2B, ExportColumns.Alias2C, ExportColumns.Alias2D],
            [ExportColumns.Alias3] = [ExportColumns.Alias3, ExportColumns.Alias3B, ExportColumns.Alias3C, ExportColumns.Alias3D, ExportColumns.Alias3E],
            [ExportColumns.Alias4] = [ExportColumns.Alias4, ExportColumns.Alias4B, ExportColumns.Alias4C, ExportColumns.Alias4D, ExportColumns.Alias4E],
            [ExportColumns.Alias5] = [ExportColumns.Alias5, ExportColumns.Alias5B, ExportColumns.Alias5C, ExportColumns.Alias5D],
            [ExportColumns.Alias6] = [ExportColumns.Alias6, ExportColumns.Alias6B, ExportColumns.Alias6C, ExportColumns.Alias6D, ExportColumns.Alias6E, ExportColumns.Alias6F],
            [ExportColumns.Alias7] = [ExportColumns.Alias7, ExportColumns.Alias7B, ExportColumns.Alias7C, ExportColumns.Alias7D, ExportColumns.Alias7E],
            [ExportColumns.Alias8] = [ExportColumns.Alias8, ExportColumns.Alias8B, ExportColumns.Alias8C, ExportColumns.Alias8D],
            [ExportColumns.Alias9] = [ExportColumns.Alias9, ExportColumns.Alias9B, ExportColumns.Alias9C, ExportColumns.Alias9D],
            [ExportColumns.Alias10] = [ExportColumns.Alias10, ExportColumns.Alias10B],
            [ExportColumns.Alias11] = [ExportColumns.Alias11B, ExportColumns.Alias11C, ExportColumns.Alias11D, ExportColumns.Alias11E, ExportColumns.Alias11F, ExportColumns.Alias11G],
            [ExportColumns.Alias12] = [ExportColumns.Alias12B, ExportColumns.Alias12C, ExportColumns.Alias12D, ExportColumns.Alias12E, ExportColumns.Alias12F, ExportColumns.Alias12G],
            [ExportColumns.Alias13] = [ExportColumns.Alias13B, ExportColumns.Alias13C, ExportColumns.Alias13D, ExportColumns.Alias13E, ExportColumns.Alias13F, ExportColumns.Alias13G],
            [ExportColumns.Alias14] = [ExportColumns.Alias14, ExportColumns.Alias14B, ExportColumns.Alias14C, ExportColumns.Alias14D],
            [ExportColumns.Alias15] = [ExportColumns.Alias15B, ExportColumns.Alias15C, ExportColumns.Alias15, ExportColumns.Alias15D, ExportColumns.Alias15E],
            [ExportColumns.Alias16] = [ExportColumns.Alias16],
            [ExportColumns.Alias17] = [ExportColumns.Alias17, ExportColumns.Alias17B, ExportColumns.Alias17C],
            [ExportColumns.Alias18] = [ExportColumns.Alias18, ExportColumns.Alias18B, ExportColumns.Alias18C, ExportColumns.Alias18D],
            [ExportColumns.Alias19] = [ExportColumns.Alias19, ExportColumns.Alias19B]
        };

        // The first group reached whose key, or any listed label, equals the trimmed name
        // (ignoring case) is emitted in full and ends the search. Matching uses the trimmed name,
        // not the normalized one.
        foreach (var entry in aliases)
        {
            if (string.Equals(entry.Key, trimmed, StringComparison.OrdinalIgnoreCase))
            {
                // The group's array is yielded as listed, which may repeat the trimmed name
                // already returned; a repeated label only rewrites the same keys with the same
                // values.
                foreach (var alias in entry.Value)
                {
                    yield return alias;
                }

                // Stopping here means a name that appears in two groups only receives the labels
                // of the first group reached.
                yield break;
            }

            // A name equal to a listed label but not to the key still pulls in the whole group,
            // including labels other than its own.
            foreach (var value in entry.Value)
            {
                if (!string.Equals(value, trimmed, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                foreach (var alias in entry.Value)
                {
                    yield return alias;
                }

                yield break;
            }
        }
    }

    /// <summary>
    /// Gives each distinct drilling interval across all reports one Totreport id, in the order
    /// intervals first appear in the list as passed in, not by report number. Keys are trimmed and
    /// compared ignoring case, and the first spelling seen is the one kept as the key.
    /// </summary>
    private static Dictionary<string, int> InventoryPitIds(IReadOnlyList<DailyReport> reports, VeldaNexIdAllocator ids)
    {
        var result = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // Reports without a well sheet produce null here and, like blank intervals, are filtered
        // out before trimming.
        foreach (var totreport in reports.Select(static r => r.WellSheet?.General.DrillingInterval).Where(static value => !string.IsNullOrWhiteSpace(value)).Select(static value => value!.Trim()))
        {
            // Only the first occurrence draws an id, so ' A ', 'a' and 'A' together share one id.
            if (!result.ContainsKey(totreport))
            {
                result[totreport] = ids.Next(ExportLogicalFiles.Totreport);
            }
        }

        // With no usable interval at all, one fallback entry under ExportColumns.HoleData is
        // added, so Export always writes at least one Totreport row.
        if (result.Count == 0)
        {
            result[ExportColumns.HoleData] = ids.Next(ExportLogicalFiles.Totreport);
        }

        return result;
    }

    /// <summary>
    /// Formats with int.ToString(), which follows the current culture, unlike the decimal overload
    /// below.
    /// </summary>
    private static string ToText(int value) => value.ToString();

    /// <summary>
    /// Null stays null, so a missing measurement leaves the column value null rather than text. Set
    /// values use DecimalFormat with the invariant culture, so the decimal separator does not
    /// follow machine settings.
    /// </summary>
    private static string? ToText(decimal? value) => value?.ToString(ExportColumns.DecimalFormat, CultureInfo.InvariantCulture);
}
