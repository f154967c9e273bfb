// Stand-in for the hidden-string accessor class App.Shared.L, which the repo calls but does not hold.
// It decodes nothing and holds no text: each accessor returns its own qualified name (DESIGN.md "Hidden strings").
namespace App.Shared;

public static class L
{
    public static string aT() => "App.Shared.L.aT";
    public static string at() => "App.Shared.L.at";
    public static string aU() => "App.Shared.L.aU";
    public static string au() => "App.Shared.L.au";
    public static string aV() => "App.Shared.L.aV";
    public static string i() => "App.Shared.L.i";
}
