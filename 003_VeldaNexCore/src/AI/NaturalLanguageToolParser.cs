/*
 * Turns a free-text request into a calculator tool choice plus starting parameters. Parse lowers
 * the query, MatchTool picks a tool key from the ordered keyword rules, and ToolCatalog supplies
 * the tool's spec. ExtractParameters then fills every field with its default before localized
 * regex patterns overwrite the ones they find numbers for. Each failure stage returns an
 * unsuccessful result carrying only a localized message.
 */
using System.Text.RegularExpressions;
using VeldaNex.Core.Engineering;

namespace VeldaNex.Core.AI;

public static class NaturalLanguageToolParser
{
    /// <summary>
    /// Tool keys are ToolCatalog ids. Order matters: the first rule with any matching keyword wins, so broad words like
    /// "pressure", "kill" or "dc" placed later only catch what earlier rules missed. Keywords must
    /// stay lower case because the query is lowered first.
    /// </summary>
    private static readonly (string[] Keywords, string ToolKey)[] Rules =
    [
        (new[] { "training", "查房", "培训", "トレーニング" }, "training"),
        (new[] { "max mud density", "mud density", "max weight", "泵压", "最大密度", "ポンプ圧" }, "kill-mud-weight"),
        (new[] { "k&m", "kill mud", "start mud", "微流量", "マイクロフロー", "微流量加入" }, "kill-mud-weight"),
        (new[] { "bit size", "pipe od", "nozzle", "喷嘴", "喷射速度", "ノズル" }, "bit-hydraulics"),
        (new[] { "wob", "minimum wob", "最少 wob", "wob≥", "荷重" }, "rop"),
        (new[] { "high pressure water station", "water station", "pressure", "sks", "氮气", "高圧水工作站" }, "hydrostatic"),
        (new[] { "kill", "kill volume", "pika", "压井", "圧入" }, "kill-mud-weight"),
        (new[] { "barite", "crack gage", "重晶石", "中心距", "バライト" }, "barite"),
        (new[] { "mud pump", "pump volume", "泵压", "ポンプ" }, "pump-out"),
        (new[] { "circulation", "bottom up", "stroke", "单立管", "循環", "ボトムアップ" }, "volume-annulus"),
        (new[] { "start up pore", "pore pressure", "孔隙压力", "地層圧" }, "hydrostatic"),
        (new[] { "emw", "等效密度", "等价密度" }, "ecd"),
        (new[] { "dc", "dxc", "d-exponent" }, "rop"),
        (new[] { "d-slip", "d slip", "d滑动" }, "rop"),
    ];

    /// <summary>
    /// Returns success only when a rule matches and the catalog knows the key. The success message
    /// is the navigating prefix, the tool title and the parameters suffix run together.
    /// </summary>
    public static MudAiToolParseResult Parse(string? query)
    {
        if (string.IsNullOrWhiteSpace(query))
            return new MudAiToolParseResult(false, null, null, null, MudAiText.Resolve(MudAiTextKeys.ToolParseInputNeeded));

        // The lowered text is reused for parameter extraction, so the patterns see lower-case
        // input.
        var normalized = query.ToLowerInvariant();
        var toolKey = MatchTool(normalized);
        if (toolKey is null)
            return new MudAiToolParseResult(false, null, null, null, MudAiText.Resolve(MudAiTextKeys.ToolParseIntentNotMatched));

        var spec = ToolCatalog.Find(toolKey);
        if (spec is null)
            return new MudAiToolParseResult(false, null, null, null, MudAiText.Resolve(MudAiTextKeys.ToolParseCatalogNotFound));

        var parameters = ExtractParameters(normalized, spec);
        return new MudAiToolParseResult(
            true,
            toolKey,
            spec.Title,
            parameters,
            $"{MudAiText.Resolve(MudAiTextKeys.ToolParseNavigatingTo)}{spec.Title}{MudAiText.Resolve(MudAiTextKeys.ToolParseParametersAppliedSuffix)}");
    }

    private static string? MatchTool(string query)
    {
        // Matching is a plain substring test, so a keyword fires inside longer text: "mud pump
        // pressure" hits "pressure" in the hydrostatic rule before the "mud pump" rule is reached.
        foreach (var (keywords, toolKey) in Rules)
        {
            if (keywords.Any(k => query.Contains(k, StringComparison.OrdinalIgnoreCase)))
                return toolKey;
        }
        return null;
    }

    private static Dictionary<string, double> ExtractParameters(string query, ToolSpec spec)
    {
        // Every field of the spec starts at its default, so the result always holds the full field
        // set even when no number is found.
        var result = spec.Fields.ToDictionary(f => f.Key, f => f.DefaultValue);

        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexMw), Loc.FieldMudWeight, result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexDepth), Loc.FieldTvd, result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexSpm), "spm", result);
        // The pump pressure pattern feeds two keys, and whichever of them exist in this spec both
        // receive the same number.
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexPumpPressure), "strokeCommand", result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexPumpPressure), Loc.FieldPumpPressure, result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexBitDia), Loc.FieldBitDiameter, result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexPipeOd), Loc.FieldOdPipe, result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexNozzle), "noz1", result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexFlowPercent), "flowPercent", result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexKickIncrease), "mudIncrease", result);
        Set(query, MudAiText.Resolve(MudAiTextKeys.ToolParseRegexKillMud), Loc.FieldRequiredMw, result);

        return result;
    }

    private static void Set(string query, string pattern, string key, Dictionary<string, double> result)
    {
        // Keys the tool lacks are skipped before any regex runs.
        if (!result.ContainsKey(key)) return;
        var match = Regex.Match(query, pattern, RegexOptions.IgnoreCase);
        // Only the first match and its first capture group are used. double.TryParse without a
        // culture follows the current culture, and a failed parse keeps the default.
        if (match.Success && double.TryParse(match.Groups[1].Value, out var value))
            result[key] = value;
    }
}
