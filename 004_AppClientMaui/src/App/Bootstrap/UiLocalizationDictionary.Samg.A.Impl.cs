/*
 * Builds a new string-to-string table for one culture code. It starts from a fixed set of default
 * entries. When the code is one of four known cultures, that culture's array overwrites the
 * defaults position by position. Every code, known or not, then gets a handful of
 * culture-dependent entries. Culture tests use == on strings, so they are ordinal and
 * case-sensitive, and a null or unmatched code falls through every branch to the defaults and
 * fallback values. Each call allocates a dictionary that the caller owns, so changing it leaves
 * later results untouched.
 */
using Resources;

namespace App.Bootstrap;

/// <summary>
/// Holds no fields; each BuildDictionary call starts from scratch.
/// </summary>
internal static class TranslationTables
{
    /// <summary>
    /// 기본값으로 채운 사전을 만든 뒤, 문화권별 값으로 같은 순서대로 덮어쓰고 문화권별 보조 항목을 넣음.
    /// </summary>
    public static Dictionary<string, string> BuildDictionary(string cul)
    {
        // Indexer-style initializers set rather than add. If two key calls returned the same
        // string, the table would keep one entry with the later value, and every position after it
        // in the overwrite below would shift by one.
        var d = new Dictionary<string, string>
        {
            [StringTable.Sj()] = StringTable.arA(),
            [StringTable.SK()] = StringTable.ara(),
            [StringTable.SL()] = StringTable.arB(),
            [StringTable.arb()] = StringTable.ef(),
            [StringTable.arC()] = StringTable.arc(),
            [StringTable.arD()] = StringTable.ard(),
            [StringTable.arE()] = StringTable.are(),
            [StringTable.arF()] = StringTable.arf(),
            [StringTable.arG()] = StringTable.arg(),
            [StringTable.arH()] = StringTable.arh(),
            [StringTable.arI()] = StringTable.ari(),
            [StringTable.arJ()] = StringTable.arj(),
            [StringTable.arK()] = StringTable.ark(),
            [StringTable.arL()] = StringTable.arl(),
            [StringTable.arM()] = StringTable.arm(),
            [StringTable.arN()] = StringTable.arn(),
            [StringTable.arO()] = StringTable.aro(),
            [StringTable.arP()] = StringTable.arp(),
            [StringTable.arQ()] = StringTable.arq(),
            [StringTable.arR()] = StringTable.arr(),
            [StringTable.arS()] = StringTable.ars(),
        };

        // Each culture array must list its values in the same order as the defaults above and hold
        // at least as many entries as the dictionary has keys. Each array here has 21 entries,
        // matching the 21 defaults. Position 4 is the same arX() call for English and Korean, so
        // both cultures share that value.
        string[]? vals = cul == UiLocalizationDictionary.CultureEn
            ? new[]
            {
                StringTable.arV(), StringTable.arv(), StringTable.arW(), StringTable.arw(), StringTable.arX(),
                StringTable.arx(), StringTable.arY(), StringTable.ary(), StringTable.arZ(), StringTable.arz(),
                StringTable.aSA(), StringTable.aSa(), StringTable.aSB(), StringTable.aSb(), StringTable.aSC(),
                StringTable.aSc(), StringTable.aSD(), StringTable.aSd(), StringTable.aSE(), StringTable.aSe(),
                StringTable.aSF(),
            }
            : cul == UiLocalizationDictionary.CultureKo
                ? new[]
                {
                    StringTable.aSf(), StringTable.aSG(), StringTable.aSg(), StringTable.aSH(), StringTable.arX(),
                    StringTable.aSh(), StringTable.aSI(), StringTable.aSi(), StringTable.aSJ(), StringTable.aSj(),
                    StringTable.aSK(), StringTable.aSk(), StringTable.aSL(), StringTable.aSl(), StringTable.aSM(),
                    StringTable.aSm(), StringTable.aSN(), StringTable.aSn(), StringTable.aSO(), StringTable.aSo(),
                    StringTable.aSP(),
                }
                : cul == UiLocalizationDictionary.CultureUr
                    ? new[]
                    {
                        StringTable.aSp(), StringTable.aSQ(), StringTable.aSq(), StringTable.aSR(), StringTable.aSr(),
                        StringTable.aSS(), StringTable.aSs(), StringTable.aST(), StringTable.aSt(), StringTable.aSU(),
                        StringTable.aSu(), StringTable.aSV(), StringTable.aSv(), StringTable.aSW(), StringTable.aSw(),
                        StringTable.aSX(), StringTable.aSx(), StringTable.aSY(), StringTable.aSy(), StringTable.aSZ(),
                        StringTable.aSz(),
                    }
                    : cul == UiLocalizationDictionary.CultureAr
                        ? new[]
                        {
                            StringTable.asA(), StringTable.asa(), StringTable.asB(), StringTable.asb(), StringTable.asC(),
                            StringTable.asc(), StringTable.asD(), StringTable.asd(), StringTable.asE(), StringTable.ase(),
                            StringTable.asF(), StringTable.asf(), StringTable.asG(), StringTable.asg(), StringTable.asH(),
                            StringTable.ash(), StringTable.asI(), StringTable.asi(), StringTable.asJ(), StringTable.asj(),
                            StringTable.asK(),
                        }
                        : null;

        // A null array means the code is not one of the four cultures, and the defaults are left
        // as they are.
        if (vals != null)
        {
            // The key collection has no indexer, so the snapshot gives positional access. Pairing
            // keys[i] with vals[i] assumes the keys enumerate in the order they were inserted.
            var keys = d.Keys.ToArray();
            // For Korean, keys[0] (the Sj() key) gets aSf() and keys[20] (the arS() key) gets
            // aSP(). A shorter array would throw IndexOutOfRangeException, and a longer one leaves
            // its extra values unused.
            for (var i = 0; i < keys.Length; i++)
                d[keys[i]] = vals[i];
        }

        // Unlike the positional overwrite, this choice and the ones after it give unmatched codes
        // an explicit fallback pair, so these keys always receive a value chosen here.
        var sa
            = cul == UiLocalizationDictionary.CultureEn
                ? (Idle: StringTable.ask(), Cap: StringTable.asL())
                : cul == UiLocalizationDictionary.CultureKo
                    ? (Idle: StringTable.asl(), Cap: StringTable.asM())
                    : cul == UiLocalizationDictionary.CultureUr
                        ? (Idle: StringTable.asm(), Cap: StringTable.asN())
                        : cul == UiLocalizationDictionary.CultureAr
                            ? (Idle: StringTable.asn(), Cap: StringTable.asO())
                            : (Idle: StringTable.aso(), Cap: StringTable.asP());

        // These assignments run after the loop, so if a key here also appears among the defaults,
        // the value chosen here replaces it.
        d[StringTable.asp()] = sa.Idle;
        d[StringTable.asQ()] = sa.Cap;

        // Same five-way choice for a single entry; the last branch serves any other code, null
        // included.
        d[StringTable.asT()] = cul == UiLocalizationDictionary.CultureEn
            ? StringTable.asq()
            : cul == UiLocalizationDictionary.CultureKo
                ? StringTable.asR()
                : cul == UiLocalizationDictionary.CultureUr
                    ? StringTable.asr()
                    : cul == UiLocalizationDictionary.CultureAr
                        ? StringTable.asS()
                        : StringTable.ass();

        // Another single-entry choice with its own fallback value for unmatched codes.
        d[StringTable.asW()] = cul == UiLocalizationDictionary.CultureEn
            ? StringTable.ast()
            : cul == UiLocalizationDictionary.CultureKo
                ? StringTable.asU()
                : cul == UiLocalizationDictionary.CultureUr
                    ? StringTable.asu()
                    : cul == UiLocalizationDictionary.CultureAr
                        ? StringTable.asV()
                        : StringTable.asv();

        // The three values are chosen together so one culture's set cannot mix with another's. The
        // fallback reuses asx(), the same third value as English.
        var triple
            = cul == UiLocalizationDictionary.CultureEn
                ? (StringTable.asw(), StringTable.asX(), StringTable.asx())
                : cul == UiLocalizationDictionary.CultureKo
                    ? (StringTable.asY(), StringTable.asy(), StringTable.asZ())
                    : cul == UiLocalizationDictionary.CultureUr
                        ? (StringTable.asz(), StringTable.aJu(), StringTable.aJU())
                        : cul == UiLocalizationDictionary.CultureAr
                            ? (StringTable.aTA(), StringTable.aNw(), StringTable.aNW())
                            : (StringTable.aTa(), StringTable.aTB(), StringTable.asx());

        // Item1 to Item3 go to three separate keys in tuple order, so reordering the tuple
        // elements above would change which key gets which text.
        d[StringTable.aTb()] = triple.Item1;
        d[StringTable.aTC()] = triple.Item2;
        d[StringTable.aTc()] = triple.Item3;

        // The dictionary uses the default ordinal, case-sensitive comparer, so lookups must match
        // key casing exactly.
        return d;
    }
}
