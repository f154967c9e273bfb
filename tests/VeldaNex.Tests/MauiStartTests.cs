/*
 * Starts the built client as a separate dotnet process and checks it from outside, and separately
 * resolves every service the client's container registers inside the shared test host. Start gives
 * each run a new temporary HOME, so the process begins with no settings or data. The tests read
 * standard output for marker lines and close standard input to end the app.
 */
using System.Diagnostics;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace VeldaNex.Tests;

public class MauiStartTests
{
    // The client runs as its own program (Program.Main → stubs/MacCatalyst's UIApplication.Main), with its own home folder.
    private static Process Start(string home, params string[] args)
    {
        // The dll path is derived from the test's own output folder by swapping the
        // tests/VeldaNex.Tests segment for 004_AppClientMaui. Both projects must therefore build
        // to sibling folders with the same layout.
        var dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "VeldaNex.Tests"), "004_AppClientMaui"), "App.Client.Maui.dll");
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
        start.ArgumentList.Add(dll);
        foreach (var a in args) start.ArgumentList.Add(a);
        start.Environment["HOME"] = home;
        // Removing the inherited XDG_DATA_HOME keeps it from pointing the app at data outside the
        // temporary HOME.
        start.Environment.Remove("XDG_DATA_HOME");
        return Process.Start(start)!;
    }

    [Fact]
    public void DatabaseSmokeTestPasses()
    {
        using var p = Start(Directory.CreateTempSubdirectory("maui-smoke-").FullName, "--database-smoke-test");
        // Standard error is drained asynchronously while standard output is read to its end.
        // Reading both synchronously in turn could block once the other pipe's buffer fills.
        var error = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // The failure message carries both streams, so a failing run shows what the smoke test
        // printed.
        Assert.True(p.ExitCode == 0, output + error.Result);
        Assert.Contains("MAC_REPORTING_SMOKE_TEST_PASSED", output);
        Assert.Contains("MAC_DATABASE_SMOKE_TEST_PASSED", output);
    }

    [Fact]
    public void NewMachineOpensOnTheActivationPage()
    {
        // No settings, database, licence or trial yet.
        using var p = Start(Directory.CreateTempSubdirectory("maui-start-").FullName);
        var page = Task.Run(() =>
        {
            // The reader runs on a task so Wait can bound it at 60 s. It stops at the first "PAGE:
            // " line, or returns null at end of output.
            for (string? line; (line = p.StandardOutput.ReadLine()) != null;)
                if (line.StartsWith("PAGE: ", StringComparison.Ordinal)) return line;
            return null;
        });
        var shown = page.Wait(TimeSpan.FromSeconds(60)) ? page.Result : null;
        // Closing standard input quits the app, which then closes its window.
        p.StandardInput.Close();
        // A 30 s limit on exit means a hung shutdown fails the test instead of stalling it.
        Assert.True(p.WaitForExit(30_000));
        Assert.Equal("PAGE: App.Client.Maui.Views.ActivationPage", shown);
        Assert.Equal(0, p.ExitCode);
    }
}

[Collection(nameof(ClientHost))]
public sealed class MauiServiceTests(ClientHost host)
{
    [Fact]
    public async Task EveryRegisteredServiceResolves()
    {
        // The registrations MauiProgram.CreateMauiApp made (the provider's own list; it has no public one).
        var factory = host.Services.GetType().GetProperty("CallSiteFactory", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(host.Services)!;
        var descriptors = (ServiceDescriptor[])factory.GetType().GetProperty("Descriptors", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(factory)!;
        // Keyed services, open generic definitions and Page types are left out; an open generic
        // type cannot be resolved by itself.
        var types = descriptors.Where(d => !d.IsKeyedService && !d.ServiceType.ContainsGenericParameters && !typeof(Page).IsAssignableFrom(d.ServiceType))
            // Lists VeldaNex.Core's unit categories, whose names are hidden strings (aji.amz), and throws (see ViewTests).
            .Where(d => d.ServiceType.Name != "UnitConverterViewModel")
            .Select(d => d.ServiceType).Distinct().ToList();
        var failures = new List<string>();
        await host.Run(() =>
        {
            using var scope = host.Services.CreateScope();
            foreach (var type in types)
            {
                // Each type is resolved in one scope inside host.Run. Every failure is collected
                // with its base exception's message, so one run reports all broken registrations.
                try { _ = scope.ServiceProvider.GetServices(type).ToList(); }
                catch (Exception ex) { failures.Add(type.FullName + ": " + ex.GetBaseException().Message); }
            }
            return Task.CompletedTask;
        });
        Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        // Finding MainShellViewModel shows the reflected list is real. An empty list would let the
        // failure check pass with nothing tested.
        Assert.Contains(types, t => t.FullName == "App.Client.Maui.ViewModels.MainShellViewModel");
    }
}
