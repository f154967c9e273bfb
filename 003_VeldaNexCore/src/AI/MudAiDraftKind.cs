using System.Text.Json.Serialization;

namespace VeldaNex.Core.AI;

/// <summary>Identifies which narrative kind an on-device language-model draft is for (spec 80).</summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum MudAiDraftKind
{
    /// <summary>Short context remark for a fluids tour treatment (spec 75 Phase 3.8).</summary>
    TourTreatments,

    /// <summary>Standing description that anchors the daily remarks field on the daily report.</summary>
    DailyRemarks,

    /// <summary>Crew / rig / truck summary block for the daily remarks field.</summary>
    OutputSummary,

    /// <summary>Monthly recap narrative for the company-man entry (spec 57).</summary>
    RecapNarrative,

    /// <summary>Shift hand-over / hand-off summary for the day or the well.</summary>
    HandoverNotes,

    /// <summary>Closing-financial-review readiness brief (spec 43).</summary>
    CalvorixReadinessBrief,

    /// <summary>Company-man briefing text (spec 33).</summary>
    CompanyManBriefing,

    /// <summary>Mud program for the well: planned intervals with their mud type and weight.</summary>
    MudProgram,
}
