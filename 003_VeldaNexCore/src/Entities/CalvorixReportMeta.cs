/*
 * Holds a report's header metadata: rig, activity, spud date, location, contractor and engineer
 * details, and an optional Excel import provenance. All members are plain settable properties.
 */
using System;
using VeldaNex.Core.Import;

namespace VeldaNex.Core.Entities;

public class CalvorixReportMeta
{
    /// <summary>
    /// Starts as "Default", so ReportTime reads as that text until a caller assigns another value.
    /// </summary>
    private string _reportTime = "Default";

    public ExcelImportProvenance? ExcelImport { get; set; }
    public string? Rig { get; set; }
    public string? Activity { get; set; }
    public string ReportTime { get => _reportTime; set => _reportTime = value; }
    public DateOnly? SpudDate { get; set; }
    public string? Contractor { get; set; }
    public string? ContractorReportFor { get; set; }
    public string? FieldBlock { get; set; }
    public string? SectionTownship { get; set; }
    public string? CountyArea { get; set; }
    public string? StateProvince { get; set; }
    public string? Country { get; set; }
    public string? EngineerName { get; set; }
    public string? EngineerEmail { get; set; }
}
