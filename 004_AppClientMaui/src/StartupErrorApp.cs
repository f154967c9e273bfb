/*
 * Error and CrashFile are static and must be set before the window is created, because
 * CreateWindow reads them once to build a fixed page showing the exception chain, the log location
 * and a copy button.
 */
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui;

// A very small fallback app that shows the error when the real app cannot start.
public sealed class StartupErrorApp : Application
{
    public static Exception? Error { get; set; }
    public static string? CrashFile { get; set; }

    protected override Window CreateWindow(IActivationState? activationState)
    {
        // With no error the page shows "Unknown error."; otherwise it shows the type and message,
        // then one line per inner exception, outermost first.
        var details = Error == null ? "Unknown error." : $"{Error.GetType().Name}: {Error.Message}";
        for (var inner = Error?.InnerException; inner != null; inner = inner.InnerException)
            details += $"{Environment.NewLine}{inner.GetType().Name}: {inner.Message}";
        // The copied text adds the log path and the full exception text, stack trace included, to
        // the short details.
        var report = $"{details}{Environment.NewLine}{Environment.NewLine}Log: {CrashFile ?? "not available"}{Environment.NewLine}{Environment.NewLine}{Error}";
        var copy = new Button { Text = "Copy details", HorizontalOptions = LayoutOptions.Start };
        // Clipboard failures are swallowed, so the button keeps its label; only a successful copy
        // changes it to "Copied".
        copy.Clicked += async (_, _) => { try { await Clipboard.Default.SetTextAsync(report); copy.Text = "Copied"; } catch { } };
        return new Window(new ContentPage
        {
            BackgroundColor = Colors.White,
            Content = new ScrollView
            {
                Content = new VerticalStackLayout
                {
                    Padding = 32,
                    Spacing = 14,
                    Children =
                    {
                        new Label { Text = "VeldaNex could not start", FontSize = 22, FontAttributes = FontAttributes.Bold, TextColor = Colors.Black },
                        new Label { Text = "Send the details below to support@helpdesk.example.", TextColor = Colors.Black },
                        new Label { Text = details, TextColor = Color.FromArgb("#B00020"), LineBreakMode = LineBreakMode.WordWrap },
                        new Label { Text = $"Log: {CrashFile ?? "not available"}", TextColor = Colors.Gray, FontSize = 12 },
                        copy
                    }
                }
            }
        })
        {
            Title = "VeldaNex",
            Width = 760,
            Height = 520
        };
    }
}
