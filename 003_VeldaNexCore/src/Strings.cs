/*
 * Holds the fixed English texts that the reports and pick lists share. Strings has the pick-list
 * values, DisplayUnits keys, trend metric names, and the recap workbook sheet names, titles and
 * headers. TextCatalog builds one TextModel (En) from several of those Strings values plus a few
 * literals. Its For method hands that model to a caller's selector, and its own constants cover
 * the exporters' labels and composite format strings. MTMUDType holds the mud-type pick list.
 * Every value is a const, so other assemblies copy it into their own compiled code, and changing a
 * text takes effect there only after they are rebuilt.
 */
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
        public const string PetBarrel = "barrel (pet.)";
        /// <summary>
        /// Several spellings of one unit are separate entries with distinct texts (bbl, barrel,
        /// bbls; gal, gal US, US gal). A stored unit text matches only the entry with that exact
        /// spelling.
        /// </summary>
        public const string ProductUnitBbl = "bbl";
        public const string ProductUnitBarrel = "barrel";
        public const string ProductUnitBbls = "bbls";
        public const string PetGallon = "gallon";
        public const string ProductUnitGal = "gal";
        public const string PetGalUS = "gallon (US)";
        public const string ProductUnitGalUs = "gal US";
        public const string ProductUnitGalUS = "US gal";
        public const string ProductUnitGalGaz = "gal (gas)";
        public const string ProductUnitGaln = "galn";
        public const string ProductUnitGgal = "ggal";
        public const string ProductUnitG = "g";
        public const string ProductUnitGl = "gl";
        public const string ProductUnitKg = "kg";
        public const string ProductUnitKilo = "kilo";
        public const string ProductUnitPound = "pound";
        public const string ProductUnitLb = "lb";
        public const string ProductUnitLbs = "lbs";
        public const string ProductUnitLl = "l";
        public const string ProductUnitLiter = "liter";
        public const string ProductUnitLitre = "litre";
        public const string ProductUnitKl = "kl";

        // Pipe grades.
        public const string PipeGradeS135 = "S-135";
        /// <summary>
        /// Each lettered member holds a different grade text from the one its name carries. Go by
        /// the value, not the member name, when choosing a grade.
        /// </summary>
        public const string PipeGradeS135a = "E-75";
        public const string PipeGradeS135b = "X-95";
        public const string PipeGradeS135c = "G-105";
        public const string PipeGradeS135d = "H-40";
        public const string PipeGradeS135e = "J-55";
        public const string PipeGradeS135f = "K-55";
        public const string PipeGradeS135g = "N-80";
        public const string PipeGradeS135h = "L-80";
        public const string PipeGradeS135i = "C-90";
        public const string PipeGradeS135j = "T-95";
        public const string PipeGradeS135k = "P-110";
        /// <summary>
        /// Both unknown markers hold the same text. A comparison against either one therefore
        /// matches a value written with the other.
        /// </summary>
        public const string SharedAllUnknownMarker = "Unknown";
        public const string SharedEquipmentUnknownMarker = "Unknown";
        /// <summary>
        /// TextCatalog.En also uses this text as the first SafetyTexts field, so changing it also
        /// changes the text that field holds.
        /// </summary>
        public const string SharedNoFilter = "All reports";
        /// <summary>
        /// These four category texts fill the second to fifth SafetyTexts fields of TextCatalog.En,
        /// in the order Product, Package, Service, Engineering.
        /// </summary>
        public const string RecapCategoryProduct = "Product";
        public const string RecapCategoryPackage = "Package";
        public const string RecapCategoryService = "Service";
        public const string RecapCategoryEngineering = "Engineering";

        // DisplayUnits keys.
        public const string FootPlain = "Length";
        /// <summary>
        /// Bbl and ConcentrationBasis hold the same key text. A lookup by either key therefore
        /// reaches the same entry.
        /// </summary>
        public const string Bbl = "Fluid volume";
        /// <summary>
        /// This value is used twice: as a DisplayUnits key and as the first TrendTexts field in
        /// TextCatalog.En.
        /// </summary>
        public const string MudWeight = "Mud weight";
        public const string Viscosity = "Viscosity";
        public const string YieldPoint = "Yield point";
        public const string Concentration = "Concentration";
        public const string ConcentrationBasis = "Fluid volume";

        // Trend metric names (RecapEngine).
        public const string PlasticViscosity = "Plastic viscosity";
        /// <summary>
        /// The trend name here is "Depth". The column header DepthDrilledHeader and
        /// TextCatalog.DepthDrilled both read "Depth drilled", so qualify which DepthDrilled is
        /// meant.
        /// </summary>
        public const string DepthDrilled = "Depth";
        public const string Additions = "Additions";
        public const string Losses = "Losses";

        // Recap workbook sheet names, titles and headers.
        public const string RecapSummary = "Summary";
        public const string RecapCost = "Cost";
        public const string RecapMudTracking = "Mud Tracking";
        public const string RecapIntervalSheet = "Intervals";
        public const string RecapTrendsSheet = "Trends";
        public const string RecapBol = "BOL";
        public const string RecapTourTreatments = "Tour Treatments";
        public const string RecapInventoryRecap = "Inventory Recap";
        public const string RecapConcentrationRecap = "Concentration Recap";
        public const string RecapCostGroup = "Cost by Group";
        public const string RecapCostProduct = "Cost by Product";
        /// <summary>
        /// The trailing space lets the well name be appended directly after it.
        /// </summary>
        public const string Well = "Well: ";
        /// <summary>
        /// Used together with RecapReportsIncluded around two counts. For example, 12 + " of " + 15
        /// + " reports included" gives "12 of 15 reports included".
        /// </summary>
        public const string RecapReportsOf = " of ";
        public const string RecapReportsIncluded = " reports included";
        /// <summary>
        /// These title prefixes end in a spaced dash so that the subject can be appended after
        /// them.
        /// </summary>
        public const string BarrelsOfLeasedMudReceived = "Barrels of leased mud — ";
        public const string RecapTourTreatmentsTitle = "Tour treatments — ";
        public const string RecapInventoryRecapTitle = "Inventory recap — ";
        public const string RecapConcentrationRecapTitle = "Concentration recap — ";
        public const string RecapCostGroupTitle = "Cost by group — ";
        public const string RecapCostProductTitle = "Cost by product — ";
        public const string ReportNumberHeader = "Report #";
        /// <summary>
        /// ReportNo and ReportNumberHeader hold the same text.
        /// </summary>
        public const string ReportNo = "Report #";
        public const string DateHeader = "Date";
        /// <summary>
        /// A .NET custom date pattern: four-digit year, two-digit month, two-digit day, separated
        /// by dashes. Dates written this way sort correctly as plain text.
        /// </summary>
        public const string DateFormat = "yyyy-MM-dd";
        public const string IntervalHeader = "Interval";
        /// <summary>
        /// Shown in the interval column when a report falls in no interval.
        /// </summary>
        public const string IntervalNone = "—";
        public const string MdHeader = "MD";
        public const string TvdHeader = "TVD";
        public const string MudWeightHeader = "MW";
        public const string PvHeader = "PV";
        public const string YpHeader = "YP";
        public const string FiltrateHeader = "API filtrate (ml)";
        public const string PhHeader = "pH";
        public const string MudTypeHeader = "Mud type";
        public const string DailyCostHeader = "Daily cost";
        public const string CumulativeCostHeader = "Cumulative cost";
        public const string DepthDrilledHeader = "Depth drilled";
        public const string AdditionsBblHeader = "Additions";
        public const string LossesBblHeader = "Losses";
        public const string ActivityHeader = "Activity";
        public const string RemarksHeader = "Remarks";
        public const string Category = "Category";
        public const string Total = "Total";
        public const string Name = "Name";
        public const string Unit = "Unit";
        public const string Product = "Product";
        public const string TotalCostHeader = "Total cost";
        public const string RecapTotalUsed = "Total used";
        public const string RecapTotalProduct = "Product total";
        public const string RecapTotalPackage = "Package total";
        public const string RecapTotalService = "Service total";
        public const string RecapTotalEngineering = "Engineering total";
        public const string GrandTotal = "Grand total";
        public const string RecapTotalAdditions = "Total additions";
        public const string RecapTotalLosses = "Total losses";
        public const string RecapAdditionsHeader = "Additions";
        public const string RecapLossesHeader = "Losses";
        public const string VolumeBbl = "Volume (bbl)";
        public const string Reports = "Reports";
        public const string MdStart = "MD start";
        public const string MdEnd = "MD end";
        public const string AvgMudWeightPpg = "Avg mud weight";
        public const string DepthDrilledLabel = "Depth drilled";
        public const string RecapAdditionsLabel = "Additions";
        public const string TotalLeasedReceived = "Total leased received";
        public const string TotalLeasedReturned = "Total leased returned";
        public const string RecapTotalNonLeasedReceived = "Total non-leased received";
        public const string RecapTotalNonLeasedReturned = "Total non-leased returned";
        public const string RecapLeasedReceived = "Leased received";
        public const string RecapLeasedReturned = "Leased returned";
        public const string RecapNonLeasedReceived = "Non-leased received";
        public const string RecapNonLeasedReturned = "Non-leased returned";
        public const string RecapTreatmentsHeader = "Treatments";
        public const string RecapConc = "Final conc.";
        /// <summary>
        /// The unit text goes between the prefix and RecapFinalConcSuffix. With "bbl" between them
        /// the header reads "Final conc. (lb/bbl)".
        /// </summary>
        public const string RecapFinalConcPrefix = "Final conc. (lb/";
        public const string RecapFinalConcSuffix = ")";
    }

    /// <summary>The report-text language of <see cref="TextCatalog.For"/>; the program ships English.</summary>
    public enum Lang { En }

    /// <summary>
    /// Report texts (English): constants for the Excel/Word exporters and a selector form over
    /// <see cref="TextModel"/> for the recap engine.
    /// </summary>
    public static class TextCatalog
    {
        /// <summary>
        /// The six fields are filled by position in En. Use the member names as they stand when
        /// selecting through For.
        /// </summary>
        public sealed record SafetyTexts(string RecapEngine_7, string RecapEngine_9, string RecapEngine_10, string RecapEngine_11, string RecapEngine_12, string RecapEngine_13);
        public sealed record TrendTexts(string MudWeight, string PlasticViscosity, string YieldPoint, string Depth, string DailyCost, string CumulativeCost, string Addition, string Losses);
        public sealed record UnitTexts(string Ppg, string CP, string Lbs_100ft2, string Ft, string Currency, string Bbl);
        public sealed record TextModel(SafetyTexts Safety, TrendTexts Trends, UnitTexts Units);

        /// <summary>
        /// The only model. Its arguments are positional and all of type string, so swapping two of
        /// them still compiles and silently puts texts in the wrong fields; keep the order equal to
        /// each record's parameter list.
        /// </summary>
        private static readonly TextModel En = new(
            new(Strings.SharedNoFilter, Strings.RecapCategoryProduct, Strings.RecapCategoryPackage, Strings.RecapCategoryService, Strings.RecapCategoryEngineering, "(no interval)"),
            new(Strings.MudWeight, Strings.PlasticViscosity, Strings.YieldPoint, Strings.DepthDrilled, "Daily cost", "Cumulative cost", Strings.Additions, Strings.Losses),
            new("ppg", "cP", "lb/100ft²", "ft", "$", "bbl"));

        /// <summary>
        /// The lang argument is not read, and every call runs the selector on En. For example,
        /// For(Lang.En, m =&gt; m.Units.Ppg) returns "ppg".
        /// </summary>
        public static string For(Lang lang, Func<TextModel, string> select) => select(En);

        public const string AnnularDropHeader = "Annular pressure drop";
        public const string AnnularValues = "Annular values";
        public const string AppOwnedRevenueSafetyHygiene = "Prepared with VeldaNex";
        public const string ComparisonCharts = "Comparison";
        /// <summary>
        /// Both suffixes begin with a space because they are appended after a name.
        /// </summary>
        public const string CostPerFootHeaderSuffix = " cost/ft";
        public const string CostPerFootSuffix = " cost per foot";
        public const string CostSummary = "Cost summary";
        public const string Cumulative = "Cumulative";
        /// <summary>
        /// The leading " | " separates this part from a preceding daily cost text built with
        /// DailyCostPrefixWithSpace.
        /// </summary>
        public const string CumulativePrefix = " | Cumulative: ";
        /// <summary>
        /// Same pattern as Strings.DateFormat.
        /// </summary>
        public const string CurrentDateFormat = "yyyy-MM-dd";
        public const string DailyBalanceIntervals = "Daily balance by interval";
        public const string DailyCostPrefixWithSpace = "Daily cost: ";
        public const string DailyInventory = "Daily inventory";
        public const string DensityPpg = "Density (ppg)";
        /// <summary>
        /// A composite format string. For example, string.Format(DensityWithValue, 10.5) gives "MW
        /// 10.5" under a culture that uses a dot as the decimal separator.
        /// </summary>
        public const string DensityWithValue = "MW {0}";
        public const string DepthDrilled = "Depth drilled";
        public const string DepthIntervalSummary = "Depth interval summary";
        public const string DrillingIntervalLabel = "Drilling interval";
        public const string EndingVolume = "Ending volume";
        public const string Footage = "Footage";
        public const string FormationTimeline = "Formation timeline";
        public const string FunnelViscosity = "Funnel viscosity";
        public const string InventoryCostSummary = "Inventory cost summary";
        public const string MudSummary = "Mud summary";
        public const string MudWeightSuffix = " mud weight";
        public const string NoReport = "No report";
        public const string NoReports = "No reports";
        /// <summary>
        /// NotAvailable is the text "n/a", while NotAvailableDouble is a dash, the same text as
        /// Strings.IntervalNone.
        /// </summary>
        public const string NotAvailable = "n/a";
        public const string NotAvailableDouble = "—";
        public const string NotesLower = "notes";
        public const string Product = "Product";
        public const string ProductTotal = "Product total";
        public const string PvCp = "PV (cP)";
        public const string PvLabel = "PV";
        /// <summary>
        /// Takes eight arguments, {0} to {7}, in this order: report number, date, interval, MD, MW,
        /// PV, daily cost, cumulative cost. Passing fewer than eight makes string.Format throw a
        /// FormatException.
        /// </summary>
        public const string RecapReportLineFormat = "#{0} {1} | {2} | MD {3} | MW {4} | PV {5} | Daily {6} | Cum. {7}";
        public const string Report = "Report";
        /// <summary>
        /// {0} is the report number and {1} the text after the dash.
        /// </summary>
        public const string ReportLabel = "Report #{0} — {1}";
        public const string ReportPackaging = "Packages";
        public const string ReportServices = "Services";
        /// <summary>
        /// {0} is the report count and {1} the drilled depth text.
        /// </summary>
        public const string ReportsDepthSpace = "{0} reports, {1} drilled";
        public const string StartingVolume = "Starting volume";
        public const string SurfaceAddition = "Surface addition";
        public const string TotalDepthLabel = "Total depth";
        public const string TotalLoss = "Total loss";
        public const string TreatOutActivity = "Activity: ";
        public const string TvdLabel = "TVD";
        public const string VolumesAndIntervals = "Volumes and intervals";
        /// <summary>
        /// Spaces on both sides, so it can join two names directly.
        /// </summary>
        public const string VsPrefix = " vs ";
        public const string WellSummaryPrefix = "Well summary: ";
        /// <summary>
        /// YpLabel carries the unit in its text; YpShortLabel does not.
        /// </summary>
        public const string YpLabel = "YP (lb/100ft²)";
        public const string YpShortLabel = "YP";
    }
}

namespace VeldaNex.Reporting
{
    /// <summary>Mud types of the mud-type pick list (stored on pits, recipes and well plans).</summary>
    public static class MTMUDType
    {
        /// <summary>
        /// The pick-list texts are consts, so a persisted value matches an entry only while its
        /// text is unchanged.
        /// </summary>
        public const string OilBased = "Oil-based";
        public const string WaterBased = "Water-based";
        public const string AirMist = "Air/Mist";
        public const string PlainWaterFresh = "Fresh water";
        public const string Saltwater = "Brine";
        public const string Foam = "Foam";
        public const string None = "None";
        public const string Air = "Air";
        public const string Package = "Package";
        public const string Other = "Other";
    }
}
