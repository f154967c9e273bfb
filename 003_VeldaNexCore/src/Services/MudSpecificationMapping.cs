/*
 * Copies mud and brine specification values from one imported table row into a
 * MudSpecificationData, trying several alternative field names per property in a fixed order.
 * Apart from the mud weight taken from its text field, each property is written only while it is
 * still null. So when Fill runs over several rows, the first row that supplies a value keeps it.
 * Free-text mud fields go through ParseNumber before the row's own decimal parsing, while brine
 * fields use only GetDecimal.
 */
using VeldaNex.Core.Entities;
using VeldaNex.Core.WellFiles;
using System.Globalization;
using System.Linq;

namespace VeldaNex.Core.Services;

internal static class MudSpecificationMapping
{
    /// <summary>
    /// Mud properties look at the MudSpec field first, then the DrillSpec field and then generic
    /// aliases. Each brine property reads at most two brine fields.
    /// </summary>
    public static void Fill(VeldaNexTableRow row, MudSpecificationData mud)
    {
        // This runs before any null check, so a weight text that starts with digits replaces
        // whatever MudMwPpg already held: "10.5 ppg" sets 10.5, while "<10" leaves it untouched.
        SetFirstDecimal(mud, row.Get(DockInterchangeMap.Fields.MudSpecWeightText) ?? row.Get(DockInterchangeMap.Fields.DrillSpecWeightText));
        // The type is read here but applied only at the end, and only if MudType is still empty.
        var type = row.Get(DockInterchangeMap.Fields.MudSpecType) ?? row.Get(DockInterchangeMap.Fields.DrillSpecType);

        // The numeric weight fields are a fallback, used only when the text gave nothing and no
        // earlier row set a weight.
        if (mud.MudMwPpg is null)
            mud.MudMwPpg = row.GetDecimal(DockInterchangeMap.Fields.MudSpecWeight) ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecWeight);
        if (mud.BrineMwPpg is null)
            mud.BrineMwPpg = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecWeight) ?? row.GetDecimal(DockInterchangeMap.Fields.BrineWeight);
        if (mud.MudFunnelViscSec is null)
            mud.MudFunnelViscSec = ParseNumber(row.Get(DockInterchangeMap.Fields.MudSpecFunnelViscosity))
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudSpecFunnelViscosity)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecFunnelViscosity)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillViscosity)
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudViscosity)
                ?? row.GetDecimal(DockInterchangeMap.Fields.FunnelViscosity);
        if (mud.BrineFunnelViscSec is null)
            mud.BrineFunnelViscSec = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecFunnelViscosity) ?? row.GetDecimal(DockInterchangeMap.Fields.FuncPointDrillViscosity);
        if (mud.MudYieldPoint is null)
            mud.MudYieldPoint = ParseNumber(row.Get(DockInterchangeMap.Fields.MudSpecYieldPoint))
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudSpecYieldPoint)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecYieldPoint)
                ?? row.GetDecimal(DockInterchangeMap.Fields.YieldPoint)
                ?? row.GetDecimal(DockInterchangeMap.Fields.YieldPointImperial);
        if (mud.BrineYieldPoint is null)
            mud.BrineYieldPoint = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecYieldPoint) ?? row.GetDecimal(DockInterchangeMap.Fields.BrinePointYield);
        if (mud.MudApiFiltrateMl is null)
            mud.MudApiFiltrateMl = ParseNumber(row.Get(DockInterchangeMap.Fields.MudSpecWaterLoss))
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudSpecWaterLoss)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecWaterLoss)
                ?? row.GetDecimal(DockInterchangeMap.Fields.WaterLoss)
                ?? row.GetDecimal(DockInterchangeMap.Fields.APIWaterLoss);
        if (mud.BrineApiFiltrateMl is null)
            mud.BrineApiFiltrateMl = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecWaterLoss) ?? row.GetDecimal(DockInterchangeMap.Fields.APIWaterlosBrine);
        if (mud.MudPh is null)
            mud.MudPh = ParseNumber(row.Get(DockInterchangeMap.Fields.MudSpecPH))
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudSpecPH)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecPH)
                ?? row.GetDecimal(DockInterchangeMap.Fields.PHResult);
        if (mud.BrinePh is null)
            mud.BrinePh = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecPH) ?? row.GetDecimal(DockInterchangeMap.Fields.BrinePHResult);
        if (mud.MudHthpFiltrateMl is null)
            mud.MudHthpFiltrateMl = ParseNumber(row.Get(DockInterchangeMap.Fields.MudSpecHTWater))
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudSpecHTWater)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecHTWater)
                ?? row.GetDecimal(DockInterchangeMap.Fields.HTHPWaterLoss)
                ?? row.GetDecimal(DockInterchangeMap.Fields.HTWaterLoss);
        if (mud.BrineHthpFiltrateMl is null)
            mud.BrineHthpFiltrateMl = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecHTWater) ?? row.GetDecimal(DockInterchangeMap.Fields.HTWaterLossBrine);
        if (mud.MudLgsPercent is null)
            mud.MudLgsPercent = ParseNumber(row.Get(DockInterchangeMap.Fields.MudSpecLGS))
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudSpecLGS)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecLGS);
        if (mud.BrineLgsPercent is null)
            mud.BrineLgsPercent = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecLGS);
        if (mud.MudOwrOil is null)
            mud.MudOwrOil = ParseNumber(row.Get(DockInterchangeMap.Fields.MudSpecOilWaterRatio))
                ?? row.GetDecimal(DockInterchangeMap.Fields.MudSpecOilWaterRatio)
                ?? row.GetDecimal(DockInterchangeMap.Fields.DrillSpecOilWaterRatio)
                ?? row.GetDecimal(DockInterchangeMap.Fields.OilWaterRatio)
                ?? row.GetDecimal(DockInterchangeMap.Fields.OilWater);
        if (mud.BrineOwrOil is null)
            mud.BrineOwrOil = row.GetDecimal(DockInterchangeMap.Fields.BrineSpecOilWaterRatio) ?? row.GetDecimal(DockInterchangeMap.Fields.OilWaterBrine);

        // Blank type text leaves MudType null so a later row can still fill it, and an existing
        // type is never replaced.
        if (!string.IsNullOrWhiteSpace(type) && mud.MudType is null)
            mud.MudType = type.Trim();
    }

    /// <summary>
    /// Reduces a spec string to the number at its start. It first drops one leading comparison
    /// sign, then a case-sensitive "min." or "max." prefix, in that order. It returns null when no
    /// parseable number leads.
    /// </summary>
    private static decimal? ParseNumber(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;
        var trimmed = value.Trim();
        if (trimmed.StartsWith('<') || trimmed.StartsWith('>') || trimmed.StartsWith('≤') || trimmed.StartsWith('≥'))
            trimmed = trimmed[1..].Trim();
        if (trimmed.StartsWith("min.") ||
            trimmed.StartsWith("max."))
            trimmed = trimmed[4..].Trim();
        // The run stops at the first other character, so a comma ends it: "9,5" gives 9 and "12
        // sec" gives 12.
        var numeric = new string(trimmed.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
        // A range keeps its lower bound, so "8-10" becomes "8". A leading minus is kept as a sign,
        // so "-5" gives -5. "-5-7" is not split and fails to parse.
        if (numeric.Contains('-') && !numeric.StartsWith('-'))
            numeric = numeric.Split('-')[0];
        return decimal.TryParse(numeric, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) ? n : null;
    }

    /// <summary>
    /// Unlike ParseNumber, this accepts only digits and dots from the very first character. Any
    /// sign, prefix or leading space makes it do nothing.
    /// </summary>
    private static void SetFirstDecimal(MudSpecificationData mud, string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) return;
        var numeric = new string(text.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
        // MudMwPpg is written only on a successful parse; "1.2.3" fails and leaves it as it was.
        if (decimal.TryParse(numeric, NumberStyles.Number, CultureInfo.InvariantCulture, out var v)) mud.MudMwPpg = v;
    }
}
