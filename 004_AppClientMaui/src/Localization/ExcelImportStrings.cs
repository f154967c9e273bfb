/*
 * Builds the string table for the Excel import screens in one language. An English dictionary of
 * 21 keys is filled first. For es, pt-BR, zh-Hans and ar, a positional array then overwrites each
 * of those values. Seven more keys are then added for the language from tuples and switches, so
 * every result holds 28 keys. Any other code, including a different case such as "ES" or null,
 * falls through to English. A new dictionary is built on every call, so callers may modify it
 * freely.
 */
namespace App.Client.Maui.Localization;

internal static class ExcelImportStrings
{
    public static Dictionary<string, string> Get(string language)
    {
        // These English entries also serve as the key list: their order fixes which array slot
        // below translates which key.
        var result = new Dictionary<string, string>
        {
            ["Menu_ImportExcel"] = "Import from Excel files",
            ["Excel_AsWell"] = "Import as a well",
            ["Excel_AsReport"] = "Import as a report",
            ["Excel_Cell"] = "Cell",
            ["Excel_Destination"] = "Destination field",
            ["Excel_Value"] = "Proposed value",
            ["Excel_Unit"] = "Source unit",
            ["Excel_Search"] = "Search source cells (first 200 matches)",
            ["Excel_AddMapping"] = "Add mapping",
            ["Excel_SelectSource"] = "Select a source cell before adding a mapping.",
            ["Excel_SelectSheets"] = "Choose a workbook and select at least one report sheet.",
            ["Excel_DestinationHint"] = "Field reference: use [0], [1], etc. for table/sample rows",
            ["Excel_AddCatalog"] = "Add imported products to well inventory settings (existing prices unchanged)",
            ["Excel_Profile"] = "Reusable mapping name",
            ["Excel_SaveProfile"] = "Save mapping",
            ["Excel_ProfileSaved"] = "Mapping saved for workbooks with matching labels.",
            ["Excel_Validate"] = "Validate / reconcile",
            ["Excel_Import"] = "Import selected",
            ["Excel_ReviewNotice"] = "Review proposed mappings, dates, units and notices before confirming. Unmapped source data is retained, not inserted into unrelated fields.",
            ["Excel_Replace"] = "Replace mapped sections of existing report",
            ["Excel_Imported"] = "Imported reports:"
        };

        // Each array holds exactly 21 strings in the same order as the English entries above, so
        // slot 0 is the menu caption and slot 20 the imported-reports heading. A missing entry
        // would throw IndexOutOfRangeException in the loop, and an extra one would be ignored.
        string[]? values = language switch
        {
            "es" => new[] { "Importar archivos Excel", "Importar como pozo", "Importar como informe", "Celda", "Campo de destino", "Valor propuesto", "Unidad de origen", "Buscar celdas (primeras 200)", "Agregar asignacion", "Seleccione una celda.", "Seleccione un libro y hojas de informe.", "Referencia: [0], [1] para filas", "Agregar productos al catalogo (sin cambiar precios existentes)", "Nombre de asignacion", "Guardar asignacion", "Asignacion guardada.", "Validar / conciliar", "Importar seleccion", "Revise asignaciones, fechas, unidades y avisos. Los datos sin asignar se conservan.", "Reemplazar secciones asignadas del informe", "Informes importados:" },
            "pt-BR" => new[] { "Importar arquivos Excel", "Importar como poco", "Importar como relatorio", "Celula", "Campo de destino", "Valor proposto", "Unidade de origem", "Buscar celulas (primeiras 200)", "Adicionar mapeamento", "Selecione uma celula.", "Selecione um arquivo e planilhas de relatorio.", "Referencia: [0], [1] para linhas", "Adicionar produtos ao catalogo (sem alterar precos existentes)", "Nome do mapeamento", "Salvar mapeamento", "Mapeamento salvo.", "Validar / reconciliar", "Importar selecionados", "Revise mapeamentos, datas, unidades e avisos. Dados nao mapeados sao preservados.", "Substituir secoes mapeadas do relatorio", "Relatorios importados:" },
            "zh-Hans" => new[] { "导入 Excel 文件", "导入为井", "导入为日报", "单元格", "目标字段", "建议值", "源单位", "搜索单元格（前200项）", "添加映射", "请选择源单元格。", "选择工作簿及日报工作表。", "字段参考：[0]、[1] 为行号", "添加产品到井库存设置（不更改已有价格）", "可复用映射名称", "保存映射", "映射已保存。", "验证 / 核对", "导入所选", "确认前请核对映射、日期、单位和提示。未映射的源数据将保留。", "替换现有日报的映射部分", "已导入日报：" },
            "ar" => new[] { "استيراد ملفات Excel", "استيراد كبئر", "استيراد كتقرير", "الخلية", "الحقل المستهدف", "القيمة المقترحة", "وحدة المصدر", "البحث في الخلايا (أول 200)", "إضافة تعيين", "اختر خلية المصدر.", "اختر ملفا وأوراق التقرير.", "مرجع الحقول: [0] و[1] للصفوف", "إضافة المنتجات إلى المخزون دون تغيير الأسعار الحالية", "اسم التعيين المحفوظ", "حفظ التعيين", "تم حفظ التعيين.", "التحقق والمطابقة", "استيراد المحدد", "راجع التعيينات والتواريخ والوحدات والتنبيهات قبل التأكيد. سيتم الاحتفاظ بالبيانات غير المعينة.", "استبدال الأقسام المعينة من التقرير الحالي", "التقارير المستوردة:" },
            _ => null
        }; 
        // A null array means English, so the initializer values stay.
        if (values is not null)
        {
            // Copying the keys gives an indexable list, so key i can be paired with values[i]
            // while the dictionary is written.
            var keys = result.Keys.ToArray();
            // Example: for "es", keys[3] is Excel_Cell and values[3] is "Celda". Only the 21
            // initializer keys are touched, because the keys below are added after this loop.
            for (var i = 0; i < keys.Length; i++) result[keys[i]] = values[i];
        }
        // The confirm-ready and review-needed messages share one tuple per language, so both
        // always come from the same language, and the default arm is English.
        var automaticReady = language switch
        {
            "es" => ("Campos y unidades preparados automaticamente. Confirme para guardar o cancele para revisar.", "Formato no reconocido o incompleto: revise las asignaciones propuestas antes de importar."),
            "pt-BR" => ("Campos e unidades preparados automaticamente. Confirme para salvar ou cancele para revisar.", "Formato desconhecido ou incompleto: revise os mapeamentos propostos antes de importar."),
            "zh-Hans" => ("字段和单位已自动处理。确认保存，或取消以查看详情。", "格式无法识别或不完整：导入前请检查建议的映射。"),
            "ar" => ("تم تجهيز الحقول والوحدات تلقائيا. أكد للحفظ أو ألغ للمراجعة.", "التنسيق غير معروف أو غير مكتمل: راجع التعيينات المقترحة قبل الاستيراد."),
            _ => ("Fields and units have been prepared automatically. Confirm to save, or cancel to review.", "Unfamiliar or incomplete layout: review the proposed mappings before importing.")
        };
        // Item1 is the message for an automatically prepared import, and Item2 is the one asking
        // the user to review proposed mappings.
        result["Excel_AutomaticReady"] = automaticReady.Item1;
        result["Excel_AutomaticReview"] = automaticReady.Item2;
        // Unlike the two messages above, this key and the next use a plain string switch that
        // falls back to English for unknown codes.
        result["Excel_UnsupportedLayout"] = language switch
        {
            "es" => "No se puede asignar este formato con seguridad. No se importo nada. Utilice un formato compatible.",
            "pt-BR" => "Nao foi possivel mapear este formato com seguranca. Nada foi importado. Use um formato compativel.",
            "zh-Hans" => "无法安全地映射此工作簿格式。未导入任何数据。请使用支持的格式。",
            "ar" => "لا يمكن تعيين هذا التنسيق بأمان. لم يتم استيراد أي بيانات. استخدم تنسيقا مدعوما.",
            _ => "This workbook layout cannot be mapped safely automatically. Nothing was imported. Use a supported workbook layout."
        };
        result["Excel_OpenImported"] = language switch
        {
            "es" => "Importar y abrir los datos. En modo informe se crean informes nuevos sin reemplazar los existentes.",
            "pt-BR" => "Importar e abrir os dados. No modo relatorio, cria novos relatorios sem substituir os existentes.",
            "zh-Hans" => "导入并打开数据。日报模式会创建新日报，不会替换已有日报。",
            "ar" => "استيراد البيانات وفتحها. ينشئ وضع التقرير تقارير جديدة دون استبدال التقارير الموجودة.",
            _ => "Import and open these data. Report mode creates new reports without replacing existing reports."
        };
        // Item1 holds line breaks and a {0} placeholder where the text names today's date, so a
        // caller has to format it before showing it. Item2 and Item3 are the matching yes and no
        // captions in the same language.
        var dateChoice = language switch
        {
            "es" => ("Usar las fechas de los informes?\nSi: conservar las fechas importadas.\nNo: usar la fecha de hoy ({0}) para todos los informes.", "Si", "No"),
            "pt-BR" => ("Usar as datas dos relatorios?\nSim: manter as datas importadas.\nNao: usar a data de hoje ({0}) em todos os relatorios.", "Sim", "Nao"),
            "zh-Hans" => ("使用报告中的日期？\n是：保留导入的日期。\n否：所有报告使用今天的日期（{0}）。", "是", "否"),
            "ar" => ("هل تريد استخدام تواريخ التقارير؟\nنعم: الاحتفاظ بالتواريخ المستوردة.\nلا: استخدام تاريخ اليوم ({0}) لكل التقارير.", "نعم", "لا"),
            _ => ("Use the dates from the report?\nYes: keep the imported report dates.\nNo: use today's date ({0}) for all imported reports.", "Yes", "No")
        };
        // Yes and No captions are stored separately, so the answer buttons match the language of
        // the question.
        result["Excel_UseReportDates"] = dateChoice.Item1;
        result["Excel_DateYes"] = dateChoice.Item2;
        result["Excel_DateNo"] = dateChoice.Item3;
        // The result holds the 21 translated or English keys plus the seven added after the loop.
        return result;
    }
}
