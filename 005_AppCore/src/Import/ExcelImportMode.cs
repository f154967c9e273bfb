/*
 * Chooses whether an Excel import targets a well or its reports.
 */
namespace App.Core.Import;

public enum ExcelImportMode
{
    Well,
    Reports
}
