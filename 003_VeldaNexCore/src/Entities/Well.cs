/*
 * A well's header record: identity, operator, rig, mud company and location details, logo choices
 * for export, an optional inventory template and well plan, and the list of daily reports filed
 * under it.
 */
using VeldaNex.Core.Localization;

namespace VeldaNex.Core.Entities;

public class Well
{
    /// <summary>
    /// Each new instance gets a fresh GUID unless a caller or loader assigns a different one.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();
    public string Name { get; set; } = AppText.Empty;
    public string Operator { get; set; }
    public string ReportFor { get; set; }
    public string MudCompanyName { get; set; }
    public string MudCompanyAddress { get; set; }
    public string MudCompanyEmail { get; set; }
    public string MudCompanyStockPoint { get; set; }
    public string MudCompanyPhone { get; set; }
    public string MudCompanyLogoPath { get; set; }
    public string RigOperatorLogoPath { get; set; }
    /// <summary>
    /// Both logo flags start true, so a new well includes both logos on export until one is turned
    /// off.
    /// </summary>
    public bool UseMudCompanyLogoOnExport { get; set; } = true;
    public bool UseOperatorLogoOnExport { get; set; } = true;
    public string Rig { get; set; }
    public string FieldBlock { get; set; }
    public DateOnly? SpudDate { get; set; }
    public string Contractor { get; set; }
    public string ContractorReportFor { get; set; }
    public string SectionTownship { get; set; }
    public string CountyArea { get; set; }
    public string StateProvince { get; set; }
    public string Country { get; set; }
    public string OutputDirectory { get; set; }
    public string ReportKind { get; set; } = AppText.DefaultReportKind;
    public WellInventoryData? InventoryTemplate { get; set; }
    public WellPlanData? WellPlan { get; set; }
    /// <summary>
    /// Both stamps are taken in UTC when the object is built, each from its own clock read.
    /// </summary>
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public DateTime UpdatedAt { get; set; } = DateTime.UtcNow;
    public List<DailyReport> Reports { get; set; } = [];
}
