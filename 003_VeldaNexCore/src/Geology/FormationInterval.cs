/*
 * Holds one formation interval's depth range and lithology; DisplayName resolves the code, or the
 * description when the code is null.
 */
namespace VeldaNex.Core.Geology;

public sealed class FormationInterval
{
    public decimal? TopMdFt { get; set; }
    public decimal? BottomMdFt { get; set; }
    public string LithologyCode { get; set; }
    public string Description { get; set; }

    public string DisplayName => LithologyCatalog.DisplayName(LithologyCode ?? Description);
}
