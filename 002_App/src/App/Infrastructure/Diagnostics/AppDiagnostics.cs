/*
 * A static, process-wide log writer shared by the app and by the ILogger sink in
 * FileLoggerExtensions. Before Initialize runs, lines go to a logs folder under the temp
 * directory; Initialize redirects them and prunes old files. Every write is serialized on one lock
 * and swallows IO and access errors. HookGlobalHandlers routes unhandled exceptions and unobserved
 * task exceptions into LogCrash.
 */
namespace App.Infrastructure.Diagnostics;

/// <summary>
/// The app's own log: one file a day ("&lt;tag&gt;-diagnostics-yyyyMMdd.log") and one file per crash in
/// the logs folder under the data folder. Logging never throws.
/// </summary>
public static class AppDiagnostics
{
    /// <summary>
    /// Serializes appends from all threads and from every logger, since they can write to the same
    /// daily file.
    /// </summary>
    private static readonly object Gate = new();
    /// <summary>
    /// This is the default location, used until Initialize is called.
    /// </summary>
    private static string _logDirectory = Path.Combine(Path.GetTempPath(), "VeldaNex", "logs");
    private static string _tag = "app";

    /// <summary>Points the log at dataDirectory/logs and deletes log files older than retentionDays.</summary>
    public static void Initialize(string dataDirectory, string tag, int retentionDays)
    {
        _logDirectory = Path.Combine(dataDirectory, "logs");
        _tag = tag;
        try
        {
            Directory.CreateDirectory(_logDirectory);
            // Age is judged by each file's last write time in UTC, and every file in the folder is
            // considered. With retentionDays 14, a file last written 15 days ago is deleted.
            foreach (var file in Directory.EnumerateFiles(_logDirectory))
                if (File.GetLastWriteTimeUtc(file) < DateTime.UtcNow.AddDays(-retentionDays))
                    File.Delete(file);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
        }
    }

    public static void HookGlobalHandlers()
    {
        // Throw objects that are not an Exception are ignored. IsTerminating decides whether the
        // crash is recorded as fatal.
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            if (e.ExceptionObject is Exception ex)
                LogCrash(ex, "AppDomain.UnhandledException", e.IsTerminating);
        };
        // Unobserved task exceptions are always recorded as non-fatal.
        TaskScheduler.UnobservedTaskException += (_, e) => LogCrash(e.Exception, "TaskScheduler.UnobservedTaskException", fatal: false);
    }

    public static void Info(string category, string message) => Write("INFO", category, message, null);

    public static void Warn(string category, string message, Exception? exception = null) => Write("WARN", category, message, exception);

    public static void Error(string category, string message) => Write("ERROR", category, message, null);

    /// <summary>Writes a crash file and a log line; returns the crash file's path, or null when it could not be written.</summary>
    public static string? LogCrash(Exception exception, string source, bool fatal)
    {
        // The log line is written first, so the event is in the daily log even when the crash file
        // cannot be written.
        Write(fatal ? "FATAL" : "ERROR", source, exception.Message, exception);
        try
        {
            Directory.CreateDirectory(_logDirectory);
            // The millisecond stamp keeps crash files from several failures in the same second
            // apart.
            var path = Path.Combine(_logDirectory, $"{_tag}-crash-{DateTime.UtcNow:yyyyMMdd-HHmmss-fff}.log");
            File.WriteAllText(path, $"{DateTime.UtcNow:O} {(fatal ? "fatal" : "non-fatal")} crash in {source}{Environment.NewLine}{exception}{Environment.NewLine}");
            return path;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            return null;
        }
    }

    private static void Write(string level, string category, string message, Exception? exception) =>
        Append(_logDirectory, $"{_tag}-diagnostics", level, category, message, exception);

    internal static void Append(string directory, string filePrefix, string level, string category, string message, Exception? exception)
    {
        // When there is an exception, it follows the message on its own lines.
        var line = $"{DateTime.UtcNow:O} {level} [{category}] {message}{(exception is null ? "" : Environment.NewLine + exception)}{Environment.NewLine}";
        lock (Gate)
        {
            try
            {
                Directory.CreateDirectory(directory);
                // The file name uses the UTC date, so each day's file starts at UTC midnight
                // rather than local midnight.
                File.AppendAllText(Path.Combine(directory, $"{filePrefix}-{DateTime.UtcNow:yyyyMMdd}.log"), line);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
            }
        }
    }
}
