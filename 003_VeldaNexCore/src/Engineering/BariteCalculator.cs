/*
 * Gives barite sacks to weight up a mud volume, or water barrels to dilute it. Moves in the wrong
 * direction, or outside the water–barite density range, return 0.
 */
namespace VeldaNex.Core.Engineering;

/// <summary>Pure weighting-material chemistry (barite 35 ppg, water 8.33 ppg).</summary>
public static class BariteCalculator
{
    public const double BaritePpg = 35.0;
    public const double WaterPpg = 8.33;

    public static double SacksToRaiseMw(double currentBbl, double currentPpg, double targetPpg)
    {
        if (targetPpg <= currentPpg || currentBbl <= 0 || targetPpg >= BaritePpg) return 0;
        // 100 bbl raised from 10 to 12 ppg needs 100*14.7*2/23 ≈ 127.8 sacks.
        return currentBbl * 14.7 * (targetPpg - currentPpg) / (BaritePpg - targetPpg);
    }

    public static double DilutionWaterBbl(double currentBbl, double currentPpg, double targetPpg)
    {
        if (targetPpg >= currentPpg || currentBbl <= 0 || targetPpg <= WaterPpg) return 0;
        return currentBbl * (currentPpg - targetPpg) / (targetPpg - WaterPpg);
    }
}
