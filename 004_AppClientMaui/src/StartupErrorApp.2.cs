/*
 * Shows a fallback application window that describes a startup failure. Error and CrashFile must
 * be set before the window is created, because CreateWindow reads them once. It builds a message
 * from the exception's type and message and appends each inner exception in turn. The message is
 * shown with the crash file path on a scrolling page, along with a button that copies a fuller
 * report.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace App.Client.Maui;

public sealed class StartupErrorApp : Application
{
    public static Exception? Error { get; set; }
    public static string? CrashFile { get; set; }

    protected override Window CreateWindow(IActivationState? activationState)
    {
        // A null Error gives a fixed text. For an InvalidOperationException wrapping an
        // IOException, the message is the outer type name and message, followed by the inner type
        // name and message, each joined by separators.
        var message = Error is null ? global::Resources.StringTable.gR() : Error.GetType().Name + global::Resources.StringTable.gq() + Error.Message;
        // The loop walks the inner-exception chain until it reaches null. Every nested level is
        // listed, not only the first.
        for (var inner = Error?.InnerException; inner is not null; inner = inner.InnerException)
            message += global::Resources.StringTable.gr() + inner.GetType().Name + global::Resources.StringTable.gq() + inner.Message;

        // Interpolating Error uses its ToString, which adds the stack trace to the copied report.
        // A null Error contributes empty text.
        var reportText = $"{message}{global::Resources.StringTable.gS()}{CrashFile ?? global::Resources.StringTable.gs()}{global::Resources.StringTable.gT()}{Error}";
        var copyButton = new Button { Text = global::Resources.StringTable.gt(), HorizontalOptions = LayoutOptions.Start };
        // The handler captures reportText and copyButton. The button label changes only after the
        // clipboard write succeeds.
        copyButton.Clicked += async (_, _) =>
        {
            try
            {
                await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.Default.SetTextAsync(reportText);
                copyButton.Text = global::Resources.StringTable.LookupString6869();
            }
            catch
            {
                // The detailed startup error remains visible even if the clipboard is unavailable.
            }
        };

        var page = new ContentPage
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
                        new Label { Text = global::Resources.StringTable.gU(), FontSize = 22, FontAttributes = FontAttributes.Bold, TextColor = Colors.Black },
                        new Label { Text = global::Resources.StringTable.gu(), TextColor = Colors.Black },
                        new Label { Text = message, TextColor = Color.FromArgb(global::Resources.StringTable.gV()), LineBreakMode = LineBreakMode.WordWrap },
                        new Label { Text = global::Resources.StringTable.gv() + (CrashFile ?? global::Resources.StringTable.gs()), TextColor = Colors.Gray, FontSize = 12 },
                        copyButton
                    }
                }
            }
        };

        // The window opens at a fixed 760 by 520 size, and the scroll view handles content longer
        // than that.
        return new Window(page) { Title = global::Resources.StringTable.gh(), Width = 760, Height = 520 };
    }
}
