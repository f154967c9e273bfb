/*
 * Supplies the labels of the field-operations report tab as one dictionary per language, each
 * built by its own factory method. Every key starts with Tab_FenmeRix or FenmeRix_ and names a
 * section title, hint, summary row, benchmark status or message, or column caption. The English
 * method holds all of them. The Spanish, Portuguese, Chinese and Arabic methods return the same
 * 17-key subset of titles, statuses and benchmark messages. The methods share no state and do not
 * call each other, so they can be used in any order.
 */
namespace App.Client.Maui.Localization;

/// <summary>Field-operations report tab strings.</summary>
internal static class FenmeRixUiStrings
{
    /// <summary>
    /// The English table is the full key set, and the other tables below carry only 17 of these
    /// keys. Column captions embed English units such as gpm, bbl, g, ml and g/kg. In
    /// FenmeRix_OffTarget, {0} takes the off-target count. Each call builds a new dictionary, so a
    /// caller can change it without affecting later calls.
    /// </summary>
    public static Dictionary<string, string> En() => new()
    {
        ["Tab_FenmeRix"] = "FenmeRix",
        ["FenmeRix_Section_Solids"] = "Solids control",
        ["FenmeRix_Section_Screens"] = "Screens",
        ["FenmeRix_Section_Losses"] = "Losses",
        ["FenmeRix_Section_Benchmarks"] = "Benchmarks",
        ["FenmeRix_Section_Cuttings"] = "Cuttings",
        ["FenmeRix_Section_Waste"] = "Waste",
        ["FenmeRix_Section_Completion"] = "Completion",
        ["FenmeRix_Section_Extra"] = "Additional tests",
        ["FenmeRix_Recalculate"] = "Recalculate",
        ["FenmeRix_Summary"] = "Daily summary",
        ["FenmeRix_ScreenChanges"] = "Screen changes",
        ["FenmeRix_ScreenInventory"] = "Screen inventory",
        ["FenmeRix_Displacement"] = "Displacement",
        ["FenmeRix_Spacers"] = "Spacers and pills",
        ["FenmeRix_Filtration"] = "Filtration",
        ["FenmeRix_MptTanks"] = "Tank status",
        ["FenmeRix_SolidsHint"] = "Hours and underflow density come from the Pump tab. Rates are applied by charge status.",
        ["FenmeRix_ScreenHint"] = "Record screen changes and panel stock. Final stock rolls to the next report.",
        ["FenmeRix_LossHint"] = "Loss volumes come from the Volume tab. Classify each as surface or subsurface.",
        ["FenmeRix_BenchmarkHint"] = "Today and to-date values are calculated. Set target ranges per well programme.",
        ["FenmeRix_RocHint"] = "Retort-on-cuttings tests. Retention is calculated from wet/dry mass and oil volume.",
        ["FenmeRix_WasteHint"] = "Enter any two of volume, tonnes and loads; the third is derived.",
        ["FenmeRix_Footage"] = "Footage",
        ["FenmeRix_HoleDrilled"] = "Hole drilled",
        ["FenmeRix_MudCost"] = "Mud cost",
        ["FenmeRix_Built"] = "Volume built",
        ["FenmeRix_SurfaceLoss"] = "Surface loss",
        ["FenmeRix_SubsurfaceLoss"] = "Subsurface loss",
        ["FenmeRix_EquipmentCost"] = "Equipment cost",
        ["FenmeRix_Waste"] = "Waste",
        ["FenmeRix_WasteCost"] = "Waste cost",
        ["FenmeRix_SolidsRemoved"] = "Solids removed",
        ["FenmeRix_FluidDiscarded"] = "Fluid discarded",
        ["FenmeRix_Sre"] = "SRE",
        ["FenmeRix_Installed"] = "Installed",
        ["FenmeRix_Removed"] = "Removed",
        ["FenmeRix_Surface"] = "Surface",
        ["FenmeRix_Subsurface"] = "Subsurface",
        ["FenmeRix_NotAccounted"] = "Unclassified",
        ["FenmeRix_AvgRoc"] = "Average ROC",
        ["FenmeRix_Pumped"] = "Pumped",
        ["FenmeRix_FinalNtu"] = "Final NTU",
        ["FenmeRix_Filtered"] = "Filtered",
        ["FenmeRix_Cartridges"] = "Cartridges",
        ["FenmeRix_OffTarget"] = "{0} benchmark(s) off target.",
        ["FenmeRix_OnTarget"] = "All benchmarks within target.",
        ["FenmeRix_Status_On"] = "On target",
        ["FenmeRix_Status_Below"] = "Below target",
        ["FenmeRix_Status_Above"] = "Above target",
        ["FenmeRix_Status_NoData"] = "No data",
        ["FenmeRix_Col_Equipment"] = "Equipment",
        ["FenmeRix_Col_Charge"] = "Charge",
        ["FenmeRix_Col_Units"] = "Units",
        ["FenmeRix_Col_DayRate"] = "Day rate",
        ["FenmeRix_Col_StandbyRate"] = "Standby",
        ["FenmeRix_Col_FeedGpm"] = "Feed gpm",
        ["FenmeRix_Col_DischargeGpm"] = "Disch. gpm",
        ["FenmeRix_Col_Hours"] = "Hours",
        ["FenmeRix_Col_SolidsBbl"] = "Solids bbl",
        ["FenmeRix_Col_Comments"] = "Comments",
        ["FenmeRix_Col_Shaker"] = "Shaker",
        ["FenmeRix_Col_Screen"] = "Screen",
        ["FenmeRix_Col_Panels"] = "Panels",
        ["FenmeRix_Col_Received"] = "Received",
        ["FenmeRix_Col_Returned"] = "Returned",
        ["FenmeRix_Col_Used"] = "Used",
        ["FenmeRix_Col_Final"] = "Final",
        ["FenmeRix_Col_Loss"] = "Loss",
        ["FenmeRix_Col_Type"] = "Type",
        ["FenmeRix_Col_Benchmark"] = "Benchmark",
        ["FenmeRix_Col_Unit"] = "Unit",
        ["FenmeRix_Col_Today"] = "Today",
        ["FenmeRix_Col_ToDate"] = "To date",
        ["FenmeRix_Col_TargetMin"] = "Target min",
        ["FenmeRix_Col_TargetMax"] = "Target max",
        ["FenmeRix_Col_Status"] = "Status",
        ["FenmeRix_Col_Time"] = "Time",
        ["FenmeRix_Col_WetG"] = "Wet (g)",
        ["FenmeRix_Col_DryG"] = "Dry (g)",
        ["FenmeRix_Col_OilMl"] = "Oil (ml)",
        ["FenmeRix_Col_WaterMl"] = "Water (ml)",
        ["FenmeRix_Col_RocPct"] = "ROC (%)",
        ["FenmeRix_Col_OilGKg"] = "Oil (g/kg)",
        ["FenmeRix_Col_Source"] = "Source",
        ["FenmeRix_Col_Handling"] = "Handling",
        ["FenmeRix_Col_Facility"] = "Facility",
        ["FenmeRix_Col_Tonnes"] = "Tonnes",
        ["FenmeRix_Col_Loads"] = "Loads",
        ["FenmeRix_Col_Carrier"] = "Carrier",
        ["FenmeRix_Col_Transport"] = "Transport",
        ["FenmeRix_Col_Disposal"] = "Disposal",
        ["FenmeRix_Col_Ticket"] = "Ticket",
        ["FenmeRix_Col_Name"] = "Name",
        ["FenmeRix_Col_Composition"] = "Composition",
        ["FenmeRix_Col_Location"] = "Location",
        ["FenmeRix_Col_Media"] = "Media",
        ["FenmeRix_Col_Efficiency"] = "Efficiency",
        ["FenmeRix_Col_Tank"] = "Tank",
        ["FenmeRix_Col_Fluid"] = "Fluid",
        ["FenmeRix_Col_Test"] = "Test",
        ["FenmeRix_Col_Value"] = "Value",
    };

    /// <summary>
    /// Spanish covers only the tab name, the eight section titles, Recalculate, Summary, the four
    /// statuses and the two benchmark messages. Column captions, hints and summary rows have no
    /// entry here. FenmeRix_OffTarget keeps {0}, because the count is inserted with string.Format.
    /// </summary>
    public static Dictionary<string, string> Es() => new()
    {
        ["Tab_FenmeRix"] = "Operaciones",
        ["FenmeRix_Section_Solids"] = "Control de sólidos",
        ["FenmeRix_Section_Screens"] = "Mallas",
        ["FenmeRix_Section_Losses"] = "Pérdidas",
        ["FenmeRix_Section_Benchmarks"] = "Indicadores",
        ["FenmeRix_Section_Cuttings"] = "Recortes",
        ["FenmeRix_Section_Waste"] = "Residuos",
        ["FenmeRix_Section_Completion"] = "Terminación",
        ["FenmeRix_Section_Extra"] = "Pruebas adicionales",
        ["FenmeRix_Recalculate"] = "Recalcular",
        ["FenmeRix_Summary"] = "Resumen diario",
        ["FenmeRix_Status_On"] = "En objetivo",
        ["FenmeRix_Status_Below"] = "Bajo objetivo",
        ["FenmeRix_Status_Above"] = "Sobre objetivo",
        ["FenmeRix_Status_NoData"] = "Sin datos",
        ["FenmeRix_OffTarget"] = "{0} indicador(es) fuera de objetivo.",
        ["FenmeRix_OnTarget"] = "Todos los indicadores dentro del objetivo.",
    };

    /// <summary>
    /// Brazilian Portuguese has the same 17 keys as the Spanish table. Any key added to this subset
    /// should be added to all four partial tables so the languages stay aligned. The {0}
    /// placeholder in FenmeRix_OffTarget must survive translation.
    /// </summary>
    public static Dictionary<string, string> PtBr() => new()
    {
        ["Tab_FenmeRix"] = "Operações",
        ["FenmeRix_Section_Solids"] = "Controle de sólidos",
        ["FenmeRix_Section_Screens"] = "Telas",
        ["FenmeRix_Section_Losses"] = "Perdas",
        ["FenmeRix_Section_Benchmarks"] = "Indicadores",
        ["FenmeRix_Section_Cuttings"] = "Cascalhos",
        ["FenmeRix_Section_Waste"] = "Resíduos",
        ["FenmeRix_Section_Completion"] = "Completação",
        ["FenmeRix_Section_Extra"] = "Testes adicionais",
        ["FenmeRix_Recalculate"] = "Recalcular",
        ["FenmeRix_Summary"] = "Resumo diário",
        ["FenmeRix_Status_On"] = "Na meta",
        ["FenmeRix_Status_Below"] = "Abaixo da meta",
        ["FenmeRix_Status_Above"] = "Acima da meta",
        ["FenmeRix_Status_NoData"] = "Sem dados",
        ["FenmeRix_OffTarget"] = "{0} indicador(es) fora da meta.",
        ["FenmeRix_OnTarget"] = "Todos os indicadores dentro da meta.",
    };

    /// <summary>
    /// Simplified Chinese has the same 17 keys. In FenmeRix_OffTarget, {0} is followed by a space
    /// and the measure word, so the count reads as a number before the phrase. Removing the
    /// placeholder would drop the count from the message.
    /// </summary>
    public static Dictionary<string, string> ZhHans() => new()
    {
        ["Tab_FenmeRix"] = "现场作业",
        ["FenmeRix_Section_Solids"] = "固控",
        ["FenmeRix_Section_Screens"] = "筛网",
        ["FenmeRix_Section_Losses"] = "漏失",
        ["FenmeRix_Section_Benchmarks"] = "基准",
        ["FenmeRix_Section_Cuttings"] = "岩屑",
        ["FenmeRix_Section_Waste"] = "废弃物",
        ["FenmeRix_Section_Completion"] = "完井",
        ["FenmeRix_Section_Extra"] = "附加测试",
        ["FenmeRix_Recalculate"] = "重新计算",
        ["FenmeRix_Summary"] = "每日汇总",
        ["FenmeRix_Status_On"] = "达标",
        ["FenmeRix_Status_Below"] = "低于目标",
        ["FenmeRix_Status_Above"] = "高于目标",
        ["FenmeRix_Status_NoData"] = "无数据",
        ["FenmeRix_OffTarget"] = "{0} 项基准未达标。",
        ["FenmeRix_OnTarget"] = "所有基准均在目标范围内。",
    };

    /// <summary>
    /// Arabic repeats the 17 keys of the other partial tables: the tab name, eight section titles,
    /// Recalculate, Summary, four statuses and both benchmark messages. In FenmeRix_OffTarget the
    /// {0} placeholder comes first in the stored string, ahead of the Arabic words, as it does in
    /// the English entry. Caption, hint and summary-row keys from the English table are absent, so
    /// this method gives no Arabic text for a key such as FenmeRix_Col_Tank or FenmeRix_SolidsHint.
    /// </summary>
    public static Dictionary<string, string> Ar() => new()
    {
        ["Tab_FenmeRix"] = "العمليات الميدانية",
        ["FenmeRix_Section_Solids"] = "التحكم بالمواد الصلبة",
        ["FenmeRix_Section_Screens"] = "الشبكات",
        ["FenmeRix_Section_Losses"] = "الفواقد",
        ["FenmeRix_Section_Benchmarks"] = "المؤشرات",
        ["FenmeRix_Section_Cuttings"] = "الفتات",
        ["FenmeRix_Section_Waste"] = "النفايات",
        ["FenmeRix_Section_Completion"] = "الإكمال",
        ["FenmeRix_Section_Extra"] = "اختبارات إضافية",
        ["FenmeRix_Recalculate"] = "إعادة الحساب",
        ["FenmeRix_Summary"] = "الملخص اليومي",
        ["FenmeRix_Status_On"] = "ضمن الهدف",
        ["FenmeRix_Status_Below"] = "دون الهدف",
        ["FenmeRix_Status_Above"] = "فوق الهدف",
        ["FenmeRix_Status_NoData"] = "لا توجد بيانات",
        ["FenmeRix_OffTarget"] = "{0} مؤشر(ات) خارج الهدف.",
        ["FenmeRix_OnTarget"] = "جميع المؤشرات ضمن الهدف.",
    };
}
