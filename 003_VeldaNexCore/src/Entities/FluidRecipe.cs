/*
 * Describes a drilling fluid recipe and supplies six sample recipes. DefaultRecipes builds a fresh
 * list on each call, so changing the list or its items does not affect later calls.
 */
namespace VeldaNex.Core.Entities;

/// <summary>
/// Fluid recipe with mud type, base mud weight, oil/water split and salinity.
/// </summary>
public sealed class FluidRecipe
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// MudType is a string seeded from FluidMudType constants, so any text can be assigned and
    /// nothing limits it to those values.
    /// </summary>
    public string MudType { get; set; } = FluidMudType.WBM;
    public decimal? BaseMwPpg { get; set; }
    /// <summary>
    /// Oil and water percentages are not checked to sum to 100. The sample OBM sets 75 and 25,
    /// while the other samples leave both null.
    /// </summary>
    public decimal? OilPercent { get; set; }
    public decimal? WaterPercent { get; set; }
    public decimal? SalinityPpm { get; set; }
    public string Notes { get; set; }

    /// <summary>Built-in sample recipes.</summary>
    public static List<FluidRecipe> DefaultRecipes() =>
    [
        new FluidRecipe { Id = 1, Name = "WBM 9.0 ppg", MudType = FluidMudType.WBM, BaseMwPpg = 9.0m },
        new FluidRecipe { Id = 2, Name = "WBM-Inhibitive 9.5 ppg", MudType = FluidMudType.WBM, BaseMwPpg = 9.5m, SalinityPpm = 120000 },
        new FluidRecipe { Id = 3, Name = "WBM-EP 9.2 ppg", MudType = FluidMudType.WBM, BaseMwPpg = 9.2m, SalinityPpm = 180000, Notes = "Sample recipe — tune to product formulation." },
        new FluidRecipe { Id = 4, Name = "WBM-EP 11.0 ppg", MudType = FluidMudType.WBM, BaseMwPpg = 11.0m, SalinityPpm = 350000, Notes = "Sample saturated-salt recipe." },
        new FluidRecipe { Id = 5, Name = "OBM 75/25", MudType = FluidMudType.Obm, BaseMwPpg = 10.5m, OilPercent = 75, WaterPercent = 25 },
        new FluidRecipe { Id = 6, Name = "Brine 10.5 ppg", MudType = FluidMudType.Brine, BaseMwPpg = 10.5m, Notes = "Clear completion brine (no solids)." }
    ];
}
