/*
 * Builds plain-text report prose: a daily remarks paragraph rendered from a Scriban template, plus
 * helpers that punctuate and join sentences. DailyRemarks fills a script context with localized
 * texts and report values, then renders with strict variables. Paragraphs, Sentence and
 * InsightNarrative chain together to turn insight details into paragraphs separated by blank
 * lines.
 */
using VeldaNex.Core.Entities;
using Scriban;
using Scriban.Runtime;

namespace VeldaNex.Core.AI;

public static class ReportSentenceGenerator
{
    /// <summary>
    /// Parsed once at type load; StrictVariables on render means every name used here must be set
    /// in the context, or rendering throws (the t_* texts come from MudAiText).
    /// </summary>
    private static readonly Template DailyRemarksTemplate = Template.Parse(@"{{ t_daily_remarks_well_label }} {{ well }} {{ reportNumber }}{{ t_daily_remarks_report_label }}{{ t_daily_remarks_report_colon }} {{ date }} {{ t_daily_remarks_well_report_suffix }}{{ activity }}{{ t_daily_remarks_well_report_end }}

{{ t_daily_remarks_no_drilling_prefix }}{{ engineers }}{{ t_daily_remarks_no_drilling_weight_prefix }}{{ mudWeight }}{{ t_daily_remarks_ppg_ready_suffix }}");

    public static string DailyRemarks(Well well, DailyReport report)
    {
        var mud = report.Mud;
        var sample = mud?.Samples.ElementAtOrDefault(mud.CalculationSampleIndex);
        // Localized template texts go in first, then the report values.
        var context = new ScriptObject();
        foreach (var (name, text) in MudAiText.DailyRemarksTemplateTexts)
            context[name] = text;
        context[MudTemplateKeys.reportNumber] = report.ReportNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
        // A blank well name falls back to the shared default well text.
        context["well"] = string.IsNullOrWhiteSpace(well.Name) ? MudLocalizedContent.Shared(MudTextKeys.DefaultWell).Resolve() : well.Name.Trim();
        context["date"] = report.ReportDate.ToString(MudTextKeys.DocReportDateFormat, System.Globalization.CultureInfo.InvariantCulture);
        // Trailing . ! ? are stripped from the activity, so "Drilling ahead." becomes "Drilling
        // ahead", and blank text becomes null.
        context["activity"] = Clean(report.WellSheet?.General.Activity?.Trim().TrimEnd('.', '!', '?'));
        context[MudTemplateKeys.mdFt] = Decimal(report.MeasuredDepthFt ?? report.WellSheet?.General.MdFt);
        context["mudWeight"] = Decimal(sample?.MudWeightPpg ?? mud?.MudWeightPpg);
        // The well sheet engineer wins when non-blank; otherwise the metadata engineer name is
        // used.
        context["engineers"] = EngineerNames(
            Clean(report.WellSheet?.General.Engineer) ?? report.CalvorixMeta?.EngineerName);

        var scriptObject = context;
        var templateContext = new TemplateContext { StrictVariables = true };
        templateContext.PushGlobal(scriptObject);
        return DailyRemarksTemplate.Render(templateContext).Trim();
    }

    private static string? Clean(string? value) =>
        string.IsNullOrWhiteSpace(value) ? null : value;

    public static string? EngineerNames(string? value)
    {
        // Null input splits the dash placeholder instead. Splitting on / and & with trimming turns
        // "X / Y & Z" into X, Y, Z, joined as X + joiner + Y + last separator + Z. No parts gives
        // null, and a single part is returned alone.
        var parts = (value ?? MudAiText.DashValue).Split(['/', '&'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        return parts switch
        {
            [] => null,
            [var only] => only,
            _ => string.Join(MudAiText.TeamJoiner, parts[..^1]) + MudAiText.TeamLastSeparator + parts[^1]
        };
    }

    private static string? Decimal(decimal? value) =>
        value?.ToString(MudAiText.ChangeFormatOneDecimal, System.Globalization.CultureInfo.InvariantCulture);

    public static string Paragraphs(IEnumerable<string> sentences) =>
        string.Join(Environment.NewLine + Environment.NewLine,
            sentences.Where(s => !string.IsNullOrWhiteSpace(s)).Select(Sentence).Distinct(StringComparer.Ordinal));

    public static string Sentence(string text)
    {
        var value = text.Trim();
        // An empty trimmed string stays empty. Otherwise the Chinese ending is appended only when
        // the last character is not already a listed ending.
        return value.Length > 0 && !MudAiText.ChineseEnglishSentenceEndings.Contains(value[^1])
            ? value + MudAiText.ChineseSentenceEnding
            : value;
    }

    /// <summary>
    /// Only each insight's Detail text is used.
    /// </summary>
    public static string InsightNarrative(IEnumerable<MudAiInsight> insights) =>
        Paragraphs(insights.Select(i => i.Detail));
}
