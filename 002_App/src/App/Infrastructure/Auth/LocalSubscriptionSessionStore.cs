using App.Core.Auth;
using App.Infrastructure.Licensing;

namespace App.Infrastructure.Auth;

/// <summary>
/// The signed-in subscription session, as subscription-session.json in the given folder. It is sealed like
/// the trial guard, so an edited or hand-written file loads as no session.
/// </summary>
public sealed class LocalSubscriptionSessionStore
{
    private readonly string _directory;
    private readonly string _path;
    private readonly TrialGuardTokenService _tokens = new();

    public LocalSubscriptionSessionStore(string directory)
    {
        _directory = directory;
        _path = Path.Combine(directory, "subscription-session.json");
    }

    public SubscriptionSession? Load()
    {
        if (!File.Exists(_path))
            return null;

        return _tokens.TryUnpack(File.ReadAllText(_path).Trim(), out SubscriptionSession? session) ? session : null;
    }

    public void Save(SubscriptionSession session)
    {
        Directory.CreateDirectory(_directory);
        File.WriteAllText(_path, _tokens.Pack(session));
    }

    public void Clear()
    {
        File.Delete(_path);
    }
}
