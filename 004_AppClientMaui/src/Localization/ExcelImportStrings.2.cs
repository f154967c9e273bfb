/*
 * Builds the Excel import screen text for one language as a key-to-string dictionary. An English
 * table of 21 entries is created first. For a recognised language code, a positional array of
 * translations overwrites those entries. Seven more keys are then set from per-language switches:
 * two automatic-mapping notices, the unsupported-layout notice, the import-and-open prompt and the
 * report-date question with its two answers. Every call builds a fresh dictionary with the same 28
 * keys whatever the language, so callers can change their copy without affecting later calls.
 */
namespace App.Client.Maui.Localization;

internal static class ExcelImportStrings
{
    /// <summary>
    /// Language codes must match exactly, including case. Only "es", "pt-BR", "zh-Hans" and "ar"
    /// select a translation. Anything else, including "en", a regional form such as "es-MX", or
    /// null, falls to the discard arms and yields English. For example, Get("pt-br") returns
    /// English because its case differs from "pt-BR".
    /// </summary>
    public static Dictionary<string, string> Get(string language)
    {
        // The order of these keys is not what drives translation. The name array in the loop below
        // does, so a key added here must also go into that array and into every translated array.
        // A key missing from the name array makes IndexOf return -1, and translated[-1] then
        // throws IndexOutOfRangeException for any translated language.
        var text = new Dictionary<string, string>
        {
            ["Menu_ImportExcel"] = "Import from Excel files", ["Excel_AsWell"] = "Import as a well", ["Excel_AsReport"] = "Import as a report", ["Excel_Cell"] = "Cell",
            ["Excel_Destination"] = "Destination field", ["Excel_Value"] = "Proposed value", ["Excel_Unit"] = "Source unit", ["Excel_Search"] = "Search source cells (first 200 matches)",
            ["Excel_AddMapping"] = "Add mapping", ["Excel_SelectSource"] = "Select a source cell before adding a mapping.", ["Excel_SelectSheets"] = "Choose a workbook and select at least one report sheet.",
            ["Excel_DestinationHint"] = "Field reference: use [0], [1], etc. for table/sample rows",
            ["Excel_AddCatalog"] = "Add imported products to well inventory settings (existing prices unchanged)",
            ["Excel_Profile"] = "Reusable mapping name", ["Excel_SaveProfile"] = "Save mapping", ["Excel_ProfileSaved"] = "Mapping saved for workbooks with matching labels.",
            ["Excel_Validate"] = "Validate / reconcile", ["Excel_Import"] = "Import selected",
            ["Excel_ReviewNotice"] = "Review proposed mappings, dates, units and notices before confirming. Unmapped source data is retained, not inserted into unrelated fields.",
            ["Excel_Replace"] = "Replace mapped sections of existing report", ["Excel_Imported"] = "Imported reports:"
        };
        // Entries are matched by position only, so each array must hold exactly 21 strings in the
        // same order as the name array below. A null result means English, and the table above is
        // left as it is.
        string[]? translated = language switch
        {
            "es" => new[] { "Importar archivos Excel", "Importar como pozo", "Importar como informe", "Celda", "Campo de destino", "Valor propuesto", "Unidad de origen", "Buscar celdas (primeras 200)", "Agregar asignacion", "Seleccione una celda.", "Seleccione un libro y hojas de informe.", "Referencia: [0], [1] para filas", "Agregar productos al catalogo (sin cambiar precios existentes)", "Nombre de asignacion", "Guardar asignacion", "Asignacion guardada.", "Validar / conciliar", "Importar seleccion", "Revise asignaciones, fechas, unidades y avisos. Los datos sin asignar se conservan.", "Reemplazar secciones asignadas del informe", "Informes importados:" },
            "pt-BR" => new[] { "Importar arquivos Excel", "Importar como poco", "Importar como relatorio", "Celula", "Campo de destino", "Valor proposto", "Unidade de origem", "Buscar celulas (primeiras 200)", "Adicionar mapeamento", "Selecione uma celula.", "Selecione um arquivo e planilhas de relatorio.", "Referencia: [0], [1] para linhas", "Adicionar produtos ao catalogo (sem alterar precos existentes)", "Nome do mapeamento", "Salvar mapeamento", "Mapeamento salvo.", "Validar / reconciliar", "Importar selecionados", "Revise mapeamentos, datas, unidades e avisos. Dados nao mapeados sao preservados.", "Substituir secoes mapeadas do relatorio", "Relatorios importados:" },
            "zh-Hans" => new[] { "导入 Excel 文件", "导入为井", "导入为日报", "单元格", "目标字段", "建议值", "源单位", "搜索单元格（前200项）", "添加映射", "请选择源单元格。", "选择工作簿及日报工作表。", "字段参考：[0]、[1] 为行号", "添加产品到井库存设置（不更改已有价格）", "可复用映射名称", "保存映射", "映射已保存。", "验证 / 核对", "导入所选", "确认前请核对映射、日期、单位和提示。未映射的源数据将保留。", "替换现有日报的映射部分", "已导入日报：" },
            "ar" => new[] { "استيراد ملفات Excel", "استيراد كبئر", "استيراد كتقرير", "الخلية", "الحقل المستهدف", "القيمة المقترحة", "وحدة المصدر", "البحث في الخلايا (أول 200)", "إضافة تعيين", "اختر خلية المصدر.", "اختر ملفا وأوراق التقرير.", "مرجع الحقول: [0] و[1] للصفوف", "إضافة المنتجات إلى المخزون دون تغيير الأسعار الحالية", "اسم التعيين المحفوظ", "حفظ التعيين", "تم حفظ التعيين.", "التحقق والمطابقة", "استيراد المحدد", "راجع التعيينات والتواريخ والوحدات والتنبيهات قبل التأكيد. سيتم الاحتفاظ بالبيانات غير المعينة.", "استبدال الأقسام المعينة من التقرير الحالي", "التقارير المستوردة:" },
            _ => null
        };
        // The keys are copied with ToArray so the loop walks a fixed snapshot while it writes back
        // into text. For each key, Array.IndexOf finds the key's position in the name list, and
        // that position picks the translation. For "es", "Excel_Cell" sits at index 3, so its
        // entry becomes "Celda".
        if (translated != null) foreach (var entry in text.Keys.ToArray()) text[entry] = translated[Array.IndexOf(new[] { "Menu_ImportExcel", "Excel_AsWell", "Excel_AsReport", "Excel_Cell", "Excel_Destination", "Excel_Value", "Excel_Unit", "Excel_Search", "Excel_AddMapping", "Excel_SelectSource", "Excel_SelectSheets", "Excel_DestinationHint", "Excel_AddCatalog", "Excel_Profile", "Excel_SaveProfile", "Excel_ProfileSaved", "Excel_Validate", "Excel_Import", "Excel_ReviewNotice", "Excel_Replace", "Excel_Imported" }, entry)];
        // Item1 is the text for an import whose fields and units were prepared automatically.
        // Item2 is the text for an unfamiliar or incomplete layout. Unlike the 21 keys above,
        // English comes from the discard arm here rather than from a base table.
        var extra = language switch
        {
            "es" => ("Campos y unidades preparados automaticamente. Confirme para guardar o cancele para revisar.", "Formato no reconocido o incompleto: revise las asignaciones propuestas antes de importar."),
            "pt-BR" => ("Campos e unidades preparados automaticamente. Confirme para salvar ou cancele para revisar.", "Formato desconhecido ou incompleto: revise os mapeamentos propostos antes de importar."),
            "zh-Hans" => ("字段和单位已自动处理。确认保存，或取消以查看详情。", "格式无法识别或不完整：导入前请检查建议的映射。"),
            "ar" => ("تم تجهيز الحقول والوحدات تلقائيا. أكد للحفظ أو ألغ للمراجعة.", "التنسيق غير معروف أو غير مكتمل: راجع التعيينات المقترحة قبل الاستيراد."),
            _ => ("Fields and units have been prepared automatically. Confirm to save, or cancel to review.", "Unfamiliar or incomplete layout: review the proposed mappings before importing.")
        };
        // These keys are added after the translation loop, so they never pass through the
        // positional lookup and need no entry in its name array.
        text["Excel_AutomaticReady"] = extra.Item1;
        text["Excel_AutomaticReview"] = extra.Item2;
        text["Excel_UnsupportedLayout"] = language switch { "es" => "No se puede asignar este formato con seguridad. No se importo nada. Utilice un formato compatible.", "pt-BR" => "Nao foi possivel mapear este formato com seguranca. Nada foi importado. Use um formato compativel.", "zh-Hans" => "无法安全地映射此工作簿格式。未导入任何数据。请使用支持的格式。", "ar" => "لا يمكن تعيين هذا التنسيق بأمان. لم يتم استيراد أي بيانات. استخدم تنسيقا مدعوما.", _ => "This workbook layout cannot be mapped safely automatically. Nothing was imported. Use a supported workbook layout." };
        text["Excel_OpenImported"] = language switch { "es" => "Importar y abrir los datos. En modo informe se crean informes nuevos sin reemplazar los existentes.", "pt-BR" => "Importar e abrir os dados. No modo relatorio, cria novos relatorios sem substituir os existentes.", "zh-Hans" => "导入并打开数据。日报模式会创建新日报，不会替换已有日报。", "ar" => "استيراد البيانات وفتحها. ينشئ وضع التقرير تقارير جديدة دون استبدال التقارير الموجودة.", _ => "Import and open these data. Report mode creates new reports without replacing existing reports." };
        // Item1 is a composite format string whose {0} slot is for today's date, so it must be
        // formatted before display. Any literal brace added to a translation would need doubling.
        // Item2 and Item3 are the answer captions, kept in one tuple so the question and its
        // answers always come from the same language.
        var dates = language switch
        {
            "es" => ("Usar las fechas de los informes?\nSi: conservar las fechas importadas.\nNo: usar la fecha de hoy ({0}) para todos los informes.", "Si", "No"),
            "pt-BR" => ("Usar as datas dos relatorios?\nSim: manter as datas importadas.\nNao: usar a data de hoje ({0}) em todos os relatorios.", "Sim", "Nao"),
            "zh-Hans" => ("使用报告中的日期？\n是：保留导入的日期。\n否：所有报告使用今天的日期（{0}）。", "是", "否"),
            "ar" => ("هل تريد استخدام تواريخ التقارير؟\nنعم: الاحتفاظ بالتواريخ المستوردة.\nلا: استخدام تاريخ اليوم ({0}) لكل التقارير.", "نعم", "لا"),
            _ => ("Use the dates from the report?\nYes: keep the imported report dates.\nNo: use today's date ({0}) for all imported reports.", "Yes", "No")
        };
        text["Excel_UseReportDates"] = dates.Item1;
        // These captions must match the words the question text uses to explain each choice, for
        // example "Sim" and "Nao" in Portuguese.
        text["Excel_DateYes"] = dates.Item2;
        text["Excel_DateNo"] = dates.Item3;
        return text;
    }
}
