// Stand-in for the Mac Catalyst platform layer (UniformTypeIdentifiers and the ObjCRuntime namespace the client
// imports): the members the MAUI client calls, for a headless run on plain net10.0.
namespace UniformTypeIdentifiers
{
    public static class UTTypes
    {
        public static UTType Folder { get; } = new("public.folder");
    }

    public class UTType
    {
        internal UTType(string identifier) => Identifier = identifier;

        public string Identifier { get; }
    }
}

namespace ObjCRuntime
{
    /// <summary>Program.cs imports ObjCRuntime but calls nothing in it; this keeps the namespace in existence.</summary>
    internal static class Runtime { }
}
