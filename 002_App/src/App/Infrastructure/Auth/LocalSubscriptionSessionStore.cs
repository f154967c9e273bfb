using System.Text.Json;
using App.Core.Auth;

namespace App.Infrastructure.Auth;

/// <summary>The signed-in subscription session, as subscription-session.json in the given folder.</summary>
public sealed class LocalSubscriptionSessionStore(string directory)
{
    private readonly string _path = Path.Combine(directory, "subscription-session.json");

    public SubscriptionSession? Load()
    {
        try { return File.Exists(_path) ? JsonSerializer.Deserialize<SubscriptionSession>(File.ReadAllText(_path)) : null; }
        catch (JsonException) { return null; }
    }

    public void Save(SubscriptionSession session)
    {
        Directory.CreateDirectory(directory);
        File.WriteAllText(_path, JsonSerializer.Serialize(session));
    }

    public void Clear() => File.Delete(_path);
}
