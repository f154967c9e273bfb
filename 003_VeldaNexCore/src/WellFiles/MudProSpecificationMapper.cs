/*
 * Fills a MudSpecificationData from one report-table row, trying several spellings of each column
 * name. Nearly every field is assigned with ??=, so values already on the spec are kept and the
 * first non-null candidate in each chain wins. The exception is mud weight from Spec_MW, which
 * ParseSpecMw writes even when a value is already set. Mud-side fields first read their column
 * text as a bound or range through ParseNumericRange, then fall back to GetDecimal on the same and
 * alternate names. Brine fields use only GetDecimal.
 */
using VeldaNex.Core.Entities;
using System.Data;
using System.Globalization;

namespace VeldaNex.Core.WellFiles;

internal static class MudProSpecificationMapper
{
    public static void Apply(VeldaNexTableRow reportRow, MudSpecificationData spec)
    {
        // Runs first and overwrites MudMwPpg whenever a leading number parses, so the ??=
        // fallbacks below only act when Spec_MW is absent or unparseable.
        ParseSpecMw(reportRow.Get("Spec_MW") ?? reportRow.Get("SpecMW"), spec);

        spec.MudMwPpg ??= reportRow.GetDecimal("Spec_MudMW") ?? reportRow.GetDecimal("SpecMudMW");
        spec.BrineMwPpg ??= reportRow.GetDecimal("Spec_BrineMW") ?? reportRow.GetDecimal("SpecBrineMW");

        // Reading the text first lets bounds and ranges such as "< 45" or "40-50" give a number;
        // the GetDecimal calls after it cover the other column spellings.
        spec.MudFunnelViscSec ??= ParseNumericRange(reportRow.Get("Spec_Viscosity")) ??
                                  reportRow.GetDecimal("Spec_Viscosity") ??
                                  reportRow.GetDecimal("Spec_Funnel") ??
                                  reportRow.GetDecimal("Spec_FunnelVisc") ??
                                  reportRow.GetDecimal("SpecFunnel") ??
                                  reportRow.GetDecimal("SpecFunnelVisc");
        spec.BrineFunnelViscSec ??= reportRow.GetDecimal("Spec_BrineFunnel") ?? reportRow.GetDecimal("Spec_BrineFunnelVisc");
        spec.MudYieldPoint ??= ParseNumericRange(reportRow.Get("Spec_YP")) ??
                               reportRow.GetDecimal("Spec_YP") ??
                               reportRow.GetDecimal("Spec_YieldPoint") ??
                               reportRow.GetDecimal("SpecYP") ??
                               reportRow.GetDecimal("SpecYieldPoint");
        spec.BrineYieldPoint ??= reportRow.GetDecimal("Spec_BrineYP") ?? reportRow.GetDecimal("Spec_BrineYieldPoint");
        spec.MudApiFiltrateMl ??= ParseNumericRange(reportRow.Get("Spec_API")) ??
                                  reportRow.GetDecimal("Spec_API") ??
                                  reportRow.GetDecimal("Spec_ApiFiltrate") ??
                                  reportRow.GetDecimal("Spec_APIFiltrate") ??
                                  reportRow.GetDecimal("SpecApiFiltrate");
        spec.BrineApiFiltrateMl ??= reportRow.GetDecimal("Spec_BrineApiFiltrate") ?? reportRow.GetDecimal("Spec_BrineAPIFiltrate");
        spec.MudPh ??= ParseNumericRange(reportRow.Get("Spec_pH")) ??
                       reportRow.GetDecimal("Spec_pH") ??
                       reportRow.GetDecimal("Spec_PH") ??
                       reportRow.GetDecimal("SpecpH");
        spec.BrinePh ??= reportRow.GetDecimal("Spec_BrinepH") ?? reportRow.GetDecimal("Spec_BrinePH");
        spec.MudHthpFiltrateMl ??= ParseNumericRange(reportRow.Get("Spec_HTHP")) ??
                                   reportRow.GetDecimal("Spec_HTHP") ??
                                   reportRow.GetDecimal("Spec_HTHPFiltrate") ??
                                   reportRow.GetDecimal("SpecHTHP") ??
                                   reportRow.GetDecimal("SpecHTHPFiltrate");
        spec.BrineHthpFiltrateMl ??= reportRow.GetDecimal("Spec_BrineHTHP") ?? reportRow.GetDecimal("Spec_BrineHTHPFiltrate");
        spec.MudLgsPercent ??= ParseNumericRange(reportRow.Get("Spec_LGS")) ?? reportRow.GetDecimal("Spec_LGS") ?? reportRow.GetDecimal("SpecLGS");
        spec.BrineLgsPercent ??= reportRow.GetDecimal("Spec_BrineLGS");
        spec.MudOwrOil ??= ParseNumericRange(reportRow.Get("Spec_OWR")) ??
                            reportRow.GetDecimal("Spec_OWR") ??
                            reportRow.GetDecimal("Spec_OWROil") ??
                            reportRow.GetDecimal("SpecOWR") ??
                            reportRow.GetDecimal("SpecOWROil");
        spec.BrineOwrOil ??= reportRow.GetDecimal("Spec_BrineOWR") ?? reportRow.GetDecimal("Spec_BrineOWROil");

        // Spec_Fluid takes priority over Spec_MudType. The fluid type is stored trimmed, only when
        // it is not blank and the spec has no type yet.
        string fluidType = reportRow.Get("Spec_Fluid") ?? reportRow.Get("Spec_MudType");
        if (!string.IsNullOrWhiteSpace(fluidType) && spec.MudType == null)
            spec.MudType = fluidType.Trim();
    }

    private static decimal? ParseNumericRange(string? text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return null;
        string trimmed = text.Trim();
        // Two-character comparisons are stripped before single characters, so "<=" does not leave
        // a stray '='.
        if (trimmed.StartsWith("<=") || trimmed.StartsWith(">="))
            trimmed = trimmed.Substring(2).Trim();
        if (trimmed.StartsWith('<') || trimmed.StartsWith('>') ||
            trimmed.StartsWith('≤') || trimmed.StartsWith('≥'))
            trimmed = trimmed.Substring(1).Trim();

        // Keeps the leading run of digits, dots and hyphens, dropping units after it: "≤ 12.5 cP"
        // gives "12.5".
        string numeric = new string(trimmed.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
        // A hyphen after the first character marks a range, and the lower bound is kept: "10-15
        // sec" gives "10". A leading minus is kept as a sign.
        if (numeric.Contains('-') && !numeric.StartsWith('-'))
            numeric = numeric.Split('-')[0];
        return decimal.TryParse(numeric, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value)
            ? value
            : null;
    }

    private static void ParseSpecMw(string? text, MudSpecificationData spec)
    {
        if (string.IsNullOrWhiteSpace(text))
            return;

        // Reads only leading digits and dots, with no hyphen or trim, so "9.6-9.8 ppg" gives 9.6
        // and the text must start with the number.
        string numeric = new string(text.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
        if (decimal.TryParse(numeric, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal mw))
            spec.MudMwPpg = mw;
    }
}
