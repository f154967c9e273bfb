/*
 * Insight categories serialize to JSON by member name, so renaming a member changes its stored
 * text.
 */
using System.Text.Json.Serialization;

namespace VeldaNex.Core.AI;

/// <summary>Category of an on-device language-model insight.</summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum MudAiInsightCategory
{
    Compliance,
    Hydraulics,
    Volume,
    Mud,
    Wellbore,
    Cost,
    Trend,
    Operations,
    Safety,
}
