using System.Diagnostics;
using System.IO.Compression;
using System.Security.Cryptography;
using App.Shared.Trials;

namespace VeldaNex.Tests;

public class UpdaterTests
{
    // The updater runs as its own program, the way the app starts it.
    private static (int Code, string Updates) RunUpdater(string home, params string[] args)
    {
        var dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "VeldaNex.Tests"), "007_App"), "VeldaNex.Updater.dll");
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(dll);
        foreach (var a in args) start.ArgumentList.Add(a);
        start.Environment["XDG_DATA_HOME"] = home;
        using var p = Process.Start(start)!;
        p.WaitForExit();
        return (p.ExitCode, Path.Combine(home, "VeldaNex", "updates"));
    }

    private static (string Root, string Zip, string Target, string Launch, string Marker, int Pid) Setup()
    {
        var root = Directory.CreateTempSubdirectory("upd-").FullName;
        var target = Directory.CreateDirectory(Path.Combine(root, "app")).FullName;
        File.WriteAllText(Path.Combine(target, "data.txt"), "old");
        var zip = Path.Combine(root, "update.zip");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            foreach (var (name, text) in new[] { ("data.txt", "new"), ("lib/added.txt", "added") })
            {
                using var w = new StreamWriter(archive.CreateEntry(name).Open());
                w.Write(text);
            }
        }
        var marker = Path.Combine(root, "launched");
        var launch = Path.Combine(root, "launch.sh");
        File.WriteAllText(launch, $"#!/bin/sh\necho yes > '{marker}'\n");
        File.SetUnixFileMode(launch, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        using var gone = Process.Start("true")!;
        gone.WaitForExit();
        return (root, zip, target, launch, marker, gone.Id);
    }

    private static void WaitFor(string file)
    {
        for (var i = 0; i < 50 && !File.Exists(file); i++) Thread.Sleep(100);
    }

    [Fact]
    public void Applies_zip_to_target_and_launches_program()
    {
        var s = Setup();
        var sha = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(s.Zip)));
        var (code, _) = RunUpdater(s.Root, "--wait-pid", s.Pid.ToString(), "--zip", s.Zip, "--target", s.Target, "--launch", s.Launch, "--sha256", sha);
        Assert.Equal(0, code);
        Assert.Equal("new", File.ReadAllText(Path.Combine(s.Target, "data.txt")));
        Assert.Equal("added", File.ReadAllText(Path.Combine(s.Target, "lib", "added.txt")));
        Assert.False(File.Exists(s.Zip));
        WaitFor(s.Marker);
        Assert.True(File.Exists(s.Marker));
    }

    [Fact]
    public void Missing_arguments_exit_2_and_still_relaunch()
    {
        var s = Setup();
        var (code, updates) = RunUpdater(s.Root, "--zip", s.Zip, "--launch", s.Launch);
        Assert.Equal(2, code);
        Assert.True(File.Exists(Path.Combine(updates, "failed.json")));
        WaitFor(s.Marker);
        Assert.True(File.Exists(s.Marker));
    }

    [Fact]
    public void Hash_mismatch_exits_3_and_leaves_target_alone()
    {
        var s = Setup();
        var (code, _) = RunUpdater(s.Root, "--wait-pid", s.Pid.ToString(), "--zip", s.Zip, "--target", s.Target, "--launch", s.Launch, "--sha256", new string('0', 64));
        Assert.Equal(3, code);
        Assert.Equal("old", File.ReadAllText(Path.Combine(s.Target, "data.txt")));
    }
}

public class TrialOfferTokenTests
{
    private static readonly DateTime Started = new(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private static readonly DateTime Shown = Started.AddDays(23);

    [Fact]
    public void Created_token_validates_for_its_device_within_window()
    {
        var token = TrialOfferToken.Create(new TrialOfferClaim("dev-1", Started, Shown));
        Assert.True(TrialOfferToken.TryValidate(token, "dev-1", Shown.AddHours(2), out var claim, out var error), error);
        Assert.Equal("dev-1", claim!.DeviceHash);
        Assert.Equal(Shown, claim.OfferShownAtUtc);
    }

    [Fact]
    public void Token_is_refused_for_other_device_tampering_and_outside_window()
    {
        var token = TrialOfferToken.Create(new TrialOfferClaim("dev-1", Started, Shown));
        Assert.False(TrialOfferToken.TryValidate(token, "dev-2", Shown, out _, out var error));
        Assert.Contains("device", error);
        Assert.False(TrialOfferToken.TryValidate(token, "dev-1", Shown.AddHours(26), out _, out error));
        Assert.Contains("expired", error);
        Assert.False(TrialOfferToken.TryValidate(token, "dev-1", Shown.AddHours(-2), out _, out _));
        var early = TrialOfferToken.Create(new TrialOfferClaim("dev-1", Started, Started.AddDays(5)));
        Assert.False(TrialOfferToken.TryValidate(early, "dev-1", Started.AddDays(5), out _, out _));
        Assert.False(TrialOfferToken.TryValidate(token[..^1] + (token[^1] == '0' ? '1' : '0'), "dev-1", Shown, out _, out error));
        Assert.Equal("invalid trial-offer token", error);
    }
}
