using System.Linq;

namespace VeldaNex.Core.Entities
{
    /// <summary>
    /// One planned well path row (interval, MD / TVD, mud, mud weight, remarks).
    /// </summary>
    public sealed class WellPlanRow
    {
        /// <summary>
        /// Defaults to an empty string rather than null, so the interval label is never null on a
        /// new row.
        /// </summary>
        public string Interval { get; set; } = "";

        /// <summary>
        /// Planned measured depth in feet; null while the row is unfilled.
        /// </summary>
        public decimal? PlannedMdFt { get; set; }

        public decimal? PlannedTvdFt { get; set; }

        public string? MudType { get; set; }

        /// <summary>
        /// Planned mud weight in pounds per gallon.
        /// </summary>
        public decimal? PlannedMwPpg { get; set; }

        public string? Remarks { get; set; }

        /// <summary>
        /// Three stable Planned Path rows.
        /// </summary>
        public static System.Collections.Generic.List<WellPlanRow> DefaultRows() => new()
        {
            new WellPlanRow { Interval = "12.25″ x 9.625″" },
            new WellPlanRow { Interval = "8.75″ x 7″" },
            new WellPlanRow { Interval = "6.125″ Lateral" },
        };
    }

    /// <summary>
    /// The whole editable form, plus an optional formation profile.
    /// </summary>
    public class WellReportData
    {
        // ----- General -----

        public WellGeneralData General { get; set; } = new WellGeneralData();

        // ----- Tubular -----

        public System.Collections.Generic.List<CasedHoleRow> CasedHole { get; set; } =
            CasedHoleRow.DefaultRows();

        /// <summary>
        /// Each default list holds fresh row instances, so two reports never share row objects.
        /// </summary>
        public System.Collections.Generic.List<OpenHoleRow> OpenHole { get; set; } =
            OpenHoleRow.DefaultRows();

        /// <summary>
        /// Nine rows by default, more than the five cased-hole and open-hole rows; the table size
        /// comes from DefaultRows.
        /// </summary>
        public System.Collections.Generic.List<DrillStringRow> DrillString { get; set; } =
            DrillStringRow.DefaultRows();

        // ----- BHA -----

        // Bit
        public BitRecord Bit { get; set; } = new BitRecord();

        // Ten nozzle slots; empty slots stay null.
        public System.Collections.Generic.List<decimal?> Nozzles32nd { get; set; } =
            Enumerable.Repeat<decimal?>(null, 10).ToList();

        /// <summary>
        /// Total flow area in square inches, kept as its own value next to the nozzle list rather
        /// than computed here.
        /// </summary>
        public decimal? TfaIn2 { get; set; }

        // ----- Survey -----

        public System.Collections.Generic.List<SurveyStation> Survey { get; set; } =
            SurveyStation.DefaultRows();

        // ----- Formation profile -----

        public System.Collections.Generic.List<VeldaNex.Core.Geology.FormationInterval> Formations { get; set; } =
            new System.Collections.Generic.List<VeldaNex.Core.Geology.FormationInterval>();
    }

    /// <summary>
    /// One directional-survey station: measured depth, inclination, azimuth and
    /// true-vertical depth.
    /// </summary>
    public sealed class SurveyStation
    {
        /// <summary>
        /// Every station value is nullable so blank default rows can sit in the table unfilled.
        /// </summary>
        public decimal? MdFt { get; set; }

        public decimal? IncDeg { get; set; }

        public decimal? AziDeg { get; set; }

        public decimal? TvdFt { get; set; }

        /// <summary>
        /// Twelve blank survey-station rows.
        /// </summary>
        public static System.Collections.Generic.List<SurveyStation> DefaultRows() =>
            Enumerable.Range(0, 12).Select(_ => new SurveyStation()).ToList();
    }

    /// <summary>
    /// Single-valued header content for the report.
    /// </summary>
    public sealed class WellGeneralData
    {
        // ----- Header cells -----

        public string? UserReportNumber { get; set; }

        /// <summary>
        /// Starts as an empty string while the other header cells start as null, so code reading
        /// this form may see either for a blank time.
        /// </summary>
        public string? ReportTime { get; set; } = "";

        public string? Activity { get; set; } = null;
        public string? Engineer { get; set; } = null;
        public string? CellPhone { get; set; } = null;
        public string? OfficePhone { get; set; } = null;
        public string? Email { get; set; }
        public string? Contractor { get; set; }

        // Operator / client the report is addressed to.
        public string? ContractorReportFor { get; set; }

        // ----- Well-path / drilling snapshot -----
        public decimal? MdFt { get; set; }
        /// <summary>
        /// Snapshot values are nullable; null means not entered, distinct from a reported zero.
        /// </summary>
        public decimal? TvdFt { get; set; }
        public decimal? IncDeg { get; set; }
        public decimal? AziDeg { get; set; }
        /// <summary>
        /// Weights in pound-force.
        /// </summary>
        public decimal? WobLbf { get; set; }
        public decimal? RotatingWeightLbf { get; set; }
        public decimal? SlackOffWeightLbf { get; set; }
        public decimal? PickUpWeightLbf { get; set; }
        public decimal? Rpm { get; set; }
        /// <summary>
        /// Rate of penetration in feet per hour.
        /// </summary>
        public decimal? RopFtPerHr { get; set; }

        // Hole section currently being drilled (e.g. '13 3/8" hole' / '10 3/4" x 9 5/8" hole').
        public string? DrillingInterval { get; set; } = null;

        public string? Formation { get; set; }

        // Depth drilled (ft) since the previous daily report.
        public decimal? DepthDrilledFt { get; set; }
    }

    /// <summary>
    /// One cased-hole tubular section (surface conductor, surface casing,
    /// intermediate, production...).
    /// </summary>
    public sealed class CasedHoleRow
    {
        /// <summary>
        /// Tubular description.
        /// </summary>
        public string? Description { get; set; }

        public decimal? OdIn { get; set; }

        public decimal? WeightLbPerFt { get; set; }

        public decimal? IdIn { get; set; }

        public decimal? TopFt { get; set; }

        /// <summary>
        /// Shoe depth in feet; together with TopFt it bounds the section, while LengthFt is stored
        /// separately.
        /// </summary>
        public decimal? ShoeFt { get; set; }

        /// <summary>
        /// Casing section length in feet.
        /// </summary>
        public decimal? LengthFt { get; set; }

        /// <summary>
        /// Five blank cased-hole rows.
        /// </summary>
        public static System.Collections.Generic.List<CasedHoleRow> DefaultRows() =>
            Enumerable.Range(0, 5).Select(_ => new CasedHoleRow()).ToList();
    }

    /// <summary>
    /// One open-hole drilling interval (12.25”, 8.75”, 6.125” lateral).
    /// </summary>
    public sealed class OpenHoleRow
    {
        public string? Description { get; set; }

        /// <summary>
        /// Open-hole diameter in inches.
        /// </summary>
        public decimal? IdIn { get; set; }

        /// <summary>
        /// Open-hole measured depth reached in feet.
        /// </summary>
        public decimal? MdFt { get; set; }

        /// <summary>
        /// Washout as a percentage of the open-hole diameter.
        /// </summary>
        public decimal? WashoutPercent { get; set; }

        /// <summary>
        /// Five blank open-hole rows.
        /// </summary>
        public static System.Collections.Generic.List<OpenHoleRow> DefaultRows() =>
            Enumerable.Range(0, 5).Select(_ => new OpenHoleRow()).ToList();
    }

    /// <summary>
    /// One drill-string section (drill pipe, HWDP, drill collars, MWD...).
    /// </summary>
    public sealed class DrillStringRow
    {
        public string? Description { get; set; }

        public decimal? OdIn { get; set; }

        public decimal? WeightLbPerFt { get; set; }

        public decimal? IdIn { get; set; }

        public decimal? LengthFt { get; set; }

        /// <summary>
        /// Nine blank drill-string rows.
        /// </summary>
        public static System.Collections.Generic.List<DrillStringRow> DefaultRows() =>
            Enumerable.Range(0, 9).Select(_ => new DrillStringRow()).ToList();
    }

    /// <summary>
    /// Bit identification + footage block: type, size, manufacturer, bit number,
    /// depth out and depth in.
    /// </summary>
    public sealed class BitRecord
    {
        public string? Type { get; set; }

        public decimal? SizeIn { get; set; }

        public string? Manufacturer { get; set; }

        public string? BitNumber { get; set; }

        /// <summary>
        /// Depth out and depth in are both in feet; footage is not derived here.
        /// </summary>
        public decimal? DepthOutFt { get; set; }

        public decimal? DepthInFt { get; set; }
    }

    /// <summary>
    /// Report type catalog - the single home of the report-type strings
    /// (daily mud report and completions fluid report) and their header titles.
    /// </summary>
    public static class WellReportKind
    {
        public const string Dmr = "DMR";

        public const string Calvorix = "CALVORIX";

        public const string DmrTitle = "Daily Mud Report";

        public const string CalvorixTitle = "Completions Fluid Report";

        /// <summary>
        /// Returns the canonical report-type code; callers can store or compare the result without
        /// worrying about case.
        /// </summary>
        public static string Normalize(string? value)
        {
            // Anything other than a case-insensitive match for "CALVORIX" maps to DMR, including null,
            // empty and unknown values, so callers always get one of the two constants back.
            if (!string.Equals(value, Calvorix, System.StringComparison.OrdinalIgnoreCase))
            {
                return Dmr;
            }
            return Calvorix;
        }

        /// <summary>
        /// Normalize is called first, so "calvorix" and " CALVORIX"-free mixed-case input count as CALVORIX while
        /// null counts as DMR; the ordinal compare is safe because Normalize only returns the exact
        /// constants.
        /// </summary>
        public static bool IsCalvorix(string? value) =>
            string.Equals(Normalize(value), Calvorix, System.StringComparison.Ordinal);

        /// <summary>
        /// Header title for the given report type.
        /// </summary>
        public static string HeaderTitle(string? kind) => IsCalvorix(kind) ? CalvorixTitle : DmrTitle;

        /// <summary>
        /// Combined header label, e.g. "Daily Mud Report - Oil Based" when the mud
        /// system type is known, else just the report face.
        /// </summary>
        public static string HeaderBlock(string? kind, string? mudSystemType)
        {
            var face = HeaderTitle(kind);
            // Whitespace-only mud system types are treated as absent, and a present one is
            // trimmed, so "  Oil Based " gives "Daily Mud Report - Oil Based".
            var suffix = string.IsNullOrWhiteSpace(mudSystemType) ? null : mudSystemType!.Trim();
            // With no suffix the plain title is returned, so the header never ends in a dangling "
            // - ".
            return suffix is null ? face : $"{face} - {suffix}";
        }
    }
}
