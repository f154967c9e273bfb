namespace VeldaNex.Core
{
    /// <summary>
    /// Pick-list values and recap workbook texts (English). Unit-key members (FootPlain, Bbl,
    /// MudWeight, Viscosity, YieldPoint, Concentration, ConcentrationBasis) are DisplayUnits keys;
    /// the trend metric names equal the ones RecapEngine builds (TextCatalog trends).
    /// </summary>
    public static class Strings
    {
        // Product unit pick list (stored on inventory rows).
        public const string PetBarrel = "barrel (pet.)", ProductUnitBbl = "bbl", ProductUnitBarrel = "barrel", ProductUnitBbls = "bbls";
        public const string PetGallon = "gallon", ProductUnitGal = "gal", PetGalUS = "gallon (US)", ProductUnitGalUs = "gal US", ProductUnitGalUS = "US gal";
        public const string ProductUnitGalGaz = "gal (gas)", ProductUnitGaln = "galn", ProductUnitGgal = "ggal", ProductUnitG = "g", ProductUnitGl = "gl";
        public const string ProductUnitKg = "kg", ProductUnitKilo = "kilo", ProductUnitPound = "pound", ProductUnitLb = "lb", ProductUnitLbs = "lbs";
        public const string ProductUnitLl = "l", ProductUnitLiter = "liter", ProductUnitLitre = "litre", ProductUnitKl = "kl";
        // Pipe grades.
        public const string PipeGradeS135 = "S-135", PipeGradeS135a = "E-75", PipeGradeS135b = "X-95", PipeGradeS135c = "G-105", PipeGradeS135d = "H-40", PipeGradeS135e = "J-55";
        public const string PipeGradeS135f = "K-55", PipeGradeS135g = "N-80", PipeGradeS135h = "L-80", PipeGradeS135i = "C-90", PipeGradeS135j = "T-95", PipeGradeS135k = "P-110";
        public const string SharedAllUnknownMarker = "Unknown", SharedEquipmentUnknownMarker = "Unknown", SharedNoFilter = "All reports";
        public const string RecapCategoryProduct = "Product", RecapCategoryPackage = "Package", RecapCategoryService = "Service", RecapCategoryEngineering = "Engineering";
        // DisplayUnits keys.
        public const string FootPlain = "Length", Bbl = "Fluid volume", MudWeight = "Mud weight", Viscosity = "Viscosity", YieldPoint = "Yield point";
        public const string Concentration = "Concentration", ConcentrationBasis = "Fluid volume";
        // Trend metric names (RecapEngine).
        public const string PlasticViscosity = "Plastic viscosity", DepthDrilled = "Depth", Additions = "Additions", Losses = "Losses";
        // Recap workbook sheet names, titles and headers.
        public const string RecapSummary = "Summary", RecapCost = "Cost", RecapMudTracking = "Mud Tracking", RecapIntervalSheet = "Intervals", RecapTrendsSheet = "Trends";
        public const string RecapBol = "BOL", RecapTourTreatments = "Tour Treatments", RecapInventoryRecap = "Inventory Recap", RecapConcentrationRecap = "Concentration Recap";
        public const string RecapCostGroup = "Cost by Group", RecapCostProduct = "Cost by Product";
        public const string Well = "Well: ", RecapReportsOf = " of ", RecapReportsIncluded = " reports included";
        public const string BarrelsOfLeasedMudReceived = "Barrels of leased mud — ", RecapTourTreatmentsTitle = "Tour treatments — ", RecapInventoryRecapTitle = "Inventory recap — ";
        public const string RecapConcentrationRecapTitle = "Concentration recap — ", RecapCostGroupTitle = "Cost by group — ", RecapCostProductTitle = "Cost by product — ";
        public const string ReportNumberHeader = "Report #", ReportNo = "Report #", DateHeader = "Date", DateFormat = "yyyy-MM-dd", IntervalHeader = "Interval", IntervalNone = "—";
        public const string MdHeader = "MD", TvdHeader = "TVD", MudWeightHeader = "MW", PvHeader = "PV", YpHeader = "YP", FiltrateHeader = "API filtrate (ml)", PhHeader = "pH";
        public const string MudTypeHeader = "Mud type", DailyCostHeader = "Daily cost", CumulativeCostHeader = "Cumulative cost", DepthDrilledHeader = "Depth drilled";
        public const string AdditionsBblHeader = "Additions", LossesBblHeader = "Losses", ActivityHeader = "Activity", RemarksHeader = "Remarks";
        public const string Category = "Category", Total = "Total", Name = "Name", Unit = "Unit", Product = "Product", TotalCostHeader = "Total cost", RecapTotalUsed = "Total used";
        public const string RecapTotalProduct = "Product total", RecapTotalPackage = "Package total", RecapTotalService = "Service total", RecapTotalEngineering = "Engineering total", GrandTotal = "Grand total";
        public const string RecapTotalAdditions = "Total additions", RecapTotalLosses = "Total losses", RecapAdditionsHeader = "Additions", RecapLossesHeader = "Losses", VolumeBbl = "Volume (bbl)";
        public const string Reports = "Reports", MdStart = "MD start", MdEnd = "MD end", AvgMudWeightPpg = "Avg mud weight", DepthDrilledLabel = "Depth drilled", RecapAdditionsLabel = "Additions";
        public const string TotalLeasedReceived = "Total leased received", TotalLeasedReturned = "Total leased returned";
        public const string RecapTotalNonLeasedReceived = "Total non-leased received", RecapTotalNonLeasedReturned = "Total non-leased returned";
        public const string RecapLeasedReceived = "Leased received", RecapLeasedReturned = "Leased returned", RecapNonLeasedReceived = "Non-leased received", RecapNonLeasedReturned = "Non-leased returned";
        public const string RecapTreatmentsHeader = "Treatments", RecapConc = "Final conc.", RecapFinalConcPrefix = "Final conc. (lb/", RecapFinalConcSuffix = ")";
    }

    /// <summary>The report-text language of <see cref="TextCatalog.For"/>; the program ships English.</summary>
    public enum Lang { En }

    /// <summary>
    /// Report texts (English): constants for the Excel/Word exporters and a selector form over
    /// <see cref="TextModel"/> for the recap engine.
    /// </summary>
    public static class TextCatalog
    {
        public sealed record SafetyTexts(string RecapEngine_7, string RecapEngine_9, string RecapEngine_10, string RecapEngine_11, string RecapEngine_12, string RecapEngine_13);
        public sealed record TrendTexts(string MudWeight, string PlasticViscosity, string YieldPoint, string Depth, string DailyCost, string CumulativeCost, string Addition, string Losses);
        public sealed record UnitTexts(string Ppg, string CP, string Lbs_100ft2, string Ft, string Currency, string Bbl);
        public sealed record TextModel(SafetyTexts Safety, TrendTexts Trends, UnitTexts Units);

        private static readonly TextModel En = new(
            new(Strings.SharedNoFilter, Strings.RecapCategoryProduct, Strings.RecapCategoryPackage, Strings.RecapCategoryService, Strings.RecapCategoryEngineering, "(no interval)"),
            new(Strings.MudWeight, Strings.PlasticViscosity, Strings.YieldPoint, Strings.DepthDrilled, "Daily cost", "Cumulative cost", Strings.Additions, Strings.Losses),
            new("ppg", "cP", "lb/100ft²", "ft", "$", "bbl"));

        public static string For(Lang lang, Func<TextModel, string> select) => select(En);

        public const string AnnularDropHeader = "Annular pressure drop", AnnularValues = "Annular values", AppOwnedRevenueSafetyHygiene = "Prepared with VeldaNex";
        public const string ComparisonCharts = "Comparison", CostPerFootHeaderSuffix = " cost/ft", CostPerFootSuffix = " cost per foot", CostSummary = "Cost summary";
        public const string Cumulative = "Cumulative", CumulativePrefix = " | Cumulative: ", CurrentDateFormat = "yyyy-MM-dd", DailyBalanceIntervals = "Daily balance by interval";
        public const string DailyCostPrefixWithSpace = "Daily cost: ", DailyInventory = "Daily inventory", DensityPpg = "Density (ppg)", DensityWithValue = "MW {0}";
        public const string DepthDrilled = "Depth drilled", DepthIntervalSummary = "Depth interval summary", DrillingIntervalLabel = "Drilling interval", EndingVolume = "Ending volume";
        public const string Footage = "Footage", FormationTimeline = "Formation timeline", FunnelViscosity = "Funnel viscosity", InventoryCostSummary = "Inventory cost summary";
        public const string MudSummary = "Mud summary", MudWeightSuffix = " mud weight", NoReport = "No report", NoReports = "No reports", NotAvailable = "n/a", NotAvailableDouble = "—";
        public const string NotesLower = "notes", Product = "Product", ProductTotal = "Product total", PvCp = "PV (cP)", PvLabel = "PV";
        public const string RecapReportLineFormat = "#{0} {1} | {2} | MD {3} | MW {4} | PV {5} | Daily {6} | Cum. {7}";
        public const string Report = "Report", ReportLabel = "Report #{0} — {1}", ReportPackaging = "Packages", ReportServices = "Services", ReportsDepthSpace = "{0} reports, {1} drilled";
        public const string StartingVolume = "Starting volume", SurfaceAddition = "Surface addition", TotalDepthLabel = "Total depth", TotalLoss = "Total loss";
        public const string TreatOutActivity = "Activity: ", TvdLabel = "TVD", VolumesAndIntervals = "Volumes and intervals", VsPrefix = " vs ", WellSummaryPrefix = "Well summary: ";
        public const string YpLabel = "YP (lb/100ft²)", YpShortLabel = "YP";
    }
}

namespace VeldaNex.Reporting
{
    /// <summary>Mud types of the mud-type pick list (stored on pits, recipes and well plans).</summary>
    public static class MTMUDType
    {
        public const string OilBased = "Oil-based", WaterBased = "Water-based", AirMist = "Air/Mist", PlainWaterFresh = "Fresh water", Saltwater = "Brine";
        public const string Foam = "Foam", None = "None", Air = "Air", Package = "Package", Other = "Other";
    }
}
