namespace App.Client.Maui.Services;

/// <summary>
/// Holds an exclusive file lock for the app data directory. A second VeldaNex launch
/// cannot acquire the lock until this process exits.
/// </summary>
public sealed class SingleInstanceGuard : IDisposable
{
    private FileStream? _lockStream;

    /// <summary>
    /// With FileShare.None a second open throws IOException, which returns false. Any other failure
    /// returns true without holding a lock.
    /// </summary>
    public bool TryAcquire(string dataDirectory)
    {
        try
        {
            Directory.CreateDirectory(dataDirectory);
            var path = Path.Combine(dataDirectory, ".soldevan.instance.lock");
            // The lock lasts only while this stream stays open; Dispose releases it.
            _lockStream = new FileStream(
                path,
                FileMode.OpenOrCreate,
                FileAccess.ReadWrite,
                FileShare.None);
            return true;
        }
        catch (IOException)
        {
            return false;
        }
        catch
        {
            // Fail open: do not block startup if we cannot create the lock (read-only volume, etc.).
            return true;
        }
    }

    public void Dispose()
    {
        try
        {
            _lockStream?.Dispose();
        }
        catch
        {
            // Ignore unlock errors on shutdown.
        }

        _lockStream = null;
    }
}
