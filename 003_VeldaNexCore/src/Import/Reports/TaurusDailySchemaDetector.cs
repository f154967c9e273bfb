/*
 * Recognizes one daily mud-report workbook layout by comparing normalized text in fixed marker
 * cells, and on a match fills an ExcelReportPreview with a fixed map of cells to field labels.
 * TryBuild calls Matches first and returns false without touching the preview if it fails.
 * Otherwise it sets the profile and review flag, then registers plain fields through the local Add
 * and computed fields through AddTransformed, both of which forward to ExcelImportDetector. Many
 * registrations depend on whether a given sheet cell has text, so the resulting field set varies
 * with the sheet's contents.
 */
using System.Text.RegularExpressions;
using VeldaNex.Core.Import;

namespace VeldaNex.Core.Import.Reports;

/// <summary>
/// Detects daily mud-report workbooks from the Taurus daily mud report family
/// by their marker cells and registers the template's cells as preview fields.
/// </summary>
internal static class TaurusDailySchemaDetector
{
    /// <summary>
    /// All three leading marker checks must pass before the last marker is read; any mismatch
    /// returns false.
    /// </summary>
    public static bool Matches(ExcelSourceSheet sheet)
    {
        string firstMarker = Normalize(sheet.Text(""));
        bool matches = (firstMarker == "" || firstMarker == "" || firstMarker == "")
            && Normalize(sheet.Text("")) == ""
            && Normalize(sheet.Text("")) == "";
        if (matches)
        {
            string lastMarker = Normalize(sheet.Text(""));
            matches = lastMarker == "" || lastMarker == "";
        }

        return matches;
    }

    private static string Normalize(string text)
    {
        // Trims whitespace, strips trailing periods and colons, applies the regex replacement,
        // then upper-cases with invariant culture so the marker comparison ignores case.
        return Regex.Replace(text.Trim().TrimEnd('.', ':'), "", "").ToUpperInvariant();
    }

    public static bool TryBuild(ExcelReportPreview preview)
    {
        // Returning here leaves the preview unchanged for sheets of other layouts.
        if (!Matches(preview.Source))
        {
            return false;
        }

        preview.Profile = "TaurusDaily-v3.4.1-cells";
        preview.RequiresMappingReview = false;

        // The 45 pairs here are registered unconditionally, whatever the sheet holds.
        foreach (var (cell, label) in new (string Cell, string Label)[]
        {
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
            ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
        })
        {
            Add(cell, label);
        }

        AddTransformed("", "", ExcelValueTransform.UsDate);
        AddTransformed("", "", ExcelValueTransform.UsDate);
        // The ratio field is registered only when its guard cell has text.
        if (preview.Source.Text("").Length > 0)
        {
            AddTransformed("", "", ExcelValueTransform.RatioPercent, "");
        }

        // Rows 13 to 19 give prefixes 0 to 6 in the first block; the second block covers only rows
        // 13 to 16 (prefixes 0 to 3) and the third only rows 18 and 19 (prefixes 0 and 1). Each
        // block needs text in its own guard cell.
        for (int row = 13; row <= 19; row++)
        {
            string prefix = $"{row - 13}";
            if (preview.Source.Text("" + row).Length > 0)
            {
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
            }

            if (row <= 16 && preview.Source.Text("" + row).Length > 0)
            {
                prefix = $"{row - 13}";
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
            }

            if (row >= 18 && preview.Source.Text("" + row).Length > 0)
            {
                prefix = $"{row - 18}";
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
                Add("" + row, prefix + "");
            }
        }

        // Registers one indexed field per slash-separated part, capped at ten; "a/b/c" yields
        // indices 0, 1 and 2. An empty cell still splits into one part, so index 0 is always
        // registered.
        for (int index = 0; index < Math.Min(10, preview.Source.Text("").Split('/').Length); index++)
        {
            Add("", $"{index}", index);
        }

        // Each of the four columns gets prefix 0 to 3; rows 12 to 19 are always registered, and
        // the Positive transform only when its cell has text.
        string[] productColumns = ["", "", "", ""];
        for (int columnIndex = 0; columnIndex < productColumns.Length; columnIndex++)
        {
            string column = productColumns[columnIndex];
            string prefix = $"{columnIndex}";
            foreach (var (row, name) in new (int Row, string Name)[]
            {
                (12, ""), (13, ""), (14, ""), (15, ""), (16, ""), (17, ""), (18, ""), (19, ""),
            })
            {
                Add(column + row, prefix + "" + name);
            }

            if (preview.Source.Text(column + "").Length > 0)
            {
                AddTransformed(column + "", prefix + "", ExcelValueTransform.Positive);
            }
        }

        string[] propertyColumns = ["", "", "", ""];
        for (int columnIndex = 0; columnIndex < propertyColumns.Length; columnIndex++)
        {
            string column = propertyColumns[columnIndex];
            string prefix = $"{columnIndex}";
            foreach (var (row, name) in new (int Row, string Name)[]
            {
                (30, ""), (31, ""), (32, ""), (33, ""), (34, ""), (35, ""), (36, ""), (37, ""), (38, ""),
                (41, ""), (42, ""), (43, ""), (44, ""), (45, ""), (46, ""), (47, ""), (48, ""),
                (49, ""), (50, ""), (51, ""), (52, ""), (53, ""), (54, ""), (55, ""), (56, ""),
                (58, ""), (59, ""), (60, ""), (62, ""),
            })
            {
                Add(column + row, prefix + "" + name);
            }

            // A part is registered only when the cell splits into more parts than its position, so
            // "x/y" registers parts 0 and 1 but not 2.
            foreach (var (row, names) in new (int Row, string[] Names)[]
            {
                (39, new[] { "", "", "" }),
                (40, new[] { "", "", "" }),
            })
            {
                for (int part = 0; part < names.Length; part++)
                {
                    if (preview.Source.Text(column + row).Split('/').Length > part)
                    {
                        Add(column + row, prefix + "" + names[part], part);
                    }
                }
            }
        }

        // productIndex advances only on rows with text, so prefixes stay consecutive across gaps:
        // text in rows 30 and 33 gives prefixes 0 and 1.
        int productIndex = 0;
        for (int row = 30; row <= 49; row++)
        {
            if (preview.Source.Text("" + row).Length != 0)
            {
                string prefix = $"{productIndex++}";
                foreach (var (column, name) in new (string Column, string Name)[]
                {
                    ("", ""), ("", ""), ("", ""), ("", ""), ("", ""), ("", ""),
                })
                {
                    Add(column + row, prefix + "" + name);
                }

                // PriorUsage is registered for every counted row; Divide only when its guard cell
                // has text.
                AddTransformed("" + row, prefix + "", ExcelValueTransform.PriorUsage, "" + row);
                if (preview.Source.Text("" + row).Length > 0)
                {
                    AddTransformed("" + row, prefix + "", ExcelValueTransform.Divide, "" + row);
                }
            }
        }

        // Rows 86 to 94: the first field stops at row 92 (suffixes 0 to 6), while the second
        // covers all nine rows (0 to 8).
        for (int row = 86; row <= 94; row++)
        {
            if (row <= 92)
            {
                Add("" + row, $"{row - 86}");
            }

            Add("" + row, $"{row - 86}");
        }

        preview.Warnings.Add(
            "Taurus Daily workbook detected. Computed curves, daily cost, NPT cost, hydraulics checks and report print layout are not carried over by the copy-only workbook preview.");

        return true;

        // Non-indexed fields pass the default index of -1.
        void Add(string cell, string label, int index = -1)
        {
            ExcelImportDetector.Add(preview, cell, label, "", index, "");
        }

        void AddTransformed(string cell, string label, ExcelValueTransform transform, params string[] operands)
        {
            // PriorUsage and Divide each get their own formula; every other transform shares the
            // default one.
            string formula = transform switch
            {
                ExcelValueTransform.PriorUsage => "",
                ExcelValueTransform.Divide => "",
                _ => "",
            };
            ExcelImportDetector.AddDerived(preview, cell, label, transform, formula, operands);
        }
    }
}
