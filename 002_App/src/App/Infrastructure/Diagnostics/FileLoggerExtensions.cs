/*
 * Adds an ILogger provider whose loggers pass each enabled entry to AppDiagnostics.Append. Entries
 * therefore share its lock, its line format and its daily file naming, but under their own tag.
 * The provider holds no resources and creates a new logger per category, and scopes are not
 * supported.
 */
using Microsoft.Extensions.Logging;

namespace App.Infrastructure.Diagnostics;

/// <summary>
/// An ILogger sink writing "&lt;tag&gt;-yyyyMMdd.log" into dataDirectory/logs, beside AppDiagnostics' file.
/// </summary>
public static class FileLoggerExtensions
{
    public static ILoggingBuilder AddSoldeVanFileLogger(this ILoggingBuilder builder, string dataDirectory, string tag, LogLevel minimumLevel)
    {
        builder.AddProvider(new FileLoggerProvider(Path.Combine(dataDirectory, "logs"), tag, minimumLevel));
        return builder;
    }

    private sealed class FileLoggerProvider(string directory, string tag, LogLevel minimumLevel) : ILoggerProvider
    {
        public ILogger CreateLogger(string categoryName) => new FileLogger(directory, tag, minimumLevel, categoryName);

        public void Dispose()
        {
        }

        private sealed class FileLogger(string directory, string tag, LogLevel minimumLevel, string category) : ILogger
        {
            public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

            /// <summary>
            /// LogLevel.None never logs, even when the minimum level is None.
            /// </summary>
            public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None && logLevel >= minimumLevel;

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
            {
                // The level name is upper-cased, so Warning becomes WARNING, and the formatter
                // produces the message text.
                if (IsEnabled(logLevel))
                    AppDiagnostics.Append(directory, tag, logLevel.ToString().ToUpperInvariant(), category, formatter(state, exception), exception);
            }
        }
    }
}
