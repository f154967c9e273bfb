/*
 * Holds the English strings of the offline AI engines and the keys used to look them up. Callers
 * build a MudText from a key and optional arguments through MudLocalizedContent. MudText.Resolve
 * then finds the key in MudAiText and fills placeholders with invariant-culture formatting only
 * when arguments exist. Keys are declared with nameof, so each key string equals its member name.
 * The lookup uses the dictionary's default ordinal, case-sensitive comparer, so a key must match
 * its entry exactly. Severity values and separator strings sit alongside for the engines that
 * assemble insight and report text.
 */
namespace VeldaNex.Core.AI;

/// <summary>
/// Severity values of <see cref="MudAiInsight.Severity"/>; they equal the levels the engines emit
/// (readiness/volume "Warning", well-sheet "Info", volume "Critical").
/// </summary>
public static class MudAiSeverity
{
    public const string Critical = "Critical";
    public const string Important = "Important";
    /// <summary>
    /// Review and Low carry the stored strings "Warning" and "Info", so code that compares Severity
    /// values has to use these constants rather than their member names.
    /// </summary>
    public const string Review = "Warning";
    public const string Low = "Info";
}

/// <summary>Message keys of the trend insights and report sentences (resolved by <see cref="MudAiText"/>).</summary>
public static class MudTextKeys
{
    /// <summary>
    /// Because each key is produced by nameof, renaming a member changes the key string, but the
    /// Texts entry still matches because both sides use the same constant.
    /// </summary>
    public const string InsightMwTrendTitle = nameof(InsightMwTrendTitle), InsightMwTrendCard = nameof(InsightMwTrendCard), InsightMwTrendDetail = nameof(InsightMwTrendDetail);
    public const string InsightMwTrendRiseSuggestion = nameof(InsightMwTrendRiseSuggestion), InsightMwTrendFallSuggestion = nameof(InsightMwTrendFallSuggestion);
    public const string InsightYpTrendTitle = nameof(InsightYpTrendTitle), InsightYpTrendCard = nameof(InsightYpTrendCard), InsightYpTrendDetail = nameof(InsightYpTrendDetail), InsightYpTrendSuggestion = nameof(InsightYpTrendSuggestion);
    public const string InsightDepthTrendTitle = nameof(InsightDepthTrendTitle), InsightDepthTrendCard = nameof(InsightDepthTrendCard), InsightDepthTrendDetail = nameof(InsightDepthTrendDetail), InsightDepthTrendSuggestion = nameof(InsightDepthTrendSuggestion);
    public const string InsightVolumeTrendTitle = nameof(InsightVolumeTrendTitle), InsightVolumeTrendCard = nameof(InsightVolumeTrendCard), InsightVolumeTrendDetail = nameof(InsightVolumeTrendDetail), InsightVolumeTrendSuggestion = nameof(InsightVolumeTrendSuggestion);
    public const string DefaultWell = nameof(DefaultWell);
    /// <summary>
    /// This is a date format string, not a message key: four-digit year, then month, then day,
    /// separated by hyphens.
    /// </summary>
    public const string DocReportDateFormat = "yyyy-MM-dd";
}

/// <summary>Scriban variable names set by code.</summary>
public static class MudTemplateKeys
{
    /// <summary>
    /// The member names are lower-case so that nameof yields exactly the Scriban variable names the
    /// templates read.
    /// </summary>
    public const string reportNumber = nameof(reportNumber);
    public const string mdFt = nameof(mdFt);
}

/// <summary>Message keys of the tool-query parser.</summary>
public static class MudAiTextKeys
{
    public const string ToolParseInputNeeded = nameof(ToolParseInputNeeded), ToolParseIntentNotMatched = nameof(ToolParseIntentNotMatched), ToolParseCatalogNotFound = nameof(ToolParseCatalogNotFound);
    public const string ToolParseNavigatingTo = nameof(ToolParseNavigatingTo), ToolParseParametersAppliedSuffix = nameof(ToolParseParametersAppliedSuffix);
    public const string ToolParseRegexMw = nameof(ToolParseRegexMw), ToolParseRegexDepth = nameof(ToolParseRegexDepth), ToolParseRegexSpm = nameof(ToolParseRegexSpm), ToolParseRegexPumpPressure = nameof(ToolParseRegexPumpPressure);
    public const string ToolParseRegexBitDia = nameof(ToolParseRegexBitDia), ToolParseRegexPipeOd = nameof(ToolParseRegexPipeOd), ToolParseRegexNozzle = nameof(ToolParseRegexNozzle);
    public const string ToolParseRegexFlowPercent = nameof(ToolParseRegexFlowPercent), ToolParseRegexKickIncrease = nameof(ToolParseRegexKickIncrease), ToolParseRegexKillMud = nameof(ToolParseRegexKillMud);
}

/// <summary>A message looked up by key and formatted with its arguments when resolved.</summary>
public sealed record MudText(string Key, object[] Args)
{
    /// <summary>
    /// With no arguments the raw text is returned without string.Format, so the braces in regex
    /// texts such as \D{0,6} are never parsed as format items. With arguments, InsightMwTrendDetail
    /// given 9.5, 10.2 and 0.7 yields "Mud weight went from 9.5 to 10.2 ppg (+0.7 ppg)". The
    /// explicit "-0.0" section supplies the minus sign, and zero uses the "+" section.
    /// </summary>
    public string Resolve() => Args.Length == 0 ? MudAiText.Resolve(Key) : string.Format(System.Globalization.CultureInfo.InvariantCulture, MudAiText.Resolve(Key), Args);
}

/// <summary>Insight and shared messages by key.</summary>
public static class MudLocalizedContent
{
    /// <summary>
    /// Insight and Shared build the same argument-free message. Format keeps its arguments for
    /// Resolve to apply later.
    /// </summary>
    public static MudText Insight(string key) => new(key, []);
    public static MudText Shared(string key) => new(key, []);
    public static MudText Format(string key, params object[] args) => new(key, args);
}

/// <summary>English texts of the offline AI engines, by key; an unknown key resolves to itself.</summary>
public static class MudAiText
{
    public const string DashValue = "—";
    /// <summary>
    /// These are plain separators: joining three names with TeamJoiner and then TeamLastSeparator
    /// gives "A, B and C".
    /// </summary>
    public const string TeamJoiner = ", ";
    public const string TeamLastSeparator = " and ";
    /// <summary>
    /// This is a custom numeric format that always shows one decimal place, so 12 prints as "12.0".
    /// </summary>
    public const string ChangeFormatOneDecimal = "0.0";
    /// <summary>
    /// The array covers both ASCII and full-width sentence punctuation, so text ending in either
    /// form can be recognised as a finished sentence.
    /// </summary>
    public static readonly char[] ChineseEnglishSentenceEndings = ['.', '!', '?', '。', '！', '？'];
    public const string ChineseSentenceEnding = ".";

    /// <summary>Fixed texts of the daily-remarks template, by template variable name.</summary>
    public static readonly IReadOnlyDictionary<string, string> DailyRemarksTemplateTexts = new Dictionary<string, string>
    {
        ["t_daily_remarks_well_label"] = "Well",
        ["t_daily_remarks_report_label"] = "",
        ["t_daily_remarks_report_colon"] = ":",
        ["t_daily_remarks_well_report_suffix"] = "Activity: ",
        ["t_daily_remarks_well_report_end"] = ".",
        ["t_daily_remarks_no_drilling_prefix"] = "Engineers on duty: ",
        ["t_daily_remarks_no_drilling_weight_prefix"] = ". Mud weight ",
        ["t_daily_remarks_ppg_ready_suffix"] = " ppg.",
    };

    /// <summary>
    /// Message templates use composite-format placeholders that MudText fills. Each ToolParseRegex
    /// entry is a regular expression whose first capture group is the number. The \D{0,6}? part
    /// lazily skips up to six non-digit characters after the keyword, so "mud weight = 10.5"
    /// captures 10.5. The spm, psi and % patterns expect the number before the unit, and the nozzle
    /// pattern captures whole numbers only.
    /// </summary>
    private static readonly Dictionary<string, string> Texts = new()
    {
        [MudTextKeys.InsightMwTrendTitle] = "Mud weight trend",
        [MudTextKeys.InsightMwTrendCard] = "Mud weight changed since the previous report",
        [MudTextKeys.InsightMwTrendDetail] = "Mud weight went from {0} to {1} ppg ({2:+0.0;-0.0} ppg).",
        [MudTextKeys.InsightMwTrendRiseSuggestion] = "Confirm the weight-up is planned and check ECD against the fracture gradient.",
        [MudTextKeys.InsightMwTrendFallSuggestion] = "Confirm the weight drop is planned and check well control margins.",
        [MudTextKeys.InsightYpTrendTitle] = "Viscosity trend",
        [MudTextKeys.InsightYpTrendCard] = "Plastic viscosity is rising",
        [MudTextKeys.InsightYpTrendDetail] = "Plastic viscosity rose {0} cP, from {1} to {2} cP.",
        [MudTextKeys.InsightYpTrendSuggestion] = "Check drilled solids and solids-control efficiency; consider dilution.",
        [MudTextKeys.InsightDepthTrendTitle] = "Depth progress",
        [MudTextKeys.InsightDepthTrendCard] = "Large depth gain since the previous report",
        [MudTextKeys.InsightDepthTrendDetail] = "{0} ft drilled since the previous report.",
        [MudTextKeys.InsightDepthTrendSuggestion] = "Update hole volumes and check hole cleaning at the higher rate.",
        [MudTextKeys.InsightVolumeTrendTitle] = "Volume balance trend",
        [MudTextKeys.InsightVolumeTrendCard] = "Volume imbalance is growing",
        [MudTextKeys.InsightVolumeTrendDetail] = "Volume difference grew from {0} to {1} bbl.",
        [MudTextKeys.InsightVolumeTrendSuggestion] = "Review additions, losses and pit readings.",
        [MudTextKeys.DefaultWell] = "the well",
        [MudAiTextKeys.ToolParseInputNeeded] = "Enter a question about a calculation.",
        [MudAiTextKeys.ToolParseIntentNotMatched] = "No calculator matches this question.",
        [MudAiTextKeys.ToolParseCatalogNotFound] = "The matching calculator is not available.",
        [MudAiTextKeys.ToolParseNavigatingTo] = "Opening ",
        [MudAiTextKeys.ToolParseParametersAppliedSuffix] = " with the values found in the question.",
        [MudAiTextKeys.ToolParseRegexMw] = @"(?:mw|mud weight|weight|density)\D{0,6}?(\d+(?:\.\d+)?)",
        [MudAiTextKeys.ToolParseRegexDepth] = @"(?:tvd|depth)\D{0,6}?(\d+(?:\.\d+)?)",
        [MudAiTextKeys.ToolParseRegexSpm] = @"(\d+(?:\.\d+)?)\s*spm",
        [MudAiTextKeys.ToolParseRegexPumpPressure] = @"(\d+(?:\.\d+)?)\s*psi",
        [MudAiTextKeys.ToolParseRegexBitDia] = @"bit(?: size| dia(?:meter)?)?\D{0,6}?(\d+(?:\.\d+)?)",
        [MudAiTextKeys.ToolParseRegexPipeOd] = @"(?:pipe od|od)\D{0,6}?(\d+(?:\.\d+)?)",
        [MudAiTextKeys.ToolParseRegexNozzle] = @"nozzles?\D{0,6}?(\d+)",
        [MudAiTextKeys.ToolParseRegexFlowPercent] = @"(\d+(?:\.\d+)?)\s*%",
        [MudAiTextKeys.ToolParseRegexKickIncrease] = @"(?:gain|increase)\D{0,6}?(\d+(?:\.\d+)?)",
        [MudAiTextKeys.ToolParseRegexKillMud] = @"kill mud\D{0,6}?(\d+(?:\.\d+)?)",
    };

    /// <summary>
    /// A missing entry yields the key itself, and the key contains no placeholders. A MudText with
    /// arguments therefore prints the key and silently ignores its arguments.
    /// </summary>
    public static string Resolve(string key) => Texts.TryGetValue(key, out var text) ? text : key;
}
