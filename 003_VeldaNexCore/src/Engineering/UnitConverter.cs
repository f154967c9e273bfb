/*
 * UnitConverter maps each Category to a display name and to the unit strings allowed in it.
 * Convert checks both units against that list and then hands the arithmetic to
 * DisplayUnits.Convert under a category key, so a unit that is absent from Units cannot be
 * converted.
 */
namespace VeldaNex.Core.Engineering;

/// <summary>
/// Unit conversion for drill-site entry fields. Every conversion is from-to explicit
/// (never assumes the stored unit), and both units must belong to the category.
/// </summary>
public static class UnitConverter
{
    public enum Category
    {
        Length, PipeDiameter, FluidVolume, Velocity, LiquidFlowRate, Pressure, MudWeight, Temperature, Rop, YieldPoint,
    }

    /// <summary>
    /// Enum.GetValues runs once, and AllCategories returns this same instance in declaration order
    /// on every call.
    /// </summary>
    private static readonly IReadOnlyList<Category> CategoryValues = Enum.GetValues<Category>();

    public static IReadOnlyList<Category> AllCategories => CategoryValues;

    /// <summary>
    /// The default arm returns the enum's own name for an undeclared value, such as a cast integer.
    /// </summary>
    public static string CategoryName(Category c) => c switch
    {
        Category.Length => aji.amz.aDU(),
        Category.PipeDiameter => aji.amz.aDu(),
        Category.FluidVolume => aji.amz.Kj(),
        Category.Velocity => aji.amz.KD(),
        Category.LiquidFlowRate => aji.amz.aDV(),
        Category.Pressure => aji.amz.Dh(),
        Category.MudWeight => aji.amz.aDv(),
        Category.Temperature => aji.amz.bQ(),
        Category.Rop => aji.amz.aDW(),
        Category.YieldPoint => aji.amz.KW(),
        _ => c.ToString(),
    };

    /// <summary>
    /// Some unit strings appear in two categories (Length with PipeDiameter, Velocity with Rop,
    /// Pressure with YieldPoint), so a unit string alone does not identify a category; an
    /// undeclared value gets a one-element list.
    /// </summary>
    public static IReadOnlyList<string> Units(Category c) => c switch
    {
        Category.Length => [aji.amz.kK(), aji.amz.kk(), aji.amz.kL()],
        Category.PipeDiameter => [aji.amz.kL(), aji.amz.kN(), aji.amz.kn()],
        Category.FluidVolume => [aji.amz.kR(), aji.amz.kr(), aji.amz.kS(), aji.amz.ks(), aji.amz.kT()],
        Category.Velocity => [aji.amz.Lb(), aji.amz.LC(), aji.amz.Lc(), aji.amz.LD()],
        Category.LiquidFlowRate => [aji.amz.Lf(), aji.amz.LG(), aji.amz.Lg(), aji.amz.Lh(), aji.amz.LH()],
        Category.Pressure => [aji.amz.LS(), aji.amz.Ls(), aji.amz.LT(), aji.amz.Lt()],
        Category.MudWeight => [aji.amz.ln(), aji.amz.cI(), aji.amz.lO(), aji.amz.lP()],
        Category.Temperature => [aji.amz.lp(), aji.amz.lQ(), aji.amz.Bx()],
        Category.Rop => [aji.amz.Ld(), aji.amz.LE(), aji.amz.Lb()],
        Category.YieldPoint => [aji.amz.Lw(), aji.amz.LX(), aji.amz.Ls()],
        _ => [aji.amz.MQ()],
    };

    public static double Convert(Category category, double value, string fromUnit, string toUnit)
    {
        System.String canonicalCategory;
        // This key can differ from CategoryName's text: Length, PipeDiameter, LiquidFlowRate,
        // MudWeight and Rop use other members here. An undeclared enum value throws before any
        // unit check.
        canonicalCategory = category switch
        {
            Category.Length => aji.amz.fj(),
            Category.PipeDiameter => aji.amz.Ke(),
            Category.FluidVolume => aji.amz.Kj(),
            Category.Velocity => aji.amz.KD(),
            Category.LiquidFlowRate => aji.amz.KN(),
            Category.Pressure => aji.amz.Dh(),
            Category.MudWeight => aji.amz.KT(),
            Category.Temperature => aji.amz.bQ(),
            Category.Rop => aji.amz.DB(),
            Category.YieldPoint => aji.amz.KW(),
            _ => throw new System.ArgumentOutOfRangeException(aji.amz.aDw()),
        };

        // Matching is exact and case-sensitive through the default string comparer, and identical
        // from and to units still pass through to DisplayUnits.
        if (!Units(category).Contains(fromUnit) || !Units(category).Contains(toUnit))
        {
            // The message carries the category key and both unit strings as given.
            throw new System.ArgumentException(
                aji.amz.aDX() + canonicalCategory + aji.amz.aDx() + fromUnit + aji.amz.aDY() + toUnit + aji.amz.CR());
        }
        return DisplayUnits.Convert(value, canonicalCategory, fromUnit, toUnit);
    }
}
