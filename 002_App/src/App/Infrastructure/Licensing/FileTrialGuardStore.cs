/*
 * Keeps the trial guard record as a token in a hidden file one level above the data directory.
 * Reads unpack the token, and writes pack it, through the token service.
 */
using App.Core.Data;
using App.Core.Licensing;

namespace App.Infrastructure.Licensing;

/// <summary>
/// Trial durumunu veri klasörünün üst dizinindeki imzalı bir dosyada saklar.
/// </summary>
public class FileTrialGuardStore : ITrialGuardStore
{
    private readonly string _guardPath;
    private readonly TrialGuardTokenService _tokens;

    public FileTrialGuardStore(IDataPathProvider paths, TrialGuardTokenService tokens)
    {
        _tokens = tokens;
        // The file goes in the data directory's parent. For example, data at C:\X\Data gives
        // C:\X\.mtsuite-guard. A root data path has no parent, so the file stays in the data
        // directory itself.
        var root = Directory.GetParent(paths.DataDirectory)?.FullName ?? paths.DataDirectory;
        _guardPath = Path.Combine(root, ".mtsuite-guard");
    }

    protected string GuardPath => _guardPath;

    public virtual bool TryRead(out TrialGuardRecord? record)
    {
        record = null;
        if (!File.Exists(_guardPath))
            return false;

        // A read error or an unpacking failure is reported as "no record" and is not thrown.
        try
        {
            var packed = File.ReadAllText(_guardPath).Trim();
            return _tokens.TryUnpack(packed, out record);
        }
        catch
        {
            return false;
        }
    }

    public virtual void Write(TrialGuardRecord record)
    {
        // Creates the folder first, because WriteAllText fails when it is missing; each write
        // replaces the whole file.
        var dir = Path.GetDirectoryName(_guardPath);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        File.WriteAllText(_guardPath, _tokens.Pack(record));
    }
}
