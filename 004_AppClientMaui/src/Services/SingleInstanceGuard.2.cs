/*
 * Limits the app to one running instance by keeping instance.lock in the data directory open
 * without sharing for this object's lifetime; Dispose closes it.
 */
namespace App.Client.Maui.Services;

/// <summary>
/// 单实例锁。首实例在数据目录中获取一个持久化排他锁文件；在锁被占用（IOException）时发现重复实例。
/// </summary>
public sealed class SingleInstanceGuard : IDisposable
{
    private System.IO.FileStream? lockStream;

    /// <summary>尝试获取锁文件。成功且是首实例时返回 true；锁被其他进程占用时返回 false。</summary>
    public bool TryAcquire(string dataDirectory)
    {
        try
        {
            System.IO.Directory.CreateDirectory(dataDirectory);
            var path = System.IO.Path.Combine(dataDirectory, "instance.lock");
            // FileShare.None makes another process's open fail with IOException while this stream
            // stays open, and OpenOrCreate means a file left from an earlier run does not block on
            // its own.
            lockStream = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
            return true;
        }
        catch (System.IO.IOException)
        {
            // 另一个实例已持有锁 — 这是一个重复实例。
            return false;
        }
        catch
        {
            // 保守操作：如果我们无法确定，允许启动（例如，没有文件系统权限）。
            return true;
        }
    }

    public void Dispose()
    {
        try
        {
            // Errors while closing are swallowed, and the field is cleared either way.
            lockStream?.Dispose();
        }
        catch
        {
        }
        lockStream = null;
    }
}
