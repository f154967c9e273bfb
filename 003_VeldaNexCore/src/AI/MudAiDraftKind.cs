using System.Text.Json.Serialization;

namespace VeldaNex.Core.AI;

/// <summary>Identifies which narrative kind an on-device language-model draft is for.</summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum MudAiDraftKind
{
    /// <summary>Short context remark for a fluids tour treatment.</summary>
    TourTreatments,

    /// <summary>Standing description that anchors the daily remarks field on the daily report.</summary>
    DailyRemarks,

    /// <summary>Crew / rig / truck summary block for the daily remarks field.</summary>
    OutputSummary,

    /// <summary>Monthly recap narrative for the company-man entry.</summary>
    RecapNarrative,

    /// <summary>Shift hand-over / hand-off summary for the day or the well.</summary>
    HandoverNotes,

    /// <summary>Closing-financial-review readiness brief.</summary>
    CalvorixReadinessBrief,

    /// <summary>Company-man briefing text.</summary>
    CompanyManBriefing,

    /// <summary>Mud program for the well: planned intervals with their mud type and weight.</summary>
    MudProgram,
}
