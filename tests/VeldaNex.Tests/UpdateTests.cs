using System.Diagnostics;
using System.IO.Compression;
using System.Text;

namespace VeldaNex.Tests;

public class UpdateTests(StandInServer server) : IClassFixture<StandInServer>
{
    [Fact]
    public async Task Client_from_its_build_output_applies_a_published_release_through_the_shipped_updater_and_relaunches()
    {
        // An install made of the client's own build output, and a home whose settings point at the stand-in server.
        var root = Directory.CreateTempSubdirectory("ota-app-").FullName;
        var output = AppContext.BaseDirectory.Replace(Path.Combine("tests", "VeldaNex.Tests"), "004_AppClientMaui");
        var app = Path.Combine(root, "app");
        foreach (var file in Directory.EnumerateFiles(output, "*", SearchOption.AllDirectories))
        {
            var copy = Path.Combine(app, Path.GetRelativePath(output, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy)!);
            File.Copy(file, copy);
        }
        var home = Path.Combine(root, "home");
        var data = Directory.CreateDirectory(Path.Combine(home, "Library", "Application Support", "VeldaNex", "data")).FullName;
        File.WriteAllText(Path.Combine(data, "settings.json"), $$"""
            {"CurrencySymbol":"$","CurrencyFormat":"0.00","Language":"en","ApiBaseUrl":"{{server.Url}}","EnableCloudSync":false,"CheckForUpdates":true}
            """);

        var package = new MemoryStream();
        using (var zip = new ZipArchive(package, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(zip.CreateEntry("update-applied.txt").Open())) writer.Write("new build");
        var tag = $"v{typeof(App.Client.Maui.MauiProgram).Assembly.GetName().Version!.Major + 1}.0.0";
        (await server.Http.PostAsync($"test/releases?tag={tag}", new ByteArrayContent(package.ToArray()))).EnsureSuccessStatusCode();

        var start = new ProcessStartInfo(Path.Combine(app, "App.Client.Maui")) { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = app };
        start.Environment["HOME"] = home;
        start.Environment["XDG_DATA_HOME"] = Path.Combine(home, "share");
        var pages = new StringBuilder();
        using var client = Process.Start(start)!;
        client.OutputDataReceived += (_, e) => { lock (pages) pages.AppendLine(e.Data); };
        client.BeginOutputReadLine();
        try
        {
            // The first check runs 8 s after start; the app quits, the updater applies the zip and starts the app again,
            // which shows its first page on the same console.
            var applied = Path.Combine(app, "update-applied.txt");
            for (var i = 0; i < 600 && !(File.Exists(applied) && Count(pages, "PAGE: ") >= 2); i++) await Task.Delay(100);

            Assert.True(client.HasExited);
            Assert.Equal("new build", File.ReadAllText(applied));
            Assert.Equal(2, Count(pages, "PAGE: "));
            var log = File.ReadAllText(Path.Combine(home, "share", "VeldaNex", "updates", "updater.log"));
            Assert.Contains($"Updater started for {tag} -> {app}", log);
            Assert.Contains($"Update {tag} applied.", log);
        }
        finally
        {
            // Closing standard input ends the relaunched app too.
            client.StandardInput.Close();
            if (!client.HasExited) client.Kill(true);
        }
    }

    private static int Count(StringBuilder text, string value)
    {
        lock (text) return text.ToString().Split(value).Length - 1;
    }
}
