/*
 * Unwraps nested TargetInvocationException layers until it reaches an exception of another type,
 * or a wrapper with no inner exception, and returns that exception's message.
 */
using System.Reflection;

namespace VeldaNex.Core.Interop;

/// <summary>
/// Strips reflection wrappers so dialogs show the plain message an action
/// threw instead of System.Reflection.TargetInvocationException chrome.
/// </summary>
public static class ExceptionMessages
{
    public static string Describe(Exception ex)
    {
        var current = ex;
        while (current is TargetInvocationException && current.InnerException != null)
            current = current.InnerException;
        return current?.Message ?? ex.Message;
    }
}
