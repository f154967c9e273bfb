// Stand-in for the Mac Catalyst platform layer (Foundation): the members the MAUI client calls, for a headless run
// on plain net10.0.
namespace Foundation;

/// <summary>Exposes a class to Objective-C under a name; with no Objective-C runtime here it marks the class only.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class RegisterAttribute : Attribute
{
    public RegisterAttribute(string name) { }
}

/// <summary>A file URL handed back by the document picker.</summary>
public class NSUrl
{
    NSUrl(string path) => Path = path;

    internal static NSUrl FromFilename(string path) => new(System.IO.Path.GetFullPath(path));

    public string? Path { get; }
}

/// <summary>A UUID; ToString gives the upper-case form Foundation gives.</summary>
public class NSUuid
{
    readonly Guid _value;

    internal NSUuid(Guid value) => _value = value;

    public override string ToString() => _value.ToString().ToUpperInvariant();
}
