/*
 * Turns a parsed VeldaNex document, a set of named tables whose rows are read by column name, into
 * one Well and its list of DailyReport objects. Import reads the well row and the catalog tables
 * once, builds id-keyed lookups and per-report row groups, then calls Map for each report row. Map
 * fills the well sheet, mud, pump, volume, inventory and concentration sections from the rows
 * whose report id matches. Most values are read through alias lists in which the first column
 * holding a value wins, and the merge steps use ??= so earlier sources keep priority. Once every
 * report exists, Import sorts them by report number and runs the passes that read the previous
 * report: depth drilled, volume carry-forward, concentration carry-forward, then inventory
 * rechaining.
 */
using System.Globalization;
using VeldaNex.Core.Entities;
using VeldaNex.Core.Services;

namespace VeldaNex.Core.WellFiles;

/// <summary>
/// All members are static and the only field is read-only, so nothing held by this class carries
/// over from one Import call to the next.
/// </summary>
public static class VeldaNexImporter
{
    /// <summary>
    /// Maps a canonical product-row name to the spellings it may appear under. MergeByProductName
    /// first looks for a concentration product named exactly as the key, then under each alias in
    /// order. It then uses every alias, not the key, as a column-name stem when searching the
    /// report row. Keys compare case-insensitively. Where an alias list does not include its key,
    /// the key only serves to find the product and never becomes part of a column name.
    /// </summary>
    private static readonly Dictionary<string, string[]> CommentRowKeywords = new(StringComparer.OrdinalIgnoreCase)
    {
        [DescriptionsRows.InventoryPackages] = [DescriptionsRows.InventoryPackages, DescriptionsRows.PackagesShort],
        [DescriptionsRows.ConsumptionAndAdjustments] = [DescriptionsRows.ConsumptionAndAdjustments, DescriptionsRows.Consumption, DescriptionsRows.Consump, DescriptionsRows.ConsumpShort],
        [DescriptionsRows.PackagesAndInventory] = [DescriptionsRows.PackagesAndInventory, DescriptionsRows.Packages, DescriptionsRows.PackagesAndInv, DescriptionsRows.PkgInv, DescriptionsRows.PkgInvShort],
        [DescriptionsRows.InventorySummary] = [DescriptionsRows.InventorySummary, DescriptionsRows.InvSummary, DescriptionsRows.PackagesSup, DescriptionsRows.InvSum, DescriptionsRows.InvSumShort],
        [DescriptionsRows.FinalInventory] = [DescriptionsRows.FinalInventory, DescriptionsRows.FinalInv, DescriptionsRows.FinalInvShort, DescriptionsRows.FinalInvAbbrev],
        [DescriptionsRows.ServicesConsumption] = [DescriptionsRows.ServicesConsumption, DescriptionsRows.ServicesShort, DescriptionsRows.ServicesIncremental, DescriptionsRows.ServicesUsage, DescriptionsRows.ServicesUsed, DescriptionsRows.ServicesUsedShort],
        [DescriptionsRows.ServicesShortParen] = [DescriptionsRows.ServicesShortParen, DescriptionsRows.ServicesIncrementalShort, DescriptionsRows.ServicesParen, DescriptionsRows.ServicesParenShort, DescriptionsRows.ServicesParenAbbrev],
        [DescriptionsRows.EngineeringServices] = [DescriptionsRows.EngineeringServices, DescriptionsRows.EngngServices, DescriptionsRows.EngServices, DescriptionsRows.EngSvc],
        [DescriptionsRows.Engineering] = [DescriptionsRows.Engineering, DescriptionsRows.Engrg, DescriptionsRows.Eng, DescriptionsRows.EngShort],
        [DescriptionsRows.PackageCost] = [DescriptionsRows.PackageCost, DescriptionsRows.Cost],
        [DescriptionsRows.ProductCost] = [DescriptionsRows.ProductCostLabel, DescriptionsRows.CostShort, DescriptionsRows.DollarCost, DescriptionsRows.ProductCostAlt, DescriptionsRows.ProductCostShort, DescriptionsRows.ProductCostAbbrev],
        [DescriptionsRows.ProductsCost] = [DescriptionsRows.ProductsCostLabel, DescriptionsRows.ProductsCostAlt, DescriptionsRows.ProductsCostShort, DescriptionsRows.ProductsCostAbbrev, DescriptionsRows.ProductsCostDollar, DescriptionsRows.ProductsCostTotal],
        [DescriptionsRows.ServicesCost] = [DescriptionsRows.ServicesCostLabel, DescriptionsRows.ServicesCostAlt, DescriptionsRows.ServicesCostShort, DescriptionsRows.ServicesCostAbbrev, DescriptionsRows.ServicesCostDollar, DescriptionsRows.ServicesCostTotal],
        [DescriptionsRows.EngineeringCost] = [DescriptionsRows.EngineeringCost, DescriptionsRows.EngineeringCostAlt, DescriptionsRows.EngineeringCostShort, DescriptionsRows.EngineeringCostAbbrev],
        [DescriptionsRows.DailyCost] = [DescriptionsRows.DailyCostLabel, DescriptionsRows.DailyCostAlt, DescriptionsRows.DailyCost, DescriptionsRows.DailyCostShort, DescriptionsRows.DailyCostAbbrev],
        [DescriptionsRows.CumulativeCost] = [DescriptionsRows.CumulativeCost],
        [DescriptionsRows.TotalCost] = [DescriptionsRows.TotalCost, DescriptionsRows.TotalCostAlt, DescriptionsRows.TotalCostShort],
        [DescriptionsRows.TaxCost] = [DescriptionsRows.TaxCost, DescriptionsRows.TaxCostAlt, DescriptionsRows.TaxCostShort, DescriptionsRows.TaxCostAbbrev],
        [DescriptionsRows.GrandTotal] = [DescriptionsRows.GrandTotal, DescriptionsRows.GrandTotalShort]
    };

    /// <summary>
    /// Builds the result in two stages. Catalogs and per-report lookups come first, because Map
    /// resolves product, service, engineering and package references through them; the reports
    /// follow. Throws InvalidDataException when the document has no well row. Duplicate ids in the
    /// catalog tables make ToDictionary throw ArgumentException, and every such ToDictionary runs
    /// before any report is mapped.
    /// </summary>
    public static VeldaNexImportResult Import(VeldaNexDocument doc)
    {
        // With no well row there is no well to attach reports to, so the whole import fails here.
        var wellRow = doc.First(DescriptionsTables.Well)
            ?? throw new InvalidDataException(Messages.NoWellInVeldaNex);

        // Maps catalog-product ids to names and is used only to turn a report's ConditioningType
        // id into its DrillingInterval text. Rows with a blank name are dropped before the
        // dictionary is built. A named row with no ID is keyed 0, so two such rows make
        // ToDictionary throw.
        var productNames = doc.Table(DescriptionsTables.CatalogProducts)
            .Where(static row => !string.IsNullOrWhiteSpace(row.Get(ParameterNames.CatalogProductName)))
            .ToDictionary(static r => r.GetInt(ParameterNames.ID) ?? 0, static r => r.Get(ParameterNames.CatalogProductName)!);

        // Products with a blank name are dropped. When none remain, the well template falls back
        // to WellCatalogProduct.DefaultProducts(). Services and engineering get the same
        // empty-list fallback below, but the package list is stored as it is, even when it is
        // empty.
        var catalogProducts = doc.Table(DescriptionsTables.ProductCatalog)
            .Select(MapProduct)
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .ToList();
        // A package survives if it has a positive id or a non-blank name, so a nameless package
        // that still has an id stays available for id lookups.
        var catalogPackages = doc.Table(DescriptionsTables.PackageCatalog)
            .Select(MapPackage)
            .Where(p => p.Id > 0 || !string.IsNullOrWhiteSpace(p.Package))
            .ToList();
        // Services and the engineering catalog below come from separate tables of the same shape.
        // Only entries with a non-blank name are kept for the well template.
        var catalogServices = doc.Table(DescriptionsTables.ServiceCatalog)
            .Select(static row => new WellCatalogService
            {
                Name = row.Get(ParameterNames.Product) ?? Messages.Unspecified,
                Unit = row.Get(ParameterNames.Unit) ?? Messages.Unspecified,
                Price = row.GetDecimal(ParameterNames.Price)
            })
            .Where(p => !string.IsNullOrWhiteSpace(p.Name))
            .ToList();
        // Built only for the well template. The engineering lookup used for report rows is built
        // separately from the unfiltered table.
        var catalogEngineering = doc.Table(DescriptionsTables.EngineeringCatalog)
            .Select(static row => new WellCatalogService
            {
                Name = row.Get(ParameterNames.Product) ?? Messages.Unspecified,
                Unit = row.Get(ParameterNames.Unit) ?? Messages.Unspecified,
                Price = row.GetDecimal(ParameterNames.Price)
            })
            .Where(p => !string.IsNullOrWhiteSpace(p.Name))
            .ToList();

        // Header fields are copied straight from the well row, and missing values stay null except
        // the name. CountByUsed is true whenever ProductsCountBy is anything other than
        // ParameterValues.Input. That includes a missing column, because null compares unequal to
        // the Input value.
        var well = new Well
        {
            Name = wellRow.Get(ParameterNames.WellName) ?? Messages.ImportedWell,
            Operator = wellRow.Get(ParameterNames.OperatorName),
            ReportFor = wellRow.Get(ParameterNames.ReportFor),
            Rig = wellRow.Get(ParameterNames.Rig),
            FieldBlock = wellRow.Get(ParameterNames.FieldBlock),
            MudCompanyName = wellRow.Get(ParameterNames.MudCompanyName),
            MudCompanyAddress = wellRow.Get(ParameterNames.MudCompanyAddress),
            MudCompanyPhone = wellRow.Get(ParameterNames.MudCompanyPhone),
            MudCompanyEmail = wellRow.Get(ParameterNames.MudCompanyEmail),
            MudCompanyStockPoint = wellRow.Get(ParameterNames.MudCompanyStockPoint),
            UseMudCompanyLogoOnExport = wellRow.GetBool(ParameterNames.UseMudCompanyLogoOnExport),
            UseOperatorLogoOnExport = wellRow.GetBool(ParameterNames.UseOperatorLogoOnExport),
            InventoryTemplate = new WellInventoryData
            {
                Products = catalogProducts.Count > 0 ? catalogProducts : WellCatalogProduct.DefaultProducts(),
                Packages = catalogPackages,
                Services = catalogServices.Count > 0 ? catalogServices : WellCatalogService.DefaultServices(),
                Engineering = catalogEngineering.Count > 0 ? catalogEngineering : WellCatalogService.DefaultEngineering(),
                CountByUsed = wellRow.Get(ParameterNames.ProductsCountBy) != ParameterValues.Input
            }
        };

        // Keyed by catalog product Id and built from the filtered list, so a product dropped for a
        // blank name cannot be resolved later. MapInventory then labels such a row with the
        // product prefix and its id. Duplicate Ids throw here.
        var productCatalogById = catalogProducts.ToDictionary(p => p.Id, p => p);
        // Unlike catalogServices, this lookup is built from the raw table, so entries with blank
        // names are included. A row with no ID is keyed 0. That is also the key MapInventory uses
        // for a report service row with no ServiceID, so such a row resolves to that catalog
        // entry.
        var serviceCatalogById = doc.Table(DescriptionsTables.ServiceCatalog)
            .ToDictionary(static r => r.GetInt(ParameterNames.ID) ?? 0, static r => new WellCatalogService
            {
                Name = r.Get(ParameterNames.Product) ?? Messages.Unspecified,
                Unit = r.Get(ParameterNames.Unit) ?? Messages.Unspecified,
                Price = r.GetDecimal(ParameterNames.Price)
            });
        // Engineering entries follow the same rule: raw table, a missing ID keyed 0, and duplicate
        // ids throw.
        var engineeringById = doc.Table(DescriptionsTables.EngineeringCatalog)
            .ToDictionary(static r => r.GetInt(ParameterNames.ID) ?? 0, static r => new WellCatalogService
            {
                Name = r.Get(ParameterNames.Product) ?? Messages.Unspecified,
                Unit = r.Get(ParameterNames.Unit) ?? Messages.Unspecified,
                Price = r.GetDecimal(ParameterNames.Price)
            });
        // Uses the same filter as catalogPackages. Any two kept packages whose ids resolve to the
        // same value, such as two nameful packages without an id that both get 0, make
        // ToDictionary throw.
        var packageCatalogById = doc.Table(DescriptionsTables.PackageCatalog)
            .Select(MapPackage)
            .Where(p => p.Id > 0 || !string.IsNullOrWhiteSpace(p.Package))
            .ToDictionary(p => p.Id, p => p);
        // Mud property, Fann and solids rows are grouped by report id up front, and rows lacking a
        // ReportID are gathered under 0. Each list keeps table order, and MapMud applies the nth
        // row of each list to the nth mud sample.
        var propertiesByReport = doc.Table(DescriptionsTables.MudProperties)
            .GroupBy(static r => r.GetInt(ParameterNames.ReportID) ?? 0)
            .ToDictionary(static g => g.Key, static g => g.ToList());
        var fannByReport = doc.Table(DescriptionsTables.FannReadings)
            .GroupBy(static r => r.GetInt(ParameterNames.ReportID) ?? 0)
            .ToDictionary(static g => g.Key, static g => g.ToList());
        var solidsByReport = doc.Table(DescriptionsTables.SolidsAnalysis)
            .GroupBy(static r => r.GetInt(ParameterNames.ReportID) ?? 0)
            .ToDictionary(static g => g.Key, static g => g.ToList());

        // Each report row is mapped on its own, then ordered by ReportNumber. OrderBy is stable,
        // so reports sharing a number keep their table order. Every pass after this treats list
        // position as chronological order.
        var reports = doc.Table(DescriptionsTables.Reports)
            .Select(row => Map(
                row,
                doc,
                productNames,
                productCatalogById,
                serviceCatalogById,
                engineeringById,
                packageCatalogById,
                propertiesByReport,
                fannByReport,
                solidsByReport))
            .OrderBy(static r => r.ReportNumber)
            .ToList();
        // Must run on the sorted list, because each report's depth drilled is its depth minus the
        // depth of the report before it.
        AutoFillSheetDepthDrilled(reports);

        // Reports take the well's id before the inventory chain is rebuilt for that same id.
        foreach (var report in reports)
            report.WellId = well.Id;

        // Volume carry-forwards run first and recalculate each volume in list order. Concentration
        // carry-forwards follow, and RechainAll then receives the finished list and the well id.
        ApplyCarryForwards(reports);
        ApplyConcentrationCarryForwards(reports);
        InventoryChainService.RechainAll(reports, well.Id);

        // Logos are passed through as the raw strings stored in the well row; this method neither
        // decodes nor checks them.
        return new VeldaNexImportResult
        {
            Well = well,
            Reports = reports,
            SourceFormat = doc.SourceExtension,
            SourceVersion = doc.Version,
            OperatorLogoBase64 = wellRow.Get(ParameterNames.OperatorLogo),
            MudCompanyLogoBase64 = wellRow.Get(ParameterNames.MudCompanyLogo),
        };
    }

    /// <summary>
    /// Fills WellSheet.General.DepthDrilledFt only where the import left it empty. The value is
    /// today's depth minus the previous report's depth, clamped at zero. Example: depths 1000, 1450
    /// and 1400 ft give 1000 (a missing previous depth counts as 0), 450 and 0. A report with no
    /// depth, or a depth of zero or less, is skipped without moving prevMd, so the next difference
    /// spans the gap.
    /// </summary>
    private static void AutoFillSheetDepthDrilled(IReadOnlyList<DailyReport> reports)
    {
        decimal? prevMd = null;
        foreach (var report in reports)
        {
            // Prefers the report-level depth and falls back to the sheet's MdFt.
            var md = report.MeasuredDepthFt ?? report.WellSheet?.General.MdFt;
            if (md is null || md <= 0)
                continue;

            var wellSheet = report.WellSheet?.General;
            // Writes only when a sheet exists and its value is still null. prevMd advances either
            // way, so a report that already has a depth drilled still sets the baseline for the
            // next one.
            if (wellSheet is not null && wellSheet.DepthDrilledFt is null)
                wellSheet.DepthDrilledFt = Math.Max(0m, md.Value - (prevMd ?? 0m));
            prevMd = md;
        }
    }

    /// <summary>
    /// Builds one DailyReport from a report row. The sheet is built and recalculated first, because
    /// MapVolume reads its geometry and depth. Inventory is mapped before concentration, because
    /// MapConcentration syncs its product list from that inventory. The lookup dictionaries are
    /// shared by every call and are only read here.
    /// </summary>
    private static DailyReport Map(
        VeldaNexTableRow row,
        VeldaNexDocument doc,
        Dictionary<int, string> productNames,
        Dictionary<int, WellCatalogProduct> productCatalogById,
        Dictionary<int, WellCatalogService> serviceCatalogById,
        Dictionary<int, WellCatalogService> engineeringCatalogById,
        Dictionary<int, WellCatalogPackage> packageCatalogById,
        Dictionary<int, List<VeldaNexTableRow>> propertiesByReport,
        Dictionary<int, List<VeldaNexTableRow>> fannByReport,
        Dictionary<int, List<VeldaNexTableRow>> solidsByReport)
    {
        // A report row with no ID gets 0. Child tables filtered with r.GetInt(ReportID) ==
        // reportId never match rows that lack a ReportID, since a null never equals an int. The
        // grouped mud, Fann and solids lists instead put such rows under 0, so a report with no ID
        // receives them.
        var reportId = row.GetInt(ParameterNames.ID) ?? 0;
        var conditioningTypeId = row.GetInt(ParameterNames.ConditioningType);
        // An id missing from productNames, or no id at all, leaves DrillingInterval null.
        var conditioningType = conditioningTypeId is not null && productNames.TryGetValue(conditioningTypeId.Value, out var ct) ? ct : null;

        // Each numeric field reads its alias list in order and takes the first column that holds a
        // value. Text fields go through AsText, so blank cells become null rather than whitespace.
        var sheet = new WellReportData
        {
            General = new WellGeneralData
            {
                UserReportNumber = row.Get(ParameterNames.UserReportNumber),
                Activity = row.Get(ParameterNames.Activity),
                Engineer = row.Get(ParameterNames.Engineer),
                CellPhone = row.Get(ParameterNames.EngineerCellPhone),
                OfficePhone = row.Get(ParameterNames.OfficePhone),
                Email = row.Get(ParameterNames.EngineerEmail),
                MdFt = GetDecimal(row, ParameterNames.MeasuredDepth,
                    ParameterNamesExtended.Measured_Depth_MD, ParameterNamesExtended.MeasuredDepth, ParameterNamesExtended.Measured_Depth,
                    ParameterNamesExtended.MD, ParameterNamesExtended.GeneralMeasuredDepth, ParameterNamesExtended.GeneralMeasured,
                    ParameterNamesExtended.GrowthMeasuredDepth, ParameterNamesExtended.GrowthMeasured,
                    ParameterNamesExtended.GeneralMeasuredDepthFt, ParameterNames.MeasuredDepthFt, ParameterNamesExtended.GeneralMeasuredFt,
                    ParameterNamesExtended.GrowthMeasuredDepthFt, ParameterNamesExtended.GrowthMeasuredFt,
                    ParameterNamesExtended.MeasuredDepth_Ft, ParameterNamesExtended.MdFt),
                TvdFt = GetDecimal(row, ParameterNames.TrueVerticalDepth,
                    ParameterNamesExtended.True_Vertical_Depth_TVD, ParameterNamesExtended.TrueVerticalDepth_TVD,
                    ParameterNamesExtended.TVD, ParameterNamesExtended.GeneralTrueVerticalDepth),
                DrillingInterval = conditioningType,
                IncDeg = GetDecimal(row, ParameterNames.Inclination, ParameterNames.GeneralInclination, ParameterNamesExtended.Inclination_Inc),
                AziDeg = GetDecimal(row, ParameterNames.Azimuth, ParameterNamesExtended.Azimuth_Azi),
                WobLbf = GetDecimal(row, ParameterNames.WeightOnBit, ParameterNamesExtended.Weight_on_bit_WOB, ParameterNamesExtended.WOB, ParameterNamesExtended.WeightOnBitWOB),
                RotatingWeightLbf = GetDecimal(row, ParameterNames.RotatingWeight, ParameterNamesExtended.Rotating_Weight_RW, ParameterNamesExtended.RW, ParameterNamesExtended.RotatingWeightRW),
                SlackOffWeightLbf = GetDecimal(row, ParameterNames.SlackOffWeight, ParameterNamesExtended.Slack_Off_Weight_SOW, ParameterNamesExtended.SOW, ParameterNamesExtended.SlackOffWeightSOW, ParameterNamesExtended.SlackOffWeightLbf),
                PickUpWeightLbf = GetDecimal(row, ParameterNames.PickUpWeight, ParameterNamesExtended.Pick_Up_Weight_PUW, ParameterNamesExtended.PUW, ParameterNamesExtended.PickUpWeightPUW, ParameterNamesExtended.PickUpWeightLbf),
                Rpm = GetDecimal(row, ParameterNames.Rpm, ParameterNames.RpmGrowth, ParameterNamesExtended.RotarySpeed_RPM, ParameterNamesExtended.RotarySpeedRPM),
                RopFtPerHr = GetDecimal(row, ParameterNames.Rop, ParameterNames.RopGrowth, ParameterNamesExtended.ROP, ParameterNamesExtended.ROP_ftHr, ParameterNamesExtended.ROPftHr),
                Formation = AsText(row.Get(ParameterNames.FormationType)),
                DepthDrilledFt = GetDecimal(row, ParameterNames.DepthDrilledToday,
                    ParameterNamesExtended.Depth_Drilled_today_2030, ParameterNamesExtended.Depth_drilled_today, ParameterNamesExtended.Depth_Drilled_Today,
                    ParameterNamesExtended.DepthDrilledToday2030, ParameterNamesExtended.DepthDrilledToday_2030, ParameterNamesExtended.DepthDrilledTodayAlt,
                    ParameterNamesExtended.DepthDrilled, ParameterNamesExtended.Drilled, ParameterNamesExtended.DepthDrilledFt, ParameterNamesExtended.DrilledFt,
                    ParameterNamesExtended.DepthDrilledFoot, ParameterNamesExtended.DrilledFoot, ParameterNamesExtended.DrilledFeet,
                    ParameterNamesExtended.DepthDrilledF, ParameterNamesExtended.DrilledF, ParameterNamesExtended.Dgs, ParameterNamesExtended.Dellpy,
                    ParameterNamesExtended.DepthDrilledTodayFt, ParameterNamesExtended.DrilledTodayFt, ParameterNamesExtended.DrilledToday,
                    ParameterNamesExtended.DepthDrilled_Ft, ParameterNamesExtended.Drilled_Ft, ParameterNamesExtended.DailyFootage, ParameterNamesExtended.Footage),
                ReportTime = AsText(row.Get(ParameterNames.ReportHours)),
            },
            Bit = new BitRecord
            {
                Manufacturer = AsText(row.Get(ParameterNames.BitManufacturer)),
                Type = AsText(row.Get(ParameterNames.BitType)),
                BitNumber = AsText(row.Get(ParameterNames.BitNumber)),
                SizeIn = GetDecimal(row, ParameterNames.BitSize, ParameterNamesExtended.BitSizeIn, ParameterNamesExtended.Bit_Size, ParameterNamesExtended.BitSize_In, ParameterNamesExtended.Bit_Diameter),
                DepthOutFt = GetDecimal(row, ParameterNames.BitOut, ParameterNamesExtended.BitDepthOut, ParameterNamesExtended.BitDepthOutFt, ParameterNamesExtended.BitOut_Depth, ParameterNamesExtended.BitOutDepth),
                DepthInFt = GetDecimal(row, ParameterNames.FootagePerBit, ParameterNamesExtended.BitDepthIn, ParameterNamesExtended.BitDepthInFt, ParameterNamesExtended.BitIn_Depth, ParameterNamesExtended.BitInDepth),
            },
            TfaIn2 = GetDecimal(row, ParameterNames.Bha, ParameterNamesExtended.Bha_TFA, ParameterNamesExtended.Bha_TFAin2, ParameterNamesExtended.TFA, ParameterNamesExtended.TFAin2, ParameterNamesExtended.BHA_TFA, ParameterNamesExtended.BHA_TFAin2, ParameterNamesExtended.BHA_TFA_in2, ParameterNamesExtended.BhaTfa, ParameterNamesExtended.Tfa_in2, ParameterNamesExtended.TfaIn2),
            CasedHole = MapCasedHole(doc, reportId),
            OpenHole = MapOpenHole(doc, reportId),
            DrillString = MapDrillString(doc, reportId),
            Nozzles32nd = MapNozzles(doc, reportId),
        };
        // The sheet is normalized before recalculation, so the engine works on a complete
        // structure. The recalculated sheet and its MdFt are what MapVolume receives below.
        WellReportDataNormalizer.EnsureStructure(sheet);
        WellSheetEngines.Recalculate(sheet, true);

        // A report with no rows in a group passes null for that list, and MapMud treats null like
        // an empty list.
        var mud = MapMud(
            row,
            propertiesByReport.GetValueOrDefault(reportId),
            fannByReport.GetValueOrDefault(reportId),
            solidsByReport.GetValueOrDefault(reportId));

        var pump = MapPump(row, doc, reportId);
        // sheet.General.MdFt also serves as the depth for the hole-volume check in
        // ApplyVolumeFieldsFromRow. The result is null when the report has no pit, addition, loss
        // or storage rows.
        var volume = MapVolume(doc, reportId, row, sheet, sheet.General.MdFt);
        // Null when the report has no product, package, service or engineering rows.
        var inventory = MapInventory(doc, reportId, productCatalogById, serviceCatalogById, engineeringCatalogById, packageCatalogById);
        // This context comes from the lookup dictionaries rather than the well template. It
        // therefore includes catalog services and engineering entries with blank names. Packages
        // also fall back to WellCatalogPackage.DefaultPackages() when the package catalog is
        // empty, which the well template does not do. The context is rebuilt for every report.
        var productCatalog = productCatalogById.Values.ToList();
        var serviceCatalog = serviceCatalogById.Values.ToList();
        var engineeringCatalog = engineeringCatalogById.Values.ToList();
        var packageCatalogEntries = packageCatalogById.Values.Where(p => p.Id > 0 || !string.IsNullOrWhiteSpace(p.Package)).ToList();
        var historyContext = new WellInventoryData
        {
            Products = productCatalog.Count > 0 ? productCatalog : WellCatalogProduct.DefaultProducts(),
            Packages = packageCatalogEntries.Count > 0 ? packageCatalogEntries : WellCatalogPackage.DefaultPackages(),
            Services = serviceCatalog.Count > 0 ? serviceCatalog : WellCatalogService.DefaultServices(),
            Engineering = engineeringCatalog.Count > 0 ? engineeringCatalog : WellCatalogService.DefaultEngineering()
        };
        // The concentration section is always created, even when both inventory and volume are
        // null.
        var concentration = MapConcentration(doc, reportId, row, inventory, historyContext, volume);

        // A row with no date is given today's date, so such reports depend on the day of the
        // import. MeasuredDepthFt prefers the recalculated sheet's MdFt and rereads the same alias
        // list from the row only when that is null.
        return new DailyReport
        {
            ReportNumber = row.GetInt(ParameterNames.ReportNumber) ?? 0,
            ReportDate = row.GetDateOnly(ParameterNames.Date) ?? DateOnly.FromDateTime(DateTime.Today),
            MeasuredDepthFt = sheet.General.MdFt
                ?? GetDecimal(row, ParameterNames.MeasuredDepth,
                    ParameterNamesExtended.Measured_Depth_MD, ParameterNamesExtended.MeasuredDepth, ParameterNamesExtended.Measured_Depth,
                    ParameterNamesExtended.MD, ParameterNamesExtended.GeneralMeasuredDepth, ParameterNamesExtended.GeneralMeasured,
                    ParameterNamesExtended.GrowthMeasuredDepth, ParameterNamesExtended.GrowthMeasured,
                    ParameterNamesExtended.GeneralMeasuredDepthFt, ParameterNames.MeasuredDepthFt, ParameterNamesExtended.GeneralMeasuredFt,
                    ParameterNamesExtended.GrowthMeasuredDepthFt, ParameterNamesExtended.GrowthMeasuredFt,
                    ParameterNamesExtended.MeasuredDepth_Ft, ParameterNamesExtended.MdFt),
            RecommendedTourTreatments = AsText(row.Get(ParameterNames.RecommendedTourTreatments)),
            Remarks = AsText(row.Get(ParameterNames.Remarks)),
            RecapRemarks = AsText(row.Get(ParameterNames.RecapRemarks)),
            InternalNotes = AsText(row.Get(ParameterNames.Messages)),
            WellSheet = sheet,
            Mud = mud,
            Pump = pump,
            Volume = volume,
            Inventory = inventory,
            Concentration = concentration,
            Drilling = new DrillingInfo()
        };
    }

    /// <summary>
    /// Builds the mud section from the report row plus up to three per-report row lists. It creates
    /// one sample per row of the longest list and fills sample i from row i of each list.
    /// </summary>
    private static MudProperties MapMud(
        VeldaNexTableRow row,
        List<VeldaNexTableRow>? propertyRows,
        List<VeldaNexTableRow>? fannRows,
        List<VeldaNexTableRow>? solidsRows)
    {
        // Any MudSystemType other than ParameterValues.Input, including a missing value, is read
        // as oil-based. CalculationSample is 1-based in the file and stored 0-based: 3 becomes 2,
        // a missing value becomes 0, and 0 or negative values clamp to 0.
        var mud = new MudProperties
        {
            MudSystemType = row.Get(ParameterNames.MudSystemType) == ParameterValues.Input
                ? MudSystemTypes.WaterBased : MudSystemTypes.OilBased,
            WeightedMud = row.GetBool(ParameterNames.OilMudWeighted),
            CalculationSampleIndex = Math.Max(0, (row.GetInt(ParameterNames.CalculationSample) ?? 1) - 1),
            SolidsConstants = new MudSolidsConstants
            {
                ShaleCecLbPerBbl = row.GetDecimal(ParameterNames.ShaleCEC),
                BentoniteCecLbPerBbl = row.GetDecimal(ParameterNames.BentoniteCEC),
                HgsSpecificGravity = row.GetDecimal(ParameterNames.HGS),
                LgsSpecificGravity = row.GetDecimal(ParameterNames.LGS),
            },
            Specifications = new MudSpecificationData(),
        };

        // Specification columns are read from the report row itself, not from the per-sample
        // lists.
        MudProSpecificationMapper.Apply(row, mud.Specifications);

        // One mud sample per row of the longest list, with at least one. Example: 2 property rows,
        // 3 Fann rows and no solids rows give 3 samples, and the third sample receives only Fann
        // data.
        var sampleCount = Math.Max(
            propertyRows?.Count ?? 0,
            Math.Max(fannRows?.Count ?? 0, solidsRows?.Count ?? 0));
        if (sampleCount <= 0)
            sampleCount = 1;

        // Pads the existing Samples collection and never removes entries, so samples already
        // present count toward the total.
        while (mud.Samples.Count < sampleCount)
            mud.Samples.Add(new MudSampleData());

        // Row i of each list goes to sample i, in the order properties, Fann, then solids, all
        // through the same row mapper. Rows beyond the sample count cannot occur, because the
        // count was taken from the longest list.
        if (propertyRows is { Count: > 0 })
        {
            for (var i = 0; i < propertyRows.Count && i < mud.Samples.Count; i++)
                MudProPropertyRowMapper.Apply(propertyRows[i], mud.Samples[i]);
        }

        if (fannRows is { Count: > 0 })
        {
            for (var i = 0; i < fannRows.Count && i < mud.Samples.Count; i++)
                MudProPropertyRowMapper.Apply(fannRows[i], mud.Samples[i]);
        }

        if (solidsRows is { Count: > 0 })
        {
            for (var i = 0; i < solidsRows.Count && i < mud.Samples.Count; i++)
                MudProPropertyRowMapper.Apply(solidsRows[i], mud.Samples[i]);
        }

        // Normalization and the legacy-field sync run after all rows are applied, so both see the
        // imported samples.
        mud.EnsureStructure();
        MudSheetEngines.SyncLegacyFields(mud);
        return mud;
    }

    /// <summary>
    /// Fills the pump section from the report's pump, solids, screen and time-distribution rows,
    /// plus totals from the report row. Pump rows are laid onto PumpColumn.DefaultPumps() by
    /// position. The first pump row fills the first default pump, and rows beyond the number of
    /// defaults are dropped.
    /// </summary>
    private static PumpReportData MapPump(VeldaNexTableRow row, VeldaNexDocument doc, int reportId)
    {
        var savedPumps = PumpColumn.DefaultPumps();
        var pumpRows = doc.Table(DescriptionsTables.WellPumps).Where(r => r.GetInt(ParameterNames.ReportID) == reportId).ToList();
        // Default pumps without a matching row keep their default values. Each field below takes
        // the first alias column that has a value, and is set to null when none does.
        for (var i = 0; i < pumpRows.Count && i < savedPumps.Count; i++)
        {
            var source = pumpRows[i];
            var pump = savedPumps[i];
            pump.InUse = source.GetBool(ParameterNames.PumpInUse);
            pump.Model = AsText(source.Get(ParameterNames.Model));
            pump.LinerIdIn = source.GetDecimal(ParameterNames.Liner) ?? source.GetDecimal(ParameterNames.LinerId);
            pump.RodOdIn = source.GetDecimal(ParameterNames.RodOd) ?? source.GetDecimal(ParameterNames.RodOD) ?? source.GetDecimal(ParameterNames.Rod);
            pump.StrokeLengthIn = source.GetDecimal(ParameterNames.Stroke) ?? source.GetDecimal(ParameterNames.StrokeIn);
            pump.EfficiencyPercent = source.GetDecimal(ParameterNames.Efficiency) ?? source.GetDecimal(ParameterNames.EfficiencyPercent);
            pump.StrokePerMin = source.GetDecimal(ParameterNames.Spm) ?? source.GetDecimal(ParameterNames.Spm2)
                ?? source.GetDecimal(ParameterNames.Rpm);
            pump.DisplacementBblPerStroke = source.GetDecimal(ParameterNames.PumpDisplacementBblStroke)
                ?? source.GetDecimal(ParameterNames.Disp) ?? source.GetDecimal(ParameterNames.BblStk) ?? source.GetDecimal(ParameterNames.BblStrk);
            pump.RateGpm = source.GetDecimal(ParameterNames.PumpOutputGpm) ?? source.GetDecimal(ParameterNames.Gpm)
                ?? source.GetDecimal(ParameterNames.Ppm) ?? source.GetDecimal(ParameterNames.RateGpm);
        }

        // Solids equipment is also matched by position. The loop runs to the larger of the default
        // count and the saved count. A default with no saved row is kept untouched, and a saved
        // row beyond the defaults gets a new row named with the prefix and its 1-based position.
        // Example: 4 defaults and 6 saved rows give rows 1 to 4 updated in place, plus new rows
        // numbered 5 and 6.
        var defaultRows = SolidsEquipmentRow.DefaultRows();
        var savedSolids = doc.Table(DescriptionsTables.Solids)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .ToList();
        var rows = new List<SolidsEquipmentRow>();
        for (var i = 0; i < Math.Max(defaultRows.Count, savedSolids.Count); i++)
        {
            var solids = i < defaultRows.Count
                ? defaultRows[i]
                : new SolidsEquipmentRow { Equipment = $"{Messages.SolidsEquipmentPrefix}{i + 1}" };
            if (i >= savedSolids.Count)
            {
                rows.Add(solids);
                continue;
            }

            var source = savedSolids[i];
            // Screen is overwritten even when the saved cell is blank, which leaves it null.
            // Numeric fields are likewise replaced by null when none of their aliases holds a
            // value.
            solids.Screen = AsText(source.Get(ParameterNames.Screen));
            solids.Hours = source.GetDecimal(ParameterNames.Hours)
                ?? source.GetDecimal(ParameterNames.ScreenHoursAlt) ?? source.GetDecimal(ParameterNames.ReportHours);
            solids.ScreensRemaining = source.GetDecimal(ParameterNames.ScreensRemaining)
                ?? source.GetDecimal(ParameterNames.ScreensRemainingAlt);
            solids.ScreensUsed = source.GetDecimal(ParameterNames.ScreensUsed)
                ?? source.GetDecimal(ParameterNames.Consumption);
            solids.CumulativeHours = source.GetDecimal(ParameterNames.ScreenCumulativeHours)
                ?? source.GetDecimal(ParameterNames.ScreenCumulativeHoursAlt);
            solids.UnderflowPpg = source.GetDecimal(ParameterNames.ScreenUnderflowPpg)
                ?? source.GetDecimal(ParameterNames.ScreenUnderflowPpgAlt) ?? source.GetDecimal(ParameterNames.ScreenUnderflowPpgAltCode)
                ?? source.GetDecimal(ParameterNames.ScreenUnderflowPpgAltAlt);
            solids.OverflowPpg = source.GetDecimal(ParameterNames.ScreenOverflowPpg)
                ?? source.GetDecimal(ParameterNames.ScreenOverflowPpgAlt) ?? source.GetDecimal(ParameterNames.ScreenOverflowPpgAltCode)
                ?? source.GetDecimal(ParameterNames.ScreenOverflowPpgAltAlt);
            rows.Add(solids);
        }

        // Screen rows run after the positional pass and only fill fields still null, so values
        // from the solids table take precedence.
        ApplyScreenRowsByEquipment(rows, doc, reportId);

        // Time rows keep table order. When none remain, TimeDistributionRow.DefaultRows() is used
        // instead.
        var timeRows = doc.Table(DescriptionsTables.TimeDistribution)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(static r => new TimeDistributionRow
            {
                Operation = r.Get(ParameterNames.OperationCode) ?? Messages.Unspecified,
                Hours = r.GetDecimal(ParameterNames.Hours),
            })
            .Where(static row => !string.IsNullOrWhiteSpace(row.Operation))
            .ToList();

        // Total rate and pressure come from the report row, not from the pump rows, each taking
        // the first alias with a value.
        return new PumpReportData
        {
            Pumps = savedPumps,
            TotalRateGpm = row.GetDecimal(ParameterNames.PumpTotalRateGpm)
                ?? row.GetDecimal(ParameterNames.PumpRateGpm) ?? row.GetDecimal(ParameterNames.DailyGpm),
            PumpPressurePsi = row.GetDecimal(ParameterNames.PumpPressurePsi)
                ?? row.GetDecimal(ParameterNames.PumpPressure) ?? row.GetDecimal(ParameterNames.DailyPsi)
                ?? row.GetDecimal(ParameterNames.PressurePsi) ?? row.GetDecimal(ParameterNames.Psi),
            SolidsEquipment = PumpReportDataNormalizer.EnsureSolidsEquipment(rows.Count > 0 ? rows : SolidsEquipmentRow.DefaultRows()),
            TimeDistribution = timeRows.Count > 0 ? timeRows : TimeDistributionRow.DefaultRows(),
        };
    }

    /// <summary>
    /// Matches screen rows to equipment rows by name instead of by position. The target is the
    /// first equipment row whose name starts with the screen's name, ignoring case. Example: a
    /// screen named "Shaker" goes to whichever of "Shaker 1" or "Shaker 2" comes first in the list.
    /// </summary>
    private static void ApplyScreenRowsByEquipment(List<SolidsEquipmentRow> rows, VeldaNexDocument doc, int reportId)
    {
        var screenRows = doc.Table(DescriptionsTables.Screens)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .ToList();

        foreach (var source in screenRows)
        {
            // The name comes from Label, then Description, then Equipment. A row with none of them
            // is skipped.
            var equipment = AsText(source.Get(ParameterNames.Label))
                ?? AsText(source.Get(ParameterNames.Description))
                ?? AsText(source.Get(ParameterNames.Equipment));
            if (string.IsNullOrWhiteSpace(equipment))
                continue;

            var target = rows.FirstOrDefault(e => !string.IsNullOrWhiteSpace(e.Equipment)
                && e.Equipment.StartsWith(equipment.Trim(), StringComparison.OrdinalIgnoreCase));
            // With no match, a new equipment row is appended, so a screen for equipment outside
            // the defaults still appears in the output.
            if (target is null)
            {
                target = new SolidsEquipmentRow { Equipment = equipment };
                rows.Add(target);
            }

            // Each field is filled only when still null. Values already set by the solids table,
            // or by an earlier screen row for the same equipment, are kept.
            target.Hours ??= source.GetDecimal(ParameterNames.Hours)
                ?? source.GetDecimal(ParameterNames.ScreenHoursAlt) ?? source.GetDecimal(ParameterNames.ReportHours);
            target.UnderflowPpg ??= source.GetDecimal(ParameterNames.ScreenUnderflowPpg)
                ?? source.GetDecimal(ParameterNames.ScreenUnderflowPpgAlt) ?? source.GetDecimal(ParameterNames.ScreenUnderflowPpgAltCode)
                ?? source.GetDecimal(ParameterNames.ScreenUnderflowPpgAltAlt);
            target.OverflowPpg ??= source.GetDecimal(ParameterNames.ScreenOverflowPpg)
                ?? source.GetDecimal(ParameterNames.ScreenOverflowPpgAlt) ?? source.GetDecimal(ParameterNames.ScreenOverflowPpgAltCode)
                ?? source.GetDecimal(ParameterNames.ScreenOverflowPpgAltAlt);
            target.ScreensRemaining ??= source.GetDecimal(ParameterNames.ScreensRemaining);
            target.CumulativeHours ??= source.GetDecimal(ParameterNames.ScreenCumulativeHours)
                ?? source.GetDecimal(ParameterNames.ScreenCumulativeHoursAlt);
        }
    }

    /// <summary>
    /// Chains volume values from report to report in list order. Each report's prior cumulative
    /// leased volume is the previous report's cumulative after its recalculation, starting at 0. A
    /// report with no imported start volume starts from the previous end volume. Reports without a
    /// volume section are skipped and leave both running values unchanged, so the next report
    /// chains from the last one that had a section.
    /// </summary>
    private static void ApplyCarryForwards(IReadOnlyList<DailyReport> reports)
    {
        decimal priorLeased = 0m;
        decimal? runningPitBbl = null;

        foreach (var report in reports)
        {
            var volume = report.Volume;
            if (volume == null)
                continue;

            // Set before Recalculate so the engine sees the prior value. Example: report 1 ends
            // with a cumulative of 120 bbl, so report 2 gets a prior of 120. If report 2's
            // cumulative is still null after recalculation, priorLeased stays 120 for report 3.
            volume.Footer.PriorCumulativeLeasedBbl = priorLeased;
            // An imported start volume always wins over the carried one.
            if (runningPitBbl.HasValue && volume.Summary.StartVolBbl is null)
                volume.Summary.StartVolBbl = runningPitBbl;

            VolumeBalanceEngine.Recalculate(volume);
            priorLeased = volume.Footer.CumulativeLeasedBbl ?? priorLeased;
            // Taken as is, including null. A report whose end volume is null stops the
            // start-volume chain until a later report has an end volume.
            runningPitBbl = volume.Summary.EndVolBbl;
        }
    }

    /// <summary>
    /// Pairs each report with the one directly before it, starting at the second. Reports built by
    /// Map always hold a concentration section, so every adjacent pair is processed. Each report is
    /// recalculated right after it takes the previous values. Report n's recalculated figures are
    /// therefore in place before report n+1 reads them.
    /// </summary>
    private static void ApplyConcentrationCarryForwards(IReadOnlyList<DailyReport> reports)
    {
        for (var index = 1; index < reports.Count; index++)
        {
            var current = reports[index].Concentration;
            var previous = reports[index - 1].Concentration;
            if (current is null || previous is null)
                continue;

            ConcentrationEngine.CarryForwardPrevious(current, previous);
            ConcentrationEngine.Recalculate(current);
        }
    }

    /// <summary>
    /// Builds the volume section from the per-report pit, addition, loss, transfer, lease and
    /// storage tables. The sheet and vsReturnFt are only passed through for the hole-volume check
    /// in ApplyVolumeFieldsFromRow.
    /// </summary>
    private static VolumeReportData? MapVolume(VeldaNexDocument doc, int reportId, VeldaNexTableRow reportRow, WellReportData? sheet = null, decimal? vsReturnFt = null)
    {
        // Pits with a blank name are dropped. The same name filter applies to storage pits,
        // additions and losses below.
        var activePits = doc.Table(DescriptionsTables.VolumeActive)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(static r => new PitEntry
            {
                Name = r.Get(ParameterNames.PitName) ?? Messages.Unspecified,
                VolumeBbl = r.GetDecimal(ParameterNames.VolumeBbl),
                MudWeightPpg = r.GetDecimal(ParameterNames.MudWeightPpg),
                MudType = AsText(r.Get(ParameterNames.MudSystemType)),
            })
            .Where(static p => !string.IsNullOrWhiteSpace(p.Name))
            .ToList();

        var additions = doc.Table(DescriptionsTables.VolumeAdditions)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(static r => new VolumeLine { Label = r.Get(ParameterNames.Label) ?? Messages.Unspecified, Bbl = r.GetDecimal(ParameterNames.VolumeBbl) })
            .Where(static line => !string.IsNullOrWhiteSpace(line.Label))
            .ToList();

        var losses = doc.Table(DescriptionsTables.VolumeLosses)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(static r => new VolumeLine { Label = r.Get(ParameterNames.Label) ?? Messages.Unspecified, Bbl = r.GetDecimal(ParameterNames.VolumeBbl) })
            .Where(static line => !string.IsNullOrWhiteSpace(line.Label))
            .ToList();

        // Transfers keep a row that has a value even when its label is blank. Additions and
        // losses, by contrast, require a label.
        var transfers = doc.Table(DescriptionsTables.VolumeTransfers)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(static r => new VolumeLine { Label = r.Get(ParameterNames.Label) ?? Messages.Transfer, Bbl = r.GetDecimal(ParameterNames.VolumeBbl) })
            .Where(static line => line.Bbl is not null || !string.IsNullOrWhiteSpace(line.Label))
            .ToList();

        // A single transfer row whose label lacks the transfer text gets a circulating row
        // inserted in front of it. Example: one row of 25 bbl becomes a valueless circulating row
        // followed by 25. NormalizeTransfers then labels these two rows as circulating and
        // transfers.
        if (transfers.Count == 1 && !transfers[0].Label.Contains(Messages.TransferShort, StringComparison.OrdinalIgnoreCase))
            transfers.Insert(0, new VolumeLine { Label = Messages.CirculatingShort });

        // Lease rows are sorted by RowOrder because unlabeled ones are matched to
        // LeaseVolume.Rows() by position.
        var leaseRows = doc.Table(DescriptionsTables.VolumeLease)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .OrderBy(static r => r.RowOrder)
            .ToList();

        LeaseVolume? lease = null;
        if (leaseRows.Count > 0)
        {
            lease = new LeaseVolume();
            var fields = LeaseVolume.Rows().ToList();
            // Rows beyond the number of lease fields are ignored. A labeled row goes to one of
            // four fields according to the two words its label contains. A label that matches none
            // of the four pairs sets nothing.
            for (var index = 0; index < leaseRows.Count && index < fields.Count; index++)
            {
                var source = leaseRows[index];
                var label = source.Get(ParameterNames.Label) ?? Messages.Unspecified;
                var value = source.GetDecimal(ParameterNames.VolumeBbl);

                if (!string.IsNullOrWhiteSpace(label))
                {
                    if (label.Contains(Messages.Leased_Short, StringComparison.OrdinalIgnoreCase) && label.Contains(Messages.FluidReceived, StringComparison.OrdinalIgnoreCase))
                        lease.LeasedReceivedBbl = value;
                    else if (label.Contains(Messages.Leased_Short, StringComparison.OrdinalIgnoreCase) && label.Contains(Messages.FluidReturned, StringComparison.OrdinalIgnoreCase))
                        lease.LeasedReturnedBbl = value;
                    else if (label.Contains(Messages.NonLeased, StringComparison.OrdinalIgnoreCase) && label.Contains(Messages.FluidReceived, StringComparison.OrdinalIgnoreCase))
                        lease.NonLeasedReceivedBbl = value;
                    else if (label.Contains(Messages.NonLeased, StringComparison.OrdinalIgnoreCase) && label.Contains(Messages.FluidReturned, StringComparison.OrdinalIgnoreCase))
                        lease.NonLeasedReturnedBbl = value;
                }
                else
                {
                    // For a blank label, the third tuple item of the field at the same position is
                    // invoked as a setter with this value.
                    fields[index].Item3(lease, value);
                }
            }
        }

        var pitStorage = doc.Table(DescriptionsTables.VolumePitStorage)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(static r => new PitEntry
            {
                Name = r.Get(ParameterNames.StoragePitName) ?? Messages.Unspecified,
                VolumeBbl = r.GetDecimal(ParameterNames.VolumeBbl),
                MudWeightPpg = r.GetDecimal(ParameterNames.MudWeightPpg),
                MudType = AsText(r.Get(ParameterNames.MudSystemType)),
            })
            .Where(static p => !string.IsNullOrWhiteSpace(p.Name))
            .ToList();

        // Transfers and lease rows alone do not create a section. At least one pit, addition, loss
        // or storage row is needed, otherwise the report gets no volume section.
        if (activePits.Count == 0 && additions.Count == 0 && losses.Count == 0 && pitStorage.Count == 0)
            return null;

        // Empty lists fall back to their defaults, so the volume engine always receives a full
        // layout. Transfers that have rows are normalized to the circulating and transfers pair.
        var volume = new VolumeReportData
        {
            ActivePits = activePits.Count > 0 ? activePits : PitEntry.DefaultActive(),
            Additions = additions.Count > 0 ? additions : VolumeLine.DefaultAdditions(),
            Losses = losses.Count > 0 ? losses : VolumeLine.DefaultLosses(),
            Transfers = transfers.Count > 0 ? NormalizeTransfers(transfers) : VolumeLine.DefaultTransfers(),
            StoragePits = pitStorage.Count > 0 ? pitStorage : PitEntry.DefaultStorage(),
            Lease = lease ?? new LeaseVolume(),
        };

        // Summary, footer and calculation settings come from the report row after the lists are in
        // place.
        ApplyVolumeFieldsFromRow(reportRow, volume, sheet, vsReturnFt);
        return volume;
    }

    /// <summary>
    /// Copies summary and footer totals from the report row into fields that are still empty, each
    /// through its own alias list. The three calculation percentages are replaced only when the row
    /// has a value; otherwise the settings keep whatever the volume section started with.
    /// </summary>
    private static void ApplyVolumeFieldsFromRow(VeldaNexTableRow row, VolumeReportData volume, WellReportData? sheet, decimal? vsReturnFt)
    {
        var summary = volume.Summary;
        if (!summary.HoleBbl.HasValue)
            summary.HoleBbl = GetDecimal(row, ParameterNames.TotalHoleVol,
                ParameterNamesExtended.Total_Hole_Vol, ParameterNamesExtended.TotalHoleVol, ParameterNamesExtended.Total_Hole_Volume,
                ParameterNamesExtended.TotalHoleVolume, ParameterNamesExtended.HoleBbl,
                ParameterNamesExtended.HoleVolume, ParameterNamesExtended.Hole, ParameterNamesExtended.VolHole, ParameterNamesExtended.VolumeHole);
        if (!summary.PitBbl.HasValue)
            summary.PitBbl = GetDecimal(row, ParameterNamesExtended.In_Pits, ParameterNames.PitName, ParameterNamesExtended.InPits_Volume,
                ParameterNamesExtended.PitsBbl, ParameterNamesExtended.PitVolume, ParameterNamesExtended.Pits, ParameterNamesExtended.VolPits, ParameterNamesExtended.VolumePits);
        if (!summary.CirculatingBbl.HasValue)
            summary.CirculatingBbl = GetDecimal(row, ParameterNamesExtended.Circulating_Volume, ParameterNamesExtended.CirculatingVolume, ParameterNamesExtended.CirculatingBbl,
                ParameterNamesExtended.Circulating, ParameterNamesExtended.VolCirc, ParameterNamesExtended.VolumeCirc, ParameterNamesExtended.CircVol, ParameterNamesExtended.CirculatingVol);
        if (!summary.StartVolBbl.HasValue)
            summary.StartVolBbl = GetDecimal(row, ParameterNames.StartOfTourVol, ParameterNames.StartOfTourVol2,
                ParameterNamesExtended.StartOfTourVolume, ParameterNamesExtended.StartOfTourVolume2, ParameterNamesExtended.StartOfTourPitVol, ParameterNamesExtended.StartOfTourPitVolume,
                ParameterNamesExtended.StartOfTour, ParameterNamesExtended.StartVol);
        if (!summary.EndVolBbl.HasValue)
            summary.EndVolBbl = GetDecimal(row, ParameterNames.EndOfTourVol, ParameterNamesExtended.EndOfTourVolume,
                ParameterNamesExtended.EndOfTourPitVol, ParameterNamesExtended.EndOfTourPitVolume, ParameterNamesExtended.EndOfTourAlt,
                ParameterNamesExtended.EndVol, ParameterNamesExtended.EndVolume);

        var footer = volume.Footer;
        if (!footer.TotalStorageVolBbl.HasValue)
            footer.TotalStorageVolBbl = GetDecimal(row, ParameterNames.TotalPitsVol, ParameterNames.StoragePitName, ParameterNames.TotalPitsVol2,
                ParameterNamesExtended.TotalStoragePitVol, ParameterNamesExtended.TotalStoragePitVolume, ParameterNamesExtended.TotalStorage);
        if (!footer.TotalOnLocationBbl.HasValue)
            footer.TotalOnLocationBbl = GetDecimal(row, ParameterNames.TotalOnLocationVol,
                ParameterNamesExtended.TotalOnLocationVolume, ParameterNamesExtended.TotalOnLocationPitVol, ParameterNamesExtended.TotalOnLocationPitVolume,
                ParameterNamesExtended.TotalOnLocation, ParameterNamesExtended.TotalOnLocationAlt);
        if (!footer.CumulativeLeasedBbl.HasValue)
            footer.CumulativeLeasedBbl = GetDecimal(row, ParameterNames.CumulativeUsedOrLeasedVol,
                ParameterNamesExtended.CumulativeUsedOrLeasedVolume, ParameterNamesExtended.CumulativeUsedLeasedPitVol, ParameterNamesExtended.CumulativeUsedLeasedPitVolume,
                ParameterNamesExtended.CumulativeUsedOrLeased, ParameterNamesExtended.CumulativeUsedLeased, ParameterNamesExtended.CumUsedOrLeasedVol);
        if (!footer.VolumeDifferenceBbl.HasValue)
            footer.VolumeDifferenceBbl = GetDecimal(row, ParameterNames.VolumeDifference,
                ParameterNamesExtended.VolumeDifferenceBbl, ParameterNamesExtended.VolumeDifference, ParameterNamesExtended.VolDiff, ParameterNamesExtended.VolumeDiff,
                ParameterNamesExtended.VolDifference);

        // Each percentage is applied only when found, so a missing column never clears an existing
        // setting.
        var mudLoss = GetDecimal(row, ParameterNames.MudLossPercent, ParameterNamesExtended.MudLoss_percent, ParameterNamesExtended.MudLossPerc, ParameterNamesExtended.MudLossPercent);
        if (mudLoss.HasValue)
            volume.CalcSettings.MudLossPercent = mudLoss.Value;

        var bypass = GetDecimal(row, ParameterNames.BypassPercent, ParameterNamesExtended.Bypass_percent, ParameterNamesExtended.BypassPercentAlt, ParameterNamesExtended.BypassPerc);
        if (bypass.HasValue)
            volume.CalcSettings.BypassPercent = bypass.Value;

        var cuttings = GetDecimal(row, ParameterNames.CuttingsEfficiencyPercent, ParameterNamesExtended.Cuttings_Efficiency, ParameterNamesExtended.CuttingsEfficiency, ParameterNamesExtended.CuttingsEfficiencyPercentAlt, ParameterNamesExtended.CuttingsEfficiencyPerc);
        if (cuttings.HasValue)
            volume.CalcSettings.CuttingsEfficiencyPercent = cuttings.Value;

        // When a sheet and a positive depth are available, the imported hole volume is checked
        // against one calculated from the sheet geometry.
        if (sheet != null && vsReturnFt.HasValue && vsReturnFt.Value > 0)
        {
            var annular = VolumeCalcEngine.CalculateHoleVolumes(sheet, volume, vsReturnFt);
            var imported = volume.Summary.HoleBbl ?? 0m;
            // The calculated value replaces the imported one only if it exceeds 50 bbl and the
            // imported value is under 80% of it. Example: calculated 400 bbl, imported 300, which
            // is below 320, so 300 is replaced; an imported 350 is kept. A missing imported value
            // counts as 0 and is replaced. A calculated volume of 50 bbl or less never replaces
            // anything.
            if (annular.HoleBbl > 50m && imported < annular.HoleBbl * 0.8m)
                volume.Summary.HoleBbl = annular.HoleBbl;
        }
    }

    /// <summary>
    /// Changes the list in place and returns it. Rows after the second keep their labels.
    /// </summary>
    private static List<VolumeLine> NormalizeTransfers(List<VolumeLine> rows)
    {
        // Pads the list to two rows, so a list with only a circulating entry gains an empty
        // transfers row.
        while (rows.Count < 2)
            rows.Add(new VolumeLine { Label = rows.Count == 0 ? Messages.CirculatingShort : Messages.Transfers });

        // The first two rows are relabeled regardless of their imported labels.
        rows[0].Label = Messages.CirculatingShort;
        rows[1].Label = Messages.Transfers;
        // Every value is stored as its absolute amount, so -25 bbl becomes 25.
        for (var i = 0; i < rows.Count; i++)
        {
            var bbl = rows[i].Bbl;
            if (bbl.HasValue)
                rows[i].Bbl = Math.Abs(bbl.Value);
        }

        return rows;
    }

    /// <summary>
    /// Maps the report's product, package, service and engineering rows and resolves each against
    /// the catalogs. A price on the report row overrides the catalog price. Returns null when all
    /// four lists are empty. Otherwise empty products, services and engineering get defaults, while
    /// an empty package list stays empty.
    /// </summary>
    private static InventoryReportData? MapInventory(
        VeldaNexDocument doc,
        int reportId,
        Dictionary<int, WellCatalogProduct> productCatalogById,
        Dictionary<int, WellCatalogService> serviceCatalogById,
        Dictionary<int, WellCatalogService> engineeringCatalogById,
        Dictionary<int, WellCatalogPackage> packageCatalogById)
    {
        var products = doc.Table(DescriptionsTables.Products)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(r =>
            {
                // An unknown ProductID keeps the row but names it with the product prefix and the
                // id. Rows without a positive ProductID are dropped by the filter below.
                var productRefId = r.GetInt(ParameterNames.ProductID) ?? 0;
                productCatalogById.TryGetValue(productRefId, out var catalog);
                return new ProductInventoryRow
                {
                    Id = productRefId,
                    Product = catalog?.Product ?? $"{Messages.ProductPrefix}{productRefId}",
                    Unit = catalog?.Unit ?? Messages.Unspecified,
                    Price = r.GetDecimal(ParameterNames.Price) ?? catalog?.Price,
                    Initial = r.GetDecimal(ParameterNames.InitialTour),
                    Received = r.GetDecimal(ParameterNames.Received) ?? r.GetDecimal(ParameterNames.ReceivedBillable),
                    Returned = r.GetDecimal(ParameterNames.Returned) ?? r.GetDecimal(ParameterNames.ReturnedBillable) ?? r.GetDecimal(ParameterNames.ReturnedAlt),
                    Adjusted = r.GetDecimal(ParameterNames.Adjusted) ?? r.GetDecimal(ParameterNames.AdjustedBillable),
                    Used = r.GetDecimal(ParameterNames.Consumption) ?? r.GetDecimal(ParameterNames.Usage),
                    Final = r.GetDecimal(ParameterNames.Final) ?? r.GetDecimal(ParameterNames.FinalBillable),
                    Cost = r.GetDecimal(ParameterNames.Cost) ?? r.GetDecimal(ParameterNames.CostUsd) ?? r.GetDecimal(ParameterNames.CostAlt),
                };
            })
            .Where(p => p.Id > 0)
            .ToList();

        // Package rows are kept if they have an id, a catalog reference or a non-blank name.
        var packages = doc.Table(DescriptionsTables.Packages)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(r =>
            {
                // For packages, the catalog reference and the row's own id are separate. The
                // reference comes from the first package-id alias with a value, and the row's Id
                // comes from ID or PackageKey. Example: ID 7 with PackageID 3 gives Id 7 and
                // ReferenceId 3, with the name taken from catalog package 3. A reference of 0 or
                // less is stored as null.
                var productRefId = GetInt(r, ParameterNames.PackageID, ParameterNames.PackageRefID, ParameterNames.PackageIdAlt, ParameterNames.PackageCatalogID, ParameterNames.PackageNumber) ?? 0;
                packageCatalogById.TryGetValue(productRefId, out var catalog);
                // Only packages fall back to the catalog's initial quantity when the row has none.
                return new ProductInventoryRow
                {
                    Id = GetInt(r, ParameterNames.ID, ParameterNames.PackageKey) ?? 0,
                    ReferenceId = productRefId <= 0 ? null : productRefId,
                    Product = catalog?.Package ?? (productRefId <= 0 ? Messages.Unspecified : $"{Messages.PackagePrefix}{productRefId}"),
                    Unit = catalog?.Unit ?? Messages.Unspecified,
                    Price = r.GetDecimal(ParameterNames.Price) ?? catalog?.Price,
                    Initial = r.GetDecimal(ParameterNames.InitialTour) ?? catalog?.Initial,
                    Received = r.GetDecimal(ParameterNames.Received) ?? r.GetDecimal(ParameterNames.ReceivedBillable),
                    Returned = r.GetDecimal(ParameterNames.Returned) ?? r.GetDecimal(ParameterNames.ReturnedBillable) ?? r.GetDecimal(ParameterNames.ReturnedAlt),
                    Adjusted = r.GetDecimal(ParameterNames.Adjusted) ?? r.GetDecimal(ParameterNames.AdjustedBillable),
                    Used = r.GetDecimal(ParameterNames.Consumption) ?? r.GetDecimal(ParameterNames.Usage),
                    Final = r.GetDecimal(ParameterNames.Final) ?? r.GetDecimal(ParameterNames.FinalBillable),
                    Cost = r.GetDecimal(ParameterNames.Cost) ?? r.GetDecimal(ParameterNames.CostUsd) ?? r.GetDecimal(ParameterNames.CostAlt),
                };
            })
            .Where(p => p.Id > 0 || p.ReferenceId > 0 || !string.IsNullOrWhiteSpace(p.Product))
            .ToList();

        var services = doc.Table(DescriptionsTables.Services)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(r =>
            {
                // A missing ServiceID becomes 0 and can match a catalog service stored under 0.
                // Otherwise an unknown id is named with the service prefix and the id.
                var productRefId = r.GetInt(ParameterNames.ServiceID) ?? 0;
                serviceCatalogById.TryGetValue(productRefId, out var catalog);
                return new ServiceRow
                {
                    Name = catalog?.Name ?? $"{Messages.ServicePrefix}{productRefId}",
                    Unit = catalog?.Unit ?? Messages.Unspecified,
                    Price = r.GetDecimal(ParameterNames.Price) ?? catalog?.Price,
                    Adjusted = r.GetDecimal(ParameterNames.Adjusted) ?? r.GetDecimal(ParameterNames.AdjustedBillable),
                    Usage = r.GetDecimal(ParameterNames.Consumption) ?? r.GetDecimal(ParameterNames.Usage),
                    Cost = r.GetDecimal(ParameterNames.Cost) ?? r.GetDecimal(ParameterNames.CostUsd) ?? r.GetDecimal(ParameterNames.CostAlt),
                };
            })
            .Where(s => !string.IsNullOrWhiteSpace(s.Name))
            .ToList();

        var engineering = doc.Table(DescriptionsTables.Engineering)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .Select(r =>
            {
                // Engineering rows resolve the same way, through EngineeringID.
                var productRefId = r.GetInt(ParameterNames.EngineeringID) ?? 0;
                engineeringCatalogById.TryGetValue(productRefId, out var catalog);
                return new ServiceRow
                {
                    Name = catalog?.Name ?? $"{Messages.EngineeringPrefix}{productRefId}",
                    Unit = catalog?.Unit ?? Messages.Unspecified,
                    Price = r.GetDecimal(ParameterNames.Price) ?? catalog?.Price,
                    Adjusted = r.GetDecimal(ParameterNames.Adjusted) ?? r.GetDecimal(ParameterNames.AdjustedBillable),
                    Usage = r.GetDecimal(ParameterNames.Consumption) ?? r.GetDecimal(ParameterNames.Usage),
                    Cost = r.GetDecimal(ParameterNames.Cost) ?? r.GetDecimal(ParameterNames.CostUsd) ?? r.GetDecimal(ParameterNames.CostAlt),
                };
            })
            .Where(s => !string.IsNullOrWhiteSpace(s.Name))
            .ToList();

        if (products.Count == 0 && packages.Count == 0 && services.Count == 0 && engineering.Count == 0)
            return null;

        return new InventoryReportData
        {
            Products = products.Count > 0 ? products : ProductInventoryRow.DefaultProducts(),
            Packages = packages,
            Services = services.Count > 0 ? services : ServiceRow.DefaultServices(),
            Engineering = engineering.Count > 0 ? engineering : ServiceRow.DefaultEngineering(),
        };
    }

    /// <summary>
    /// Builds the concentration section in priority order. Premix volumes come from report-row
    /// columns, gaps are filled from the premix composition table, and the premix summary is then
    /// synced from the volume section. The product list is synced from the catalog context and the
    /// inventory. Four passes then fill only still-empty fields: the concentration table, the
    /// report's product rows, id-keyed report columns, then name-keyed report columns. The first
    /// source holding a value wins, and Recalculate runs last.
    /// </summary>
    private static ConcentrationReportData? MapConcentration(
        VeldaNexDocument doc,
        int reportId,
        VeldaNexTableRow reportRow,
        InventoryReportData? inventory,
        WellInventoryData catalog,
        VolumeReportData? volume = null)
    {
        var concentration = new ConcentrationReportData();
        MapPremixVolumes(concentration.Premix, reportRow);

        // Composition rows are ordered by RowOrder because DecimalByKeywords takes the first row
        // whose label matches.
        var premixRows = doc.Table(DescriptionsTables.PremixComposition)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .OrderBy(r => r.RowOrder)
            .ToList();
        if (premixRows.Count > 0)
            MergePremixCompositionRows(concentration.Premix, premixRows);

        // Runs before the product merge passes, so volumes from the volume section are in place
        // before any product value is set.
        ConcentrationEngine.SyncPremixSummaryFromVolume(concentration, volume);
        ConcentrationEngine.SyncProducts(concentration, catalog, inventory);
        // With no synced products, defaults are used so the merge passes have rows to fill.
        if (concentration.Products.Count == 0)
            concentration.Products = ConcentrationProductRow.DefaultProducts();

        var concentrationRows = doc.Table(DescriptionsTables.Concentration)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .ToList();
        if (concentrationRows.Count > 0)
            MergeConcentrationRows(concentration.Products, concentrationRows);

        // The same Products table that feeds inventory is read again for its premix and
        // concentration columns.
        var compositionRows = doc.Table(DescriptionsTables.Products)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId)
            .ToList();
        MergeCompositionPremixes(concentration.Products, compositionRows, catalog);

        MergeLegacyConcentrationColumns(concentration.Products, reportRow);
        MergeByProductName(concentration.Products, reportRow);
        ConcentrationEngine.Recalculate(concentration);

        return concentration;
    }

    /// <summary>
    /// Reads the three premix slots from report-row columns, four volumes each. The loop only
    /// selects a slot by index, and each field is set only if it is still null.
    /// </summary>
    private static void MapPremixVolumes(PremixVolumes premix, VeldaNexTableRow row)
    {
        for (var i = 1; i <= 3; i++)
        {
            if (i == 1)
            {
                premix.Start1 ??= GetDecimal(row,
                    ParameterNames.PremixVolume1, ParameterNamesExtended.PreMix, ParameterNamesExtended.Premix, ParameterNamesExtended.PremixBbl,
                    ParameterNamesExtended.PreMixVol, ParameterNamesExtended.Pre_Mix_Vol, ParameterNamesExtended.PremixVol, ParameterNamesExtended.Premix_Vol);
                premix.Build1 ??= GetDecimal(row,
                    ParameterNames.PremixBuild1, ParameterNamesExtended.MPC127, ParameterNamesExtended.MPC, ParameterNamesExtended.MpcBuild,
                    ParameterNamesExtended.MPCBuildVol, ParameterNamesExtended.MPCBuildVol1, ParameterNamesExtended.MPC_Build_Vol, ParameterNamesExtended.MpcBuildVol);
                premix.Used1 ??= GetDecimal(row,
                    ParameterNamesExtended.PREMIX_USED, ParameterNamesExtended.Premix_Used, ParameterNamesExtended.Premix_used,
                    ParameterNamesExtended.PremixUsed, ParameterNamesExtended.PreMixUsed, ParameterNamesExtended.MpcUsed, ParameterNamesExtended.MpcUsedVol, ParameterNamesExtended.MpcUsed1);
                premix.Final1 ??= GetDecimal(row,
                    ParameterNamesExtended.PremixFinal, ParameterNamesExtended.PremixFinalBbl, ParameterNamesExtended.Premix_Final,
                    ParameterNamesExtended.PremixFinalStorage, ParameterNamesExtended.FinalPremix, ParameterNamesExtended.FinalMpc, ParameterNamesExtended.MpcFinal, ParameterNamesExtended.MpcFinal1);
            }
            else if (i == 2)
            {
                premix.Start2 ??= GetDecimal(row,
                    ParameterNamesExtended.PremixVol2, ParameterNamesExtended.Premix2, ParameterNamesExtended.PreMix2, ParameterNamesExtended.PremixVol2b,
                    ParameterNamesExtended.PreMixVol2, ParameterNamesExtended.Pre_Mix_Vol2, ParameterNamesExtended.Premix_Vol2, ParameterNamesExtended.PreMixVol2b);
                premix.Build2 ??= GetDecimal(row,
                    ParameterNamesExtended.PremixBuild2, ParameterNamesExtended.MPB128, ParameterNamesExtended.MPC2, ParameterNamesExtended.MpcBuild2,
                    ParameterNamesExtended.MPCBuildVol128, ParameterNamesExtended.MPCBuildVol2, ParameterNamesExtended.MPC_Build_Vol2, ParameterNamesExtended.MpcBuildVol2);
                premix.Used2 ??= GetDecimal(row,
                    ParameterNamesExtended.PREMIX_USED2, ParameterNamesExtended.Premix_Used2, ParameterNamesExtended.Premix_used2,
                    ParameterNamesExtended.PremixUsed2, ParameterNamesExtended.PreMixUsed2, ParameterNamesExtended.MpcUsed2, ParameterNamesExtended.MpcUsedVol128, ParameterNamesExtended.MpcUsedVol2);
                premix.Final2 ??= GetDecimal(row,
                    ParameterNamesExtended.PremixFinal2, ParameterNamesExtended.PremixFinalBbl2, ParameterNamesExtended.Premix_Final2,
                    ParameterNamesExtended.PremixFinalStorage2, ParameterNamesExtended.FinalPremix2, ParameterNamesExtended.FinalMpc2, ParameterNamesExtended.MpcFinal2, ParameterNamesExtended.MpcFinal128);
            }
            else
            {
                premix.Start3 ??= GetDecimal(row,
                    ParameterNamesExtended.PremixVol3, ParameterNamesExtended.Premix3, ParameterNamesExtended.PreMix3, ParameterNamesExtended.PremixVol3b,
                    ParameterNamesExtended.PreMixVol3, ParameterNamesExtended.Pre_Mix_Vol3, ParameterNamesExtended.Premix_Vol3, ParameterNamesExtended.PreMixVol3b);
                premix.Build3 ??= GetDecimal(row,
                    ParameterNamesExtended.PremixBuild3, ParameterNamesExtended.MPB129, ParameterNamesExtended.MPC3, ParameterNamesExtended.MpcBuild3,
                    ParameterNamesExtended.MPCBuildVol129, ParameterNamesExtended.MPCBuildVol3, ParameterNamesExtended.MPC_Build_Vol3, ParameterNamesExtended.MpcBuildVol3);
                premix.Used3 ??= GetDecimal(row,
                    ParameterNamesExtended.PREMIX_USED3, ParameterNamesExtended.Premix_Used3, ParameterNamesExtended.Premix_used3,
                    ParameterNamesExtended.PremixUsed3, ParameterNamesExtended.PreMixUsed3, ParameterNamesExtended.MpcUsed3, ParameterNamesExtended.MpcUsedVol129, ParameterNamesExtended.MpcUsedVol3);
                premix.Final3 ??= GetDecimal(row,
                    ParameterNamesExtended.PremixFinal3, ParameterNamesExtended.PremixFinalBbl3, ParameterNamesExtended.Premix_Final3,
                    ParameterNamesExtended.PremixFinalStorage3, ParameterNamesExtended.FinalPremix3, ParameterNamesExtended.FinalMpc3, ParameterNamesExtended.MpcFinal3, ParameterNamesExtended.MpcFinal129);
            }
        }
    }

    /// <summary>
    /// Fills any premix volume still empty from the composition rows by matching their labels
    /// against keyword lists. Each field searches on its own, so one row can supply several fields
    /// if its label contains keywords for each of them. A field already set from the report row is
    /// left alone.
    /// </summary>
    private static void MergePremixCompositionRows(PremixVolumes premix, List<VeldaNexTableRow> rows)
    {
        premix.Start1 ??= DecimalByKeywords(rows, Messages.Start, "Start 1", Messages.PreMixVolume1, "Pre-Mixed Volume 1", Messages.MpcStart, "MPC Start");
        premix.Build1 ??= DecimalByKeywords(rows, Messages.Built, Messages.Build1, Messages.BuildVol1, Messages.PremixBuild1, Messages.MpcBuildVol1, "MPC Build Vol 1");
        premix.Used1 ??= DecimalByKeywords(rows, Messages.Used, Messages.Used1, Messages.PremixUsed1, Messages.MpcUsed1, Messages.MpcUsedVol1, "MPC Used 1");
        premix.Final1 ??= DecimalByKeywords(rows, Messages.Final, Messages.Final1, Messages.FinalPremix1, Messages.FinalMpc1, Messages.MpcFinal1, "MPC Final 1");
        premix.Start2 ??= DecimalByKeywords(rows, Messages.StartPremix2, Messages.Start2, Messages.PreMixVolume2, Messages.PreMixVolume2b, Messages.MpcStart2, Messages.MpcStartVol2);
        premix.Build2 ??= DecimalByKeywords(rows, Messages.BuiltPremix2, Messages.BuildVol2, Messages.PremixBuild2, Messages.MpcBuildVol2, Messages.MPCBuildVol128, Messages.MpcBuild2);
        premix.Used2 ??= DecimalByKeywords(rows, Messages.UsedPremix2, Messages.Used2, Messages.PremixUsed2, Messages.MpcUsed2, Messages.MpcUsedVol128, Messages.MpcUsedVol2);
        premix.Final2 ??= DecimalByKeywords(rows, Messages.FinalPremixLabel2, Messages.Final2, Messages.FinalPremix2, Messages.FinalMpc2, Messages.MpcFinal128, Messages.MpcFinal2);
        premix.Start3 ??= DecimalByKeywords(rows, Messages.StartPremix3, Messages.Start3, Messages.PreMixVolume3, Messages.PreMixVolume3b, Messages.MpcStart3, Messages.MpcStartVol3);
        premix.Build3 ??= DecimalByKeywords(rows, Messages.BuiltPremix3, Messages.BuildVol3, Messages.PremixBuild3, Messages.MpcBuildVol3, Messages.MPCBuildVol129, Messages.MpcBuild3);
        premix.Used3 ??= DecimalByKeywords(rows, Messages.UsedPremix3, Messages.Used3, Messages.PremixUsed3, Messages.MpcUsed3, Messages.MpcUsedVol129, Messages.MpcUsedVol3);
        premix.Final3 ??= DecimalByKeywords(rows, Messages.FinalPremixLabel3, Messages.Final3, Messages.FinalPremix3, Messages.FinalMpc3, Messages.MpcFinal129, Messages.MpcFinal3);
    }

    /// <summary>
    /// Fills concentration product fields from the concentration table. Matched rows fill only
    /// fields still null, and unmatched rows are skipped, so this step never adds products.
    /// </summary>
    private static void MergeConcentrationRows(List<ConcentrationProductRow> products, List<VeldaNexTableRow> rows)
    {
        // Duplicate product Ids make ToDictionary throw. Names are trimmed and compared
        // case-insensitively, and the first product with a given name wins.
        var productById = products.ToDictionary(p => p.Id);
        var productByName = products
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .GroupBy(p => p.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        foreach (var source in rows)
        {
            ConcentrationProductRow? target = null;
            var productId = source.GetInt(ParameterNames.ProductID);
            // Matching by ProductID is tried first; the name lookup below is used only when the id
            // is missing or unknown.
            if (productId is not null && productById.TryGetValue(productId.Value, out var byId))
                target = byId;

            if (target is null)
            {
                // Name order is ProductName, then Product.
                var name = (source.Get(ParameterNames.ProductName) ?? source.Get(ParameterNames.Product) ?? Messages.Unspecified).Trim();
                if (!string.IsNullOrEmpty(name) && productByName.TryGetValue(name, out var byName))
                    target = byName;
            }

            if (target is null)
                continue;

            target.Used ??= GetDecimal(source, ParameterNames.Consumption, ParameterNames.Usage);
            target.ToPremix1 ??= GetDecimal(source, ParameterNames.ToPremix, ParameterNames.ToPremix1, ParameterNames.ToPremix1Description, ParameterNames.Premix1);
            target.ToPremix2 ??= GetDecimal(source, ParameterNames.ToPremix2, ParameterNames.ToPremix2Description, ParameterNames.ToPremix2Alt, ParameterNames.Premix2);
            target.ToPremix3 ??= GetDecimal(source, ParameterNames.ToPremix3, ParameterNames.ToPremix3Description, ParameterNames.ToPremix3Alt, ParameterNames.Premix3);
            target.Premix1Conc ??= GetDecimal(source, ParameterNames.Premix1ppb, ParameterNames.MPC1ppb, ParameterNames.Premix1PpbAlt, ParameterNames.Premix1PpbAltCode);
            target.Premix2Conc ??= GetDecimal(source, ParameterNames.Premix2ppb, ParameterNames.Premix2PpbAlt, ParameterNames.Premix2PpbAltCode, ParameterNames.Premix2PpbLegacy);
            target.Premix3Conc ??= GetDecimal(source, ParameterNames.Premix3ppb, ParameterNames.Premix3PpbAlt, ParameterNames.Premix3PpbAltCode, ParameterNames.Premix3PpbLegacy);
            target.PreviousConc ??= GetDecimal(source, ParameterNames.Prev, ParameterNames.PrevSystemPpb, ParameterNames.PreviousInventoryPpb,
                ParameterNames.Prev2, ParameterNames.PrevInventoryPpb, ParameterNames.PrevPpb);
            target.CurrentConc ??= GetDecimal(source, ParameterNames.Current, ParameterNames.CurSystemPpb, ParameterNames.CurInventoryPpb,
                ParameterNames.Current2, ParameterNames.CurrentInventoryPpb, ParameterNames.CurPpb);
            target.FinalConc ??= GetDecimal(source, ParameterNames.FinalInventoryPpb2,
                ParameterNames.FinalInventoryPpb, ParameterNames.FinalSystemPpb);
        }
    }

    /// <summary>
    /// Matches the report's product rows the same way as MergeConcentrationRows, with one extra
    /// step. When the ProductID is not a product Id in the list but is a catalog id, the catalog's
    /// name is used for the name match. Example: ProductID 12 is missing from the list, catalog
    /// product 12 is named X, so the row fills the product named X.
    /// </summary>
    private static void MergeCompositionPremixes(
        List<ConcentrationProductRow> products,
        List<VeldaNexTableRow> compositionRows,
        WellInventoryData catalog)
    {
        // Built from the catalog context, which may be the default products. Duplicate catalog ids
        // make ToDictionary throw.
        var productByCatalogId = catalog.Products.ToDictionary(p => p.Id);
        var productById = products.ToDictionary(p => p.Id);
        var productByName = products
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .GroupBy(p => p.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        foreach (var source in compositionRows)
        {
            var refId = source.GetInt(ParameterNames.ProductID) ?? 0;
            ConcentrationProductRow? target = null;
            string? productName = null;

            if (refId > 0)
            {
                if (productById.TryGetValue(refId, out var byId))
                    target = byId;
                if (productByCatalogId.TryGetValue(refId, out var catalogProduct))
                    productName = catalogProduct.Product;
            }

            if (target is null)
            {
                // Name order here is the row's Product column, then the catalog name, then
                // ProductName.
                var name = (source.Get(ParameterNames.Product) ?? productName ?? source.Get(ParameterNames.ProductName) ?? Messages.Unspecified).Trim();
                if (!string.IsNullOrEmpty(name) && productByName.TryGetValue(name, out var byName))
                    target = byName;
            }

            if (target is null)
                continue;

            target.ToPremix1 ??= GetDecimal(source, ParameterNames.ToPremix, ParameterNames.ToPremix1, ParameterNames.ToPremix1Description);
            target.ToPremix2 ??= GetDecimal(source, ParameterNames.ToPremix2, ParameterNames.ToPremix2Description, ParameterNames.ToPremix2Alt);
            target.ToPremix3 ??= GetDecimal(source, ParameterNames.ToPremix3, ParameterNames.ToPremix3Description, ParameterNames.ToPremix3Alt);
            target.Premix1Conc ??= GetDecimal(source, ParameterNames.Premix1ppb, ParameterNames.Premix1PpbAlt, ParameterNames.MPC1ppb);
            target.Premix2Conc ??= GetDecimal(source, ParameterNames.Premix2ppb, ParameterNames.Premix2PpbAltCode, ParameterNames.Premix2PpbAlt);
            target.Premix3Conc ??= GetDecimal(source, ParameterNames.Premix3ppb, ParameterNames.Premix3PpbAltCode, ParameterNames.Premix3PpbAlt);
            target.PreviousConc ??= GetDecimal(source, ParameterNames.Prev, ParameterNames.PrevSystemPpb, ParameterNames.PreviousInventoryPpb,
                ParameterNames.PrevInventoryPpb, ParameterNames.PrevPpb, ParameterNames.PrevConc, ParameterNames.PrevConcPpb);
            target.CurrentConc ??= GetDecimal(source, ParameterNames.Current, ParameterNames.CurSystemPpb, ParameterNames.CurInventoryPpb,
                ParameterNames.Current2, ParameterNames.CurrentSystemPpb, ParameterNames.CurConc);
            target.FinalConc ??= GetDecimal(source, ParameterNames.FinalInventoryPpb2,
                ParameterNames.FinalInventoryPpb, ParameterNames.FinalSystemPpb, ParameterNames.FinalPpb);
        }
    }

    /// <summary>
    /// Reads per-product columns from the report row whose names join the product Id with role
    /// suffixes or prefixes. Example: product Id 12 tries "12" followed by each
    /// previous-concentration suffix, then each prefix followed by "12". Only null fields are
    /// filled.
    /// </summary>
    private static void MergeLegacyConcentrationColumns(List<ConcentrationProductRow> products, VeldaNexTableRow row)
    {
        foreach (var product in products)
        {
            // Formatted with the invariant culture so the built column names do not change with
            // the current culture.
            var prefix = product.Id.ToString(CultureInfo.InvariantCulture);
            product.PreviousConc ??= GetDecimal(row, prefix + ParameterNames.PrevSystemSuffix, prefix + ParameterNames.PrevInventorySuffix,
                prefix + ParameterNames.PrevSuffix, prefix + ParameterNames.PrevPpbSuffix, prefix + ParameterNames.PrevConcSuffix,
                ParameterNames.PrevSystemPrefix + prefix, ParameterNames.PrevInventoryPrefix + prefix);
            product.CurrentConc ??= GetDecimal(row, prefix + ParameterNames.CurSystemSuffix, prefix + ParameterNames.CurSuffix,
                prefix + ParameterNames.CurInventorySuffix, prefix + ParameterNames.CurPpbSuffix,
                ParameterNames.CurSystemPrefix + prefix, ParameterNames.CurrentPrefix + prefix);
            product.FinalConc ??= GetDecimal(row, prefix + ParameterNames.FinalSuffix, prefix + ParameterNames.FinalInventorySuffix,
                prefix + ParameterNames.FinalPpbSuffix, ParameterNames.FinalInventoryPrefix + prefix);
            product.ToPremix1 ??= GetDecimal(row, prefix + ParameterNames.ToPremixSuffix, prefix + ParameterNames.ToPremix1Suffix, prefix + ParameterNames.ToPremix1PpbSuffix);
            product.ToPremix2 ??= GetDecimal(row, prefix + ParameterNames.ToPremix2Suffix, prefix + ParameterNames.ToPremix2AltSuffix, prefix + ParameterNames.ToPremix2PpbSuffix);
            product.ToPremix3 ??= GetDecimal(row, prefix + ParameterNames.ToPremix3Suffix, prefix + ParameterNames.ToPremix3AltSuffix, prefix + ParameterNames.ToPremix3PpbSuffix);
            product.Premix1Conc ??= GetDecimal(row, prefix + ParameterNames.Premix1PpbSuffix, prefix + ParameterNames.Premix1ConcSuffix);
            product.Premix2Conc ??= GetDecimal(row, prefix + ParameterNames.Premix2PpbSuffix, prefix + ParameterNames.Premix2ConcSuffix);
            product.Premix3Conc ??= GetDecimal(row, prefix + ParameterNames.Premix3PpbSuffix, prefix + ParameterNames.Premix3ConcSuffix);
        }
    }

    /// <summary>
    /// Last concentration pass. It covers previous, current and final concentrations and the three
    /// to-premix amounts, but not the premix concentrations. Entries in CommentRowKeywords whose
    /// product is absent are skipped.
    /// </summary>
    private static void MergeByProductName(List<ConcentrationProductRow> products, VeldaNexTableRow row)
    {
        // Products are indexed by trimmed name, ignoring case; the first product with a given name
        // wins.
        var byName = products
            .Where(p => !string.IsNullOrWhiteSpace(p.Product))
            .GroupBy(p => p.Product.Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        foreach (var (productName, keys) in CommentRowKeywords)
        {
            ConcentrationProductRow? product = null;
            // A product named exactly as the key wins. Otherwise the first alias that names a
            // product is used.
            if (byName.TryGetValue(productName, out var exact))
                product = exact;
            else
                foreach (var key in keys)
                {
                    if (byName.TryGetValue(key, out var alt))
                    {
                        product = alt;
                        break;
                    }
                }

            if (product is null)
                continue;

            // Every alias is tried as a column stem for each field in turn. Because of ??=, the
            // first alias yielding a value for a field wins, and later aliases only fill what is
            // still null.
            foreach (var key in keys)
            {
                product.PreviousConc ??= TryGetByConcentrationRole(row, key, ParameterNames.PrevSystemPpb);
                product.CurrentConc ??= TryGetByConcentrationRole(row, key, ParameterNames.CurSystemPpb);
                product.FinalConc ??= TryGetByConcentrationRole(row, key, ParameterNames.FinalInventoryPpb2);
                product.ToPremix1 ??= TryGetByConcentrationRole(row, key, ParameterNames.ToPremix);
                product.ToPremix2 ??= TryGetByConcentrationRole(row, key, ParameterNames.ToPremix2);
                product.ToPremix3 ??= TryGetByConcentrationRole(row, key, ParameterNames.ToPremix3);
            }
        }
    }

    /// <summary>
    /// Cased-hole rows are kept only if they have a description.
    /// </summary>
    private static List<CasedHoleRow> MapCasedHole(VeldaNexDocument doc, int reportId)
    {
        return doc.Table(DescriptionsTables.CasedHole)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId && !string.IsNullOrWhiteSpace(r.Get(ParameterNames.Description)))
            .Select(MapCasedRow)
            .ToList();
    }

    /// <summary>
    /// Open-hole rows are kept if they have either a description or an inner diameter.
    /// </summary>
    private static List<OpenHoleRow> MapOpenHole(VeldaNexDocument doc, int reportId)
    {
        return doc.Table(DescriptionsTables.OpenHole)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId
                && (!string.IsNullOrWhiteSpace(r.Get(ParameterNames.Description)) || r.GetDecimal(ParameterNames.IdGeneric).HasValue))
            .Select(MapOpenRow)
            .ToList();
    }

    /// <summary>
    /// Drill-string rows are kept only if they have a description.
    /// </summary>
    private static List<DrillStringRow> MapDrillString(VeldaNexDocument doc, int reportId)
    {
        return doc.Table(DescriptionsTables.DrillString)
            .Where(r => r.GetInt(ParameterNames.ReportID) == reportId && !string.IsNullOrWhiteSpace(r.Get(ParameterNames.Description)))
            .Select(MapDrillRow)
            .ToList();
    }

    /// <summary>
    /// Length is derived from the shoe and top depths and stays null if either is missing. Example:
    /// top 500 ft and shoe 4500 ft give 4000 ft. Diameters and weight take the first of their alias
    /// columns that has a value.
    /// </summary>
    private static CasedHoleRow MapCasedRow(VeldaNexTableRow r)
    {
        var top = r.GetDecimal(ParameterNames.CasingTopDepthFt);
        var shoe = r.GetDecimal(ParameterNames.CasingBottomDepthFt);
        return new CasedHoleRow
        {
            Description = r.Get(ParameterNames.Description),
            OdIn = r.GetDecimal(ParameterNames.OdGeneric) ?? r.GetDecimal(ParameterNames.CasingOdIn),
            IdIn = r.GetDecimal(ParameterNames.IdGeneric) ?? r.GetDecimal(ParameterNames.ID),
            WeightLbPerFt = r.GetDecimal(ParameterNames.PpfGeneric) ?? r.GetDecimal(ParameterNames.CasingWeightLbPerFt) ?? r.GetDecimal(ParameterNames.Lbts2),
            TopFt = top,
            ShoeFt = shoe,
            LengthFt = top is null || shoe is null ? null : shoe - top,
        };
    }

    private static OpenHoleRow MapOpenRow(VeldaNexTableRow r)
    {
        return new OpenHoleRow
        {
            Description = r.Get(ParameterNames.Description),
            IdIn = r.GetDecimal(ParameterNames.IdGeneric),
            MdFt = r.GetDecimal(ParameterNames.MeasuredDepth),
            WashoutPercent = r.GetDecimal(ParameterNames.WashoutPerc),
        };
    }

    private static DrillStringRow MapDrillRow(VeldaNexTableRow r)
    {
        return new DrillStringRow
        {
            Description = r.Get(ParameterNames.Description),
            OdIn = r.GetDecimal(ParameterNames.OdGeneric) ?? r.GetDecimal(ParameterNames.CasingOdIn),
            IdIn = r.GetDecimal(ParameterNames.IdGeneric) ?? r.GetDecimal(ParameterNames.ID),
            WeightLbPerFt = r.GetDecimal(ParameterNames.PpfGeneric) ?? r.GetDecimal(ParameterNames.CasingWeightLbPerFt) ?? r.GetDecimal(ParameterNames.Lbts2),
            LengthFt = r.GetDecimal(ParameterNames.LengthFt),
        };
    }

    /// <summary>
    /// Display is true unless the column equals ParameterValues.Hidden, so a missing column leaves
    /// the product shown. Boolean columns go through GetBool.
    /// </summary>
    private static WellCatalogProduct MapProduct(VeldaNexTableRow row)
    {
        return new WellCatalogProduct
        {
            Id = row.GetInt(ParameterNames.ID) ?? 0,
            Product = row.Get(ParameterNames.Product) ?? Messages.Unspecified,
            SpecificGravity = row.GetDecimal(ParameterNames.SpecificGravity),
            Unit = row.Get(ParameterNames.Unit) ?? Messages.Unspecified,
            Price = row.GetDecimal(ParameterNames.Price),
            Group = AsText(row.Get(ParameterNames.Group)),
            Display = row.Get(ParameterNames.Display) != ParameterValues.Hidden,
            VolumeAddition = row.GetBool(ParameterNames.VolumeAddition),
            Concentration = row.GetBool(ParameterNames.Concentration),
            Tax = row.GetBool(ParameterNames.Tax)
        };
    }

    /// <summary>
    /// The id comes from ID, then PackageKey. A blank name becomes the package prefix plus the id
    /// for positive ids, and Messages.Unspecified otherwise.
    /// </summary>
    private static WellCatalogPackage MapPackage(VeldaNexTableRow row)
    {
        var id = GetInt(row, ParameterNames.ID, ParameterNames.PackageKey) ?? 0;
        return new WellCatalogPackage
        {
            Id = id,
            Package = AsText(row.Get(ParameterNames.Product)) ?? (id <= 0 ? Messages.Unspecified : $"{Messages.PackagePrefix}{id}"),
            Unit = row.Get(ParameterNames.Unit) ?? Messages.Unspecified,
            Price = row.GetDecimal(ParameterNames.Price),
            Initial = row.GetDecimal(ParameterNames.InitialTour),
            Tax = row.GetBool(ParameterNames.Tax)
        };
    }

    /// <summary>
    /// Blank and whitespace-only values become null, so ?? chains move on to the next alias instead
    /// of stopping at an empty cell.
    /// </summary>
    private static string? AsText(string? value)
    {
        return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
    }

    /// <summary>
    /// Sort key for nozzle rows: the first position-like integer column, with ID as the last
    /// choice. RowOrder is used only when none of them holds a value.
    /// </summary>
    private static int NozzleOrder(VeldaNexTableRow r) =>
        GetInt(r, ParameterNames.NozzleNumber, ParameterNames.Nozzle, ParameterNames.NozzlePosition, ParameterNames.Position, ParameterNames.NozzleNo, ParameterNames.Sequence, ParameterNames.ID) ?? r.RowOrder;

    /// <summary>
    /// Returns the value of the first key that yields one. A stored zero counts as a value, so a 0
    /// in an earlier column hides a value in a later one. Returns null when no key yields a value
    /// or the list is empty.
    /// </summary>
    private static decimal? GetDecimal(VeldaNexTableRow r, params string[] keys)
    {
        foreach (var key in keys)
        {
            var value = r.GetDecimal(key);
            if (value is not null)
                return value;
        }

        return null;
    }

    /// <summary>
    /// Same first-hit rule as GetDecimal, for integers.
    /// </summary>
    private static int? GetInt(VeldaNexTableRow r, params string[] keys)
    {
        foreach (var key in keys)
        {
            var value = r.GetInt(key);
            if (value is not null)
                return value;
        }

        return null;
    }

    /// <summary>
    /// Reads nozzle sizes for the report, accepting several report-id column names, ordered by
    /// NozzleOrder. A nozzle row with no size column still takes its slot as null, which keeps
    /// later nozzles in position.
    /// </summary>
    private static List<decimal?> MapNozzles(VeldaNexDocument doc, int reportId)
    {
        var nozzles = doc.Table(DescriptionsTables.Nozzles)
            .Where(r => GetInt(r, ParameterNames.ReportID, ParameterNames.ReportKey, ParameterNames.ReportIdAlt, ParameterNames.DailyReportID) == reportId)
            .OrderBy(static r => NozzleOrder(r))
            .Select(static r => GetDecimal(r, ParameterNames.Value, ParameterNames.NozzleDiameter32nd, ParameterNames.NozzleSize, ParameterNames.NozzleIn, ParameterNames.NozzleIn32,
                ParameterNames.Nozzle32nd, ParameterNames.NozzleSize32nd, ParameterNames.Size32nd, ExportColumns.Size32, ParameterNames.NozzleDiameter, ParameterNames.Diameter,
                ParameterNames.Size, ParameterNames.Jet, ParameterNames.JetSize, ParameterNames.Jet32nd, ParameterNames.NozzleJet, ParameterNames.JetDiameter))
            .ToList();
        // Padded with nulls to at least 10 entries. Example: 3 nozzles give 3 values followed by 7
        // nulls, and 12 nozzles give 12 entries.
        var expanded = Enumerable.Repeat((decimal?)null, Math.Max(10, nozzles.Count)).ToList();
        for (var i = 0; i < nozzles.Count && i < expanded.Count; i++)
            expanded[i] = nozzles[i];
        return expanded;
    }

    /// <summary>
    /// Scans rows in order and returns from the first row whose trimmed label contains any needle,
    /// ignoring case. Rows are tested one at a time against all needles, so row order decides the
    /// match, not needle order. The value comes from VolumeBbl, then VolumeAlt, then Value. If that
    /// row has none of them, null is returned without looking at later rows.
    /// </summary>
    internal static decimal? DecimalByKeywords(List<VeldaNexTableRow> rows, params string[] needles)
    {
        foreach (var row in rows)
        {
            var label = (row.Get(ParameterNames.Label) ?? Messages.Unspecified).Trim();
            if (string.IsNullOrEmpty(label))
                continue;

            foreach (var needle in needles)
            {
                if (label.Contains(needle, StringComparison.OrdinalIgnoreCase))
                    return row.GetDecimal(ParameterNames.VolumeBbl) ?? row.GetDecimal(ParameterNames.VolumeAlt) ?? row.GetDecimal(ParameterNames.Value);
            }
        }

        return null;
    }

    /// <summary>
    /// Looks up a concentration value on the report row by building candidate column names from an
    /// alias key and a role. The key is tried as given and in a compact form, and each form is
    /// joined with the role's suffixes or prefixes. Returns the first candidate that yields a
    /// value, or null.
    /// </summary>
    internal static decimal? TryGetByConcentrationRole(VeldaNexTableRow row, string key, string role)
    {
        // The compact form replaces four separator strings with Messages.Unspecified.
        var compact = key
            .Replace(Messages.Separator, Messages.Unspecified)
            .Replace(Messages.SeparatorAlt, Messages.Unspecified)
            .Replace(Messages.SeparatorAlt2, Messages.Unspecified)
            .Replace(Messages.SeparatorAlt3, Messages.Unspecified);

        string[] candidates;
        // Roles are compared by ordinary string equality. Any role that matches none of the first
        // five branches gets the premix-3 candidate list.
        if (role == ParameterNames.PrevSystemPpb)
        {
            candidates =
            [
                key + ParameterNames.PrevSuffix, key + ParameterNames.PrevSystemSuffix, key + ParameterNames.PrevInventorySuffix,
                compact + ParameterNames.PrevSuffix, compact + ParameterNames.PrevSystemSuffix, compact + ParameterNames.PrevInventorySuffix,
                ParameterNames.PreviousPrefix + key, ParameterNames.PreviousSystemPrefix + key, ParameterNames.PreviousInventoryPrefix + key,
                ParameterNames.PreviousPrefix + compact, ParameterNames.PreviousSystemPrefix + compact, ParameterNames.PreviousInventoryPrefix + compact,
                key + ParameterNames.PrevLbBblSuffix, key + ParameterNames.PrevPpbSuffix, compact + ParameterNames.PrevPpbSuffix
            ];
        }
        else if (role == ParameterNames.CurSystemPpb)
        {
            candidates =
            [
                key + ParameterNames.CurSuffix, key + ParameterNames.CurSystemSuffix, key + ParameterNames.CurInventorySuffix, key + ParameterNames.CurConcSuffix,
                compact + ParameterNames.CurSuffix, compact + ParameterNames.CurSystemSuffix, compact + ParameterNames.CurInventorySuffix, compact + ParameterNames.CurConcSuffix,
                ParameterNames.CurrentPrefix + key, ParameterNames.CurrentSystemPrefix + key, ParameterNames.CurrentPrefix + compact,
                key + ParameterNames.CurPpbSuffix, compact + ParameterNames.CurPpbSuffix
            ];
        }
        else if (role == ParameterNames.FinalInventoryPpb2)
        {
            candidates =
            [
                key + ParameterNames.FinalSuffix, key + ParameterNames.FinalInventorySuffix,
                compact + ParameterNames.FinalSuffix, compact + ParameterNames.FinalInventorySuffix,
                ParameterNames.FinalPrefix + key, ParameterNames.FinalPrefix + compact,
                key + ParameterNames.FinalPpbSuffix, compact + ParameterNames.FinalPpbSuffix
            ];
        }
        else if (role == ParameterNames.ToPremix)
        {
            candidates =
            [
                key + ParameterNames.ToPremixSuffix, key + ParameterNames.ToPremix1Suffix,
                compact + ParameterNames.ToPremixSuffix, compact + ParameterNames.ToPremix1Suffix,
                ParameterNames.ToPremixPrefix + key, ParameterNames.ToPremix1Prefix + key
            ];
        }
        else if (role == ParameterNames.ToPremix2)
        {
            candidates =
            [
                key + ParameterNames.ToPremix2Suffix, key + ParameterNames.ToPremix2AltSuffix,
                compact + ParameterNames.ToPremix2Suffix, compact + ParameterNames.ToPremix2AltSuffix,
                ParameterNames.ToPremix2Prefix + key, ParameterNames.ToPremix2AltPrefix + key
            ];
        }
        else
        {
            candidates =
            [
                key + ParameterNames.ToPremix3Suffix, key + ParameterNames.ToPremix3AltSuffix,
                compact + ParameterNames.ToPremix3Suffix, compact + ParameterNames.ToPremix3AltSuffix,
                ParameterNames.ToPremix3Prefix + key, ParameterNames.ToPremix3AltPrefix + key
            ];
        }

        // Candidates are tried in list order, so forms earlier in the list take precedence over
        // later ones.
        foreach (var candidate in candidates)
        {
            var value = row.GetDecimal(candidate);
            if (value is not null)
                return value;
        }

        return null;
    }
}
