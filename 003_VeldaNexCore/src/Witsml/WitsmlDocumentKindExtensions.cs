/*
 * Turns a WitsmlDocumentKind value into the text label shown for it, using one switch with no
 * shared state; any value without its own case falls back to the enum member's name.
 */
using WitsmlClient = Witsml.WitsmlClient;
using WitsmlClientOptions = Witsml.WitsmlClientOptions;
using WitsmlCredentials = Witsml.WitsmlCredentials;
using QueryResult = Witsml.QueryResult;
using Witsml.ServiceReference;

namespace VeldaNex.Core.Witsml;

/// <summary>
/// Four of the cases return the same text as their member name, so only FluidsReport gets a label
/// ("Fluids Report") that the fallback would not give.
/// </summary>
public static class WitsmlDocumentKindExtensions
{
    /// <summary>
    /// The label shown for each supported kind
    /// ("Fluids Report", "Trajectory", "WbGeometry", "MudLog", "Tubular").
    /// </summary>
    public static string Label(this WitsmlDocumentKind kind) => kind switch
    {
        WitsmlDocumentKind.FluidsReport => "Fluids Report",
        WitsmlDocumentKind.Trajectory => "Trajectory",
        WitsmlDocumentKind.WbGeometry => "WbGeometry",
        WitsmlDocumentKind.MudLog => "MudLog",
        WitsmlDocumentKind.Tubular => "Tubular",
        _ => kind.ToString(),
    };
}
