/*
 * Builds one string table per language for five languages when the type is initialized, and
 * answers lookups against those tables. Each language's dictionary is put together by layering
 * several string sources with Merge, where a later layer wins for the same key. Every non-base
 * language starts from a full copy of the base-language dictionary, so any key it does not
 * override keeps the base text. NormalizeLanguage turns free-form input, such as a code, a display
 * name or one of several aliases, into one of the five codes, and Translate calls it before
 * looking up a key. All data lives in static readonly fields, and their initializers depend on
 * running in textual order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Client.Maui.Localization;
using Resources;

namespace App.Bootstrap;

/// <summary>
/// 已知语言键列表和翻译数据
/// </summary>
internal static class LanguageResources
{
    /// <summary>
    /// Five options, one for each dictionary that BuildTranslations creates. Each Code calls the
    /// same StringTable method that BuildTranslations uses as that language's key. Each DisplayName
    /// also appears in NormalizeLanguage as an accepted spelling for its own code. The array is
    /// passed to ReadOnlyListWrapper so callers only see it through IReadOnlyList.
    /// BuildTranslations does not read this field. Only NormalizeLanguage's last, case-insensitive
    /// search does, and there the order of entries decides which code First returns.
    /// </summary>
    public static readonly IReadOnlyList<LanguageOption> SupportedLanguages = new ReadOnlyListWrapper<LanguageOption>(new LanguageOption[]
    {
        new LanguageOption { Code = StringTable.aUq(), DisplayName = StringTable.Gq() },
        new LanguageOption { Code = StringTable.arT(), DisplayName = StringTable.aUv() },
        new LanguageOption { Code = StringTable.art(), DisplayName = StringTable.aUY() },
        new LanguageOption { Code = StringTable.arU(), DisplayName = StringTable.aUZ() },
        new LanguageOption { Code = StringTable.aru(), DisplayName = StringTable.aUW() }
    });

    /// <summary>
    /// Maps each language code to its full key-to-text dictionary. Both levels compare keys with
    /// OrdinalIgnoreCase: BuildTranslations sets this on the outer dictionary, and every inner
    /// dictionary is a Merge result. Lookups by code or by key therefore ignore letter case. It
    /// must stay declared before KnownKeys, because static field initializers run in textual order
    /// and KnownKeys indexes into this field. An exception thrown while building, such as a
    /// case-only duplicate key in a Common table, surfaces as a TypeInitializationException on
    /// first use of the class.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, string>> KnownTranslations = BuildTranslations();

    /// <summary>
    /// Copies the base-language keys after BuildTranslations has returned. The list therefore
    /// includes keys from Common, CoreStrings.A, the primary table, and both applications of
    /// TranslationTables for the base code. ToList takes a snapshot, so later writes to the
    /// dictionary would not change this list. The indexer needs no check because BuildTranslations
    /// always adds the base code. If this field were moved above KnownTranslations, that field
    /// would still be null here and type initialization would fail.
    /// </summary>
    private static readonly IReadOnlyList<string> KnownKeys = KnownTranslations[StringTable.aUq()].Keys.ToList();

    /// <summary>
    /// Lists only the base-language keys. A key that appears only in another language's dictionary,
    /// such as one that only that language's LanguageTables or TranslationTables source supplies,
    /// is not listed, even though Translate can resolve it for that language. Every listed key
    /// resolves through Translate in every language, because Translate falls back to the base
    /// dictionary.
    /// </summary>
    public static IReadOnlyList<string> AllKeys => KnownKeys;

    /// <summary>
    /// Returns the text for key in the given language by trying three sources in order: the
    /// normalized language's dictionary, the base-language dictionary, and finally the key itself.
    /// An unknown language or key therefore never throws. Example: Translate("  ", k) normalizes
    /// the blank input to the base code and reads k from the base dictionary. Translate(x,
    /// "missing"), with a key no dictionary holds, returns "missing" unchanged. Key matching
    /// ignores case. key must not be null, because Dictionary.TryGetValue throws
    /// ArgumentNullException for a null key.
    /// </summary>
    public static string Translate(string language, string key)
    {
        // NormalizeLanguage only ever returns the value of one of the five StringTable methods
        // that BuildTranslations adds as outer keys. The first TryGetValue therefore finds a
        // dictionary for any input, including null or blank. The second TryGetValue checks that
        // dictionary for the key.
        if (KnownTranslations.TryGetValue(NormalizeLanguage(language), out var translations) &&
            translations.TryGetValue(key, out var translation))
            return translation;

        // Reached when the selected language's dictionary has no entry for the key. It reads the
        // base-language dictionary directly, using the indexer because the base code is always
        // present.
        if (KnownTranslations[StringTable.aUq()].TryGetValue(key, out var fallback))
            return fallback;

        // As a last resort the key itself is returned, so a missing translation appears as its raw
        // key instead of an empty string or an error.
        return key;
    }

    /// <summary>
    /// Maps free-form input to one of the five language codes. The trimmed input is compared with
    /// == (ordinal, case-sensitive) against fixed groups of accepted spellings: each supported
    /// code, its DisplayName from SupportedLanguages, and further aliases. Only if none of those
    /// match exactly does a case-insensitive search over the SupportedLanguages codes run, and that
    /// search returns the code's canonical spelling. Any other input, and null, empty or
    /// whitespace-only input, yields the base code.
    /// </summary>
    public static string NormalizeLanguage(string? language)
    {
        // Handles null, empty and whitespace-only input. Because null returns here, the Trim below
        // needs no null test.
        if (string.IsNullOrWhiteSpace(language))
            return StringTable.aUq();

        // Strips leading and trailing whitespace before every comparison, so " x " matches the
        // same branch as "x". Inner whitespace and letter case are left unchanged.
        var input = language.Trim();
        // Exactly one branch of the chain below assigns this. Each branch tests exact matches, so
        // the first group containing the trimmed input decides the result and later groups are
        // never consulted.
        string normalized;
        // Each branch lists the accepted spellings for one code: the code itself, then its
        // SupportedLanguages DisplayName and extra aliases. If one string appeared in two groups,
        // the earlier group would win. The sixth group maps four further aliases to the base code,
        // not to a code of their own. Example: input equal to StringTable.aUZ(), the fourth
        // option's DisplayName, fails the first three groups and lands in the fourth, giving
        // StringTable.arU(). Input that differs from a code only in letter case fails every ==
        // test and is resolved by the SupportedLanguages search instead.
        if (input == StringTable.aUq() || input == StringTable.Gq())
            normalized = StringTable.aUq();
        else if (input == StringTable.arT() || input == StringTable.aUV() || input == StringTable.aUv())
            normalized = StringTable.arT();
        else if (input == StringTable.art() || input == StringTable.aUs() || input == StringTable.aUX() ||
                 input == StringTable.aUx() || input == StringTable.aUY())
            normalized = StringTable.art();
        else if (input == StringTable.arU() || input == StringTable.aUT() || input == StringTable.aUt() ||
                 input == StringTable.aUZ() || input == StringTable.aUy())
            normalized = StringTable.arU();
        else if (input == StringTable.aru() || input == StringTable.aUW() || input == StringTable.aUz())
            normalized = StringTable.aru();
        else if (input == StringTable.aUU() || input == StringTable.auA() ||
                 input == StringTable.aUu() || input == StringTable.aUw())
            normalized = StringTable.aUq();
        else if (SupportedLanguages.Any(option => string.Equals(option.Code, input, StringComparison.OrdinalIgnoreCase)))
            normalized = SupportedLanguages.First(option => string.Equals(option.Code, input, StringComparison.OrdinalIgnoreCase)).Code;
        else
            normalized = StringTable.aUq();

        // The returned value is always one of the spellings used as keys in KnownTranslations,
        // which is what lets Translate pick a dictionary without a miss.
        return normalized;
    }

    /// <summary>
    /// Builds the per-language dictionaries in two phases. First, each dictionary is assembled by
    /// Merge layering, where a value from a later argument replaces an earlier one for the same
    /// key, ignoring case. Second, a loop writes TranslationTables.BuildDictionary(code) for each
    /// code on top of everything, so that source has the final say in every language. It is called
    /// once, from the KnownTranslations initializer. It reads no static field of this class, so its
    /// result does not depend on field order.
    /// </summary>
    private static Dictionary<string, Dictionary<string, string>> BuildTranslations()
    {
        // Builds the base-language dictionary from the inside out. Common() is overridden by
        // CoreStrings.A(), that result by LanguageTables.GetPrimaryTable(), and that by
        // TranslationTables.BuildDictionary for the base code. Example: if a key maps to "v1" in
        // Common and "v2" in the primary table and is absent from the other two, the result holds
        // "v2". Common() is Merge's first argument, so its keys go through the dictionary copy
        // constructor. Two Common keys that are equal ignoring case would make that constructor
        // throw ArgumentException.
        var baseTranslations = Merge(Merge(Merge(Common(), CoreStrings.A()), LanguageTables.GetPrimaryTable()), TranslationTables.BuildDictionary(StringTable.aUq()));
        // Each non-base language is Merge(baseTranslations, languageLayers), so it starts as a
        // full copy of the base dictionary and only the keys its own layers supply are replaced.
        // Within languageLayers the order is the language's Common table, then the matching
        // CoreStrings method, then the matching LanguageTables table. Example: a key that only
        // Common() defines keeps its base text in all five dictionaries. A key that
        // SecondaryCommon() also defines takes the secondary text in the StringTable.arT()
        // dictionary only. The base entry stores baseTranslations itself, while the others hold
        // new dictionaries from Merge, so a later write to one language never reaches another.
        var translations = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase)
        {
            [StringTable.aUq()] = baseTranslations,
            [StringTable.arT()] = Merge(baseTranslations,
                Merge(Merge(SecondaryCommon(), CoreStrings.a()), LanguageTables.GetSecondaryTable())),
            [StringTable.art()] = Merge(baseTranslations,
                Merge(Merge(TertiaryCommon(), CoreStrings.B()), LanguageTables.GetTertiaryTable())),
            [StringTable.arU()] = Merge(baseTranslations,
                Merge(Merge(QuaternaryCommon(), CoreStrings.b()), LanguageTables.GetQuaternaryTable())),
            [StringTable.aru()] = Merge(baseTranslations,
                Merge(Merge(QuinaryCommon(), CoreStrings.C()), LanguageTables.GetQuinaryTable()))
        };

        // In the second phase every language, including the base one, gets its
        // TranslationTables.BuildDictionary entries written last. Those values therefore override
        // any Common, CoreStrings or LanguageTables value. For the base code the method is called
        // again and its entries are written into the same base dictionary. The non-base copies
        // were already taken above, so keys this pass adds to the base dictionary are not in them,
        // and Translate reaches those keys through its base fallback. Only inner dictionaries are
        // written, never the outer one, so enumerating translations here stays valid.
        foreach (var (language, localized) in translations)
        {
            // Indexer assignment adds new keys and replaces existing ones. Because the inner
            // dictionaries compare with OrdinalIgnoreCase, a key that differs from an existing one
            // only in case replaces that entry's value instead of adding a second entry.
            foreach (var (key, value) in TranslationTables.BuildDictionary(language))
                localized[key] = value;
        }

        // The dictionaries are kept for the life of the type. After construction they are only
        // read, by the KnownKeys initializer and by Translate.
        return translations;
    }

    /// <summary>
    /// Returns a new dictionary holding every entry of baseValues, with each entry of overrides
    /// added or replacing the base value. Neither argument is modified. That is what keeps
    /// baseTranslations intact while it is reused as the base of four other languages. The result
    /// compares keys with OrdinalIgnoreCase whatever comparer the inputs use. Example: base {a: 1,
    /// b: 2} and overrides {B: 3, c: 4} give three entries, with b's value 3 and c's value 4,
    /// because B and b count as one key here.
    /// </summary>
    private static Dictionary<string, string> Merge(
        Dictionary<string, string> baseValues,
        Dictionary<string, string> overrides)
    {
        // The copy constructor re-inserts every entry of baseValues under the new comparer. It
        // throws ArgumentException if baseValues holds two keys that are equal ignoring case. This
        // matters because Common() and the four other language tables build case-sensitive
        // dictionaries and are always passed here as the first argument.
        var merged = new Dictionary<string, string>(baseValues, StringComparer.OrdinalIgnoreCase);
        // Overrides are written with the indexer, so keys that collide under the new comparer
        // never throw; the one enumerated last wins.
        foreach (var (key, value) in overrides)
            merged[key] = value;

        // merged is a new object on every call, so a caller can write into it, as the overlay loop
        // in BuildTranslations does, without touching either input.
        return merged;
    }

    /// <summary>
    /// Supplies base-language text for the shared key set, mapping each StringTable key entry to a
    /// StringTable text entry. Unlike the four other language tables, it also covers the run of
    /// keys from aun to aVk, plus avP, aWH, aWT to aWX, awF, awl, sv, sw, sx, sy, TC, TD and TE.
    /// The other languages omit those keys and inherit these base values unless one of their own
    /// later layers supplies them. A new instance is built on each call, and BuildTranslations
    /// calls it once.
    /// </summary>
    private static Dictionary<string, string> Common()
    {
        // Built with indexer initializers, so a key written twice would keep its last value
        // instead of throwing. Several keys share one text entry: SD and aXP both map to Kn, awD
        // and aXq to Kq, auj and SM to auK, auI and kA to aui, aVU and Ta to aVu, avR and avs to
        // auu, and auJ and aVp to aw. The same key pairs share a value in every language table
        // below.
        return new Dictionary<string, string>
        {
            [StringTable.GR()] = StringTable.Gr(),
            [StringTable.aua()] = StringTable.uu(),
            [StringTable.auB()] = StringTable.aub(),
            [StringTable.auC()] = StringTable.auc(),
            [StringTable.rQ()] = StringTable.auD(),
            [StringTable.rq()] = StringTable.aud(),
            [StringTable.rR()] = StringTable.auE(),
            [StringTable.rr()] = StringTable.aue(),
            [StringTable.rS()] = StringTable.auF(),
            [StringTable.rs()] = StringTable.auf(),
            [StringTable.rT()] = StringTable.auG(),
            [StringTable.rt()] = StringTable.aug(),
            [StringTable.rU()] = StringTable.auH(),
            [StringTable.ru()] = StringTable.auh(),
            [StringTable.auI()] = StringTable.aui(),
            [StringTable.auJ()] = StringTable.aw(),
            [StringTable.auj()] = StringTable.auK(),
            [StringTable.auk()] = StringTable.auL(),
            [StringTable.aul()] = StringTable.auM(),
            [StringTable.aum()] = StringTable.auN(),
            [StringTable.aun()] = StringTable.zi(),
            [StringTable.auO()] = StringTable.auo(),
            [StringTable.auP()] = StringTable.aup(),
            [StringTable.auQ()] = StringTable.auq(),
            [StringTable.auR()] = StringTable.aur(),
            [StringTable.auS()] = StringTable.aus(),
            [StringTable.auT()] = StringTable.aut(),
            [StringTable.auU()] = StringTable.auu(),
            [StringTable.auV()] = StringTable.auv(),
            [StringTable.auW()] = StringTable.auw(),
            [StringTable.auX()] = StringTable.aux(),
            [StringTable.auY()] = StringTable.auy(),
            [StringTable.auZ()] = StringTable.auz(),
            [StringTable.aVA()] = StringTable.aVa(),
            [StringTable.aVB()] = StringTable.aVb(),
            [StringTable.aVC()] = StringTable.aVc(),
            [StringTable.aVD()] = StringTable.aVd(),
            [StringTable.aVE()] = StringTable.aVe(),
            [StringTable.aVF()] = StringTable.aVf(),
            [StringTable.aVG()] = StringTable.aVg(),
            [StringTable.aVH()] = StringTable.aVh(),
            [StringTable.aVI()] = StringTable.g(),
            [StringTable.aVi()] = StringTable.aVJ(),
            [StringTable.aVj()] = StringTable.aVK(),
            [StringTable.aVk()] = StringTable.aVL(),
            [StringTable.aVl()] = StringTable.aVM(),
            [StringTable.aVm()] = StringTable.aVN(),
            [StringTable.aVn()] = StringTable.aVO(),
            [StringTable.aVo()] = StringTable.aVP(),
            [StringTable.aVp()] = StringTable.aw(),
            [StringTable.aVQ()] = StringTable.aVq(),
            [StringTable.aVR()] = StringTable.aVr(),
            [StringTable.aVS()] = StringTable.aVs(),
            [StringTable.aVT()] = StringTable.aVt(),
            [StringTable.aVU()] = StringTable.aVu(),
            [StringTable.aVV()] = StringTable.aVv(),
            [StringTable.aVW()] = StringTable.Gk(),
            [StringTable.aVw()] = StringTable.GK(),
            [StringTable.aVX()] = StringTable.aVx(),
            [StringTable.aVY()] = StringTable.aVy(),
            [StringTable.aVZ()] = StringTable.aVz(),
            [StringTable.avA()] = StringTable.ava(),
            [StringTable.avB()] = StringTable.avb(),
            [StringTable.avC()] = StringTable.avc(),
            [StringTable.avD()] = StringTable.avd(),
            [StringTable.avE()] = StringTable.ave(),
            [StringTable.avF()] = StringTable.avf(),
            [StringTable.avG()] = StringTable.avg(),
            [StringTable.avH()] = StringTable.avh(),
            [StringTable.avI()] = StringTable.avi(),
            [StringTable.avJ()] = StringTable.avj(),
            [StringTable.avK()] = StringTable.avk(),
            [StringTable.avL()] = StringTable.avl(),
            [StringTable.avM()] = StringTable.avm(),
            [StringTable.avN()] = StringTable.avn(),
            [StringTable.avO()] = StringTable.avo(),
            [StringTable.avP()] = StringTable.avp(),
            [StringTable.avQ()] = StringTable.avq(),
            [StringTable.avR()] = StringTable.auu(),
            [StringTable.avr()] = StringTable.avS(),
            [StringTable.avs()] = StringTable.auu(),
            [StringTable.avT()] = StringTable.avt(),
            [StringTable.avU()] = StringTable.avu(),
            [StringTable.avV()] = StringTable.avv(),
            [StringTable.avW()] = StringTable.avw(),
            [StringTable.avX()] = StringTable.avx(),
            [StringTable.avY()] = StringTable.avy(),
            [StringTable.avZ()] = StringTable.avz(),
            [StringTable.aWA()] = StringTable.aWa(),
            [StringTable.aWB()] = StringTable.aWb(),
            [StringTable.aWC()] = StringTable.aWc(),
            [StringTable.Sc()] = StringTable.aWD(),
            [StringTable.TG()] = StringTable.aWd(),
            [StringTable.SD()] = StringTable.Kn(),
            [StringTable.Sd()] = StringTable.aWE(),
            [StringTable.Se()] = StringTable.aWe(),
            [StringTable.Sf()] = StringTable.aWF(),
            [StringTable.Sg()] = StringTable.aWf(),
            [StringTable.Sh()] = StringTable.aWG(),
            [StringTable.Si()] = StringTable.aWg(),
            [StringTable.aWH()] = StringTable.aWh(),
            [StringTable.aWI()] = StringTable.aWi(),
            [StringTable.SM()] = StringTable.auK(),
            [StringTable.Sm()] = StringTable.aaQ(),
            [StringTable.Sn()] = StringTable.JF(),
            [StringTable.So()] = StringTable.aao(),
            [StringTable.Sp()] = StringTable.aWJ(),
            [StringTable.Sq()] = StringTable.aWj(),
            [StringTable.Sb()] = StringTable.aaP(),
            [StringTable.SC()] = StringTable.aWK(),
            [StringTable.SU()] = StringTable.aWk(),
            [StringTable.SV()] = StringTable.Jf(),
            [StringTable.Sw()] = StringTable.aWL(),
            [StringTable.Sx()] = StringTable.aWl(),
            [StringTable.Sy()] = StringTable.aWM(),
            [StringTable.aWm()] = StringTable.aWN(),
            [StringTable.aWn()] = StringTable.aWO(),
            [StringTable.aWo()] = StringTable.aWP(),
            [StringTable.aWp()] = StringTable.aWQ(),
            [StringTable.aWq()] = StringTable.aWR(),
            [StringTable.aWr()] = StringTable.aWS(),
            [StringTable.su()] = StringTable.aWs(),
            [StringTable.aWT()] = StringTable.aWt(),
            [StringTable.aWU()] = StringTable.aWu(),
            [StringTable.aWV()] = StringTable.aWv(),
            [StringTable.aWW()] = StringTable.aWw(),
            [StringTable.aWX()] = StringTable.aWx(),
            [StringTable.aWY()] = StringTable.aWy(),
            [StringTable.aWZ()] = StringTable.aWz(),
            [StringTable.Sz()] = StringTable.awA(),
            [StringTable.sa()] = StringTable.Sa(),
            [StringTable.sB()] = StringTable.awa(),
            [StringTable.sC()] = StringTable.awB(),
            [StringTable.sF()] = StringTable.awb(),
            [StringTable.sG()] = StringTable.awC(),
            [StringTable.sH()] = StringTable.awc(),
            [StringTable.awD()] = StringTable.Kq(),
            [StringTable.sJ()] = StringTable.awd(),
            [StringTable.sK()] = StringTable.awE(),
            [StringTable.sI()] = StringTable.awe(),
            [StringTable.awF()] = StringTable.awf(),
            [StringTable.KZ()] = StringTable.awG(),
            [StringTable.sL()] = StringTable.awg(),
            [StringTable.sM()] = StringTable.awH(),
            [StringTable.sN()] = StringTable.awh(),
            [StringTable.sO()] = StringTable.awI(),
            [StringTable.sP()] = StringTable.awi(),
            [StringTable.sQ()] = StringTable.awJ(),
            [StringTable.sR()] = StringTable.awj(),
            [StringTable.sS()] = StringTable.awK(),
            [StringTable.ss()] = StringTable.awk(),
            [StringTable.st()] = StringTable.awL(),
            [StringTable.awl()] = StringTable.awM(),
            [StringTable.sv()] = StringTable.awm(),
            [StringTable.sw()] = StringTable.awN(),
            [StringTable.sx()] = StringTable.awn(),
            [StringTable.sy()] = StringTable.awO(),
            [StringTable.kA()] = StringTable.aui(),
            [StringTable.sz()] = StringTable.awo(),
            [StringTable.Ta()] = StringTable.aVu(),
            [StringTable.Tb()] = StringTable.awP(),
            [StringTable.TC()] = StringTable.awp(),
            [StringTable.TD()] = StringTable.awQ(),
            [StringTable.TE()] = StringTable.awq(),
            [StringTable.TF()] = StringTable.awR(),
            [StringTable.awr()] = StringTable.awS(),
            [StringTable.tm()] = StringTable.aws(),
            [StringTable.tM()] = StringTable.awT(),
            [StringTable.awt()] = StringTable.awU(),
            [StringTable.awu()] = StringTable.awV(),
            [StringTable.awv()] = StringTable.awW(),
            [StringTable.aww()] = StringTable.awX(),
            [StringTable.awx()] = StringTable.awY(),
            [StringTable.awy()] = StringTable.awZ(),
            [StringTable.awz()] = StringTable.aXA(),
            [StringTable.aXa()] = StringTable.aXB(),
            [StringTable.aXb()] = StringTable.aXC(),
            [StringTable.aXc()] = StringTable.aXD(),
            [StringTable.aXd()] = StringTable.aXE(),
            [StringTable.aXe()] = StringTable.aXF(),
            [StringTable.aXf()] = StringTable.aXG(),
            [StringTable.aXg()] = StringTable.aXH(),
            [StringTable.aXh()] = StringTable.aXI(),
            [StringTable.aXi()] = StringTable.aXJ(),
            [StringTable.jK()] = StringTable.Jc(),
            [StringTable.aXj()] = StringTable.aXK(),
            [StringTable.aXk()] = StringTable.aXL(),
            [StringTable.to()] = StringTable.aXl(),
            [StringTable.aXM()] = StringTable.aXm(),
            [StringTable.aXN()] = StringTable.aXn(),
            [StringTable.aXO()] = StringTable.aXo(),
            [StringTable.aXP()] = StringTable.Kn(),
            [StringTable.aXp()] = StringTable.Ko(),
            [StringTable.aXQ()] = StringTable.Kp(),
            [StringTable.aXq()] = StringTable.Kq(),
            [StringTable.aXR()] = StringTable.Kr(),
            [StringTable.aXr()] = StringTable.BF(),
            [StringTable.aXS()] = StringTable.eb(),
            [StringTable.aXs()] = StringTable.bU()
        };
    }

    /// <summary>
    /// Supplies text for the StringTable.arT() language. BuildTranslations merges it under
    /// CoreStrings.a() and LanguageTables.GetSecondaryTable(), both of which override it, and then
    /// over a copy of the base dictionary. It holds the same keys as Common() in the same order,
    /// minus the omitted ones listed there. Those keys therefore show base text in this language
    /// unless a later layer provides them.
    /// </summary>
    private static Dictionary<string, string> SecondaryCommon()
    {
        // The key pairs that share text in Common() share it here too: SD and aXP both map to acN,
        // awD and aXq to aYn, auj and SM to axB, auI and kA to axA, aVU and Ta to axg, and avR and
        // avs to axS. Some values are the same entries Common() uses, such as aVm mapping to aVN
        // and KZ mapping to awG.
        return new Dictionary<string, string>
        {
            [StringTable.GR()] = StringTable.aXT(),
            [StringTable.aua()] = StringTable.aXt(),
            [StringTable.auB()] = StringTable.aXU(),
            [StringTable.auC()] = StringTable.aXu(),
            [StringTable.rQ()] = StringTable.aXV(),
            [StringTable.rq()] = StringTable.aXv(),
            [StringTable.rR()] = StringTable.aXW(),
            [StringTable.rr()] = StringTable.aXw(),
            [StringTable.rS()] = StringTable.aXX(),
            [StringTable.rs()] = StringTable.aXx(),
            [StringTable.rT()] = StringTable.aXY(),
            [StringTable.rt()] = StringTable.aXy(),
            [StringTable.rU()] = StringTable.aXZ(),
            [StringTable.ru()] = StringTable.aXz(),
            [StringTable.auI()] = StringTable.axA(),
            [StringTable.auJ()] = StringTable.axa(),
            [StringTable.auj()] = StringTable.axB(),
            [StringTable.auk()] = StringTable.axb(),
            [StringTable.aul()] = StringTable.axC(),
            [StringTable.aum()] = StringTable.axc(),
            [StringTable.aVl()] = StringTable.axD(),
            [StringTable.aVm()] = StringTable.aVN(),
            [StringTable.aVn()] = StringTable.axd(),
            [StringTable.aVo()] = StringTable.axE(),
            [StringTable.aVp()] = StringTable.acu(),
            [StringTable.aVQ()] = StringTable.axe(),
            [StringTable.aVR()] = StringTable.axF(),
            [StringTable.aVS()] = StringTable.axf(),
            [StringTable.aVT()] = StringTable.axG(),
            [StringTable.aVU()] = StringTable.axg(),
            [StringTable.aVV()] = StringTable.axH(),
            [StringTable.aVW()] = StringTable.axh(),
            [StringTable.aVw()] = StringTable.axI(),
            [StringTable.aVX()] = StringTable.axi(),
            [StringTable.aVY()] = StringTable.axJ(),
            [StringTable.aVZ()] = StringTable.axj(),
            [StringTable.avA()] = StringTable.axK(),
            [StringTable.avB()] = StringTable.axk(),
            [StringTable.avC()] = StringTable.axL(),
            [StringTable.avD()] = StringTable.axl(),
            [StringTable.avE()] = StringTable.axM(),
            [StringTable.avF()] = StringTable.axm(),
            [StringTable.avG()] = StringTable.axN(),
            [StringTable.avH()] = StringTable.axn(),
            [StringTable.avI()] = StringTable.axO(),
            [StringTable.avJ()] = StringTable.axo(),
            [StringTable.avK()] = StringTable.axP(),
            [StringTable.avL()] = StringTable.axp(),
            [StringTable.avM()] = StringTable.axQ(),
            [StringTable.avN()] = StringTable.axq(),
            [StringTable.avO()] = StringTable.axR(),
            [StringTable.avQ()] = StringTable.axr(),
            [StringTable.avR()] = StringTable.axS(),
            [StringTable.avr()] = StringTable.axs(),
            [StringTable.avs()] = StringTable.axS(),
            [StringTable.avT()] = StringTable.axT(),
            [StringTable.avU()] = StringTable.axt(),
            [StringTable.avV()] = StringTable.axU(),
            [StringTable.avW()] = StringTable.axu(),
            [StringTable.avX()] = StringTable.axV(),
            [StringTable.avY()] = StringTable.axv(),
            [StringTable.avZ()] = StringTable.axW(),
            [StringTable.aWA()] = StringTable.axw(),
            [StringTable.aWB()] = StringTable.axX(),
            [StringTable.aWC()] = StringTable.axx(),
            [StringTable.Sc()] = StringTable.acq(),
            [StringTable.TG()] = StringTable.axY(),
            [StringTable.SD()] = StringTable.acN(),
            [StringTable.Sd()] = StringTable.axy(),
            [StringTable.Se()] = StringTable.axZ(),
            [StringTable.Sf()] = StringTable.axz(),
            [StringTable.Sg()] = StringTable.aYA(),
            [StringTable.Sh()] = StringTable.aYa(),
            [StringTable.Si()] = StringTable.aYB(),
            [StringTable.aWI()] = StringTable.aYb(),
            [StringTable.SM()] = StringTable.axB(),
            [StringTable.Sm()] = StringTable.aFh(),
            [StringTable.Sn()] = StringTable.aFX(),
            [StringTable.So()] = StringTable.aFG(),
            [StringTable.Sp()] = StringTable.aYC(),
            [StringTable.Sq()] = StringTable.aYc(),
            [StringTable.Sb()] = StringTable.aFg(),
            [StringTable.SC()] = StringTable.aYD(),
            [StringTable.SU()] = StringTable.aYd(),
            [StringTable.SV()] = StringTable.aEY(),
            [StringTable.Sw()] = StringTable.aYE(),
            [StringTable.Sx()] = StringTable.aYe(),
            [StringTable.Sy()] = StringTable.aYF(),
            [StringTable.aWm()] = StringTable.aYf(),
            [StringTable.aWn()] = StringTable.aYG(),
            [StringTable.aWo()] = StringTable.aYg(),
            [StringTable.aWp()] = StringTable.aYH(),
            [StringTable.aWq()] = StringTable.aYh(),
            [StringTable.aWr()] = StringTable.aYI(),
            [StringTable.su()] = StringTable.aYi(),
            [StringTable.aWY()] = StringTable.aYJ(),
            [StringTable.aWZ()] = StringTable.aYj(),
            [StringTable.Sz()] = StringTable.aYK(),
            [StringTable.sa()] = StringTable.aYk(),
            [StringTable.sB()] = StringTable.aYL(),
            [StringTable.sC()] = StringTable.aYl(),
            [StringTable.sF()] = StringTable.aYM(),
            [StringTable.sG()] = StringTable.aYm(),
            [StringTable.sH()] = StringTable.aYN(),
            [StringTable.awD()] = StringTable.aYn(),
            [StringTable.sJ()] = StringTable.aYO(),
            [StringTable.sK()] = StringTable.aYo(),
            [StringTable.sI()] = StringTable.aYP(),
            [StringTable.KZ()] = StringTable.awG(),
            [StringTable.sL()] = StringTable.aYp(),
            [StringTable.sM()] = StringTable.aYQ(),
            [StringTable.sN()] = StringTable.aYq(),
            [StringTable.sO()] = StringTable.aYR(),
            [StringTable.sP()] = StringTable.aYr(),
            [StringTable.sQ()] = StringTable.aYS(),
            [StringTable.sR()] = StringTable.aYs(),
            [StringTable.sS()] = StringTable.aYT(),
            [StringTable.ss()] = StringTable.aYt(),
            [StringTable.st()] = StringTable.aYU(),
            [StringTable.kA()] = StringTable.axA(),
            [StringTable.sz()] = StringTable.aYu(),
            [StringTable.Ta()] = StringTable.axg(),
            [StringTable.Tb()] = StringTable.aYV(),
            [StringTable.TF()] = StringTable.aYv(),
            [StringTable.awr()] = StringTable.aYW(),
            [StringTable.tm()] = StringTable.aYw(),
            [StringTable.tM()] = StringTable.aYX(),
            [StringTable.awt()] = StringTable.aYx(),
            [StringTable.awu()] = StringTable.aYY(),
            [StringTable.awv()] = StringTable.aYy(),
            [StringTable.aww()] = StringTable.aYZ(),
            [StringTable.awx()] = StringTable.aYz(),
            [StringTable.awy()] = StringTable.ayA(),
            [StringTable.awz()] = StringTable.aya(),
            [StringTable.aXa()] = StringTable.ayB(),
            [StringTable.aXb()] = StringTable.ayb(),
            [StringTable.aXc()] = StringTable.ayC(),
            [StringTable.aXd()] = StringTable.ayc(),
            [StringTable.aXe()] = StringTable.ayD(),
            [StringTable.aXf()] = StringTable.ayd(),
            [StringTable.aXg()] = StringTable.ayE(),
            [StringTable.aXh()] = StringTable.aye(),
            [StringTable.aXi()] = StringTable.ayF(),
            [StringTable.jK()] = StringTable.ayf(),
            [StringTable.aXj()] = StringTable.ayG(),
            [StringTable.aXk()] = StringTable.ayg(),
            [StringTable.to()] = StringTable.ayH(),
            [StringTable.aXM()] = StringTable.ayh(),
            [StringTable.aXN()] = StringTable.ayI(),
            [StringTable.aXO()] = StringTable.ayi(),
            [StringTable.aXP()] = StringTable.acN(),
            [StringTable.aXp()] = StringTable.ayJ(),
            [StringTable.aXQ()] = StringTable.ayj(),
            [StringTable.aXq()] = StringTable.aYn(),
            [StringTable.aXR()] = StringTable.ayK(),
            [StringTable.aXr()] = StringTable.ayk(),
            [StringTable.aXS()] = StringTable.ayL(),
            [StringTable.aXs()] = StringTable.ayl()
        };
    }

    /// <summary>
    /// Supplies text for the StringTable.art() language. Like SecondaryCommon, it is merged under
    /// CoreStrings.B() and LanguageTables.GetTertiaryTable() and then over a copy of the base
    /// dictionary. It omits the same keys, so they fall back to base text. Several values are
    /// StringTable entries used in other tables. For example, aua maps to uu and aXr to BF as in
    /// Common(). auB maps to aXU and rR to aXW as in SecondaryCommon(). The run aWm to aWq maps to
    /// aYf, aYG, aYg, aYH and aYh exactly as in SecondaryCommon().
    /// </summary>
    private static Dictionary<string, string> TertiaryCommon()
    {
        // The shared-value pairs hold here as well: SD and aXP both map to aZn, awD and aXq to
        // aZy, auj and SM to ayS, auI and kA to ayr, aVU and Ta to ayW, and avR and avs to aZH.
        // Changing one key of such a pair is not carried over to its partner or to any other
        // language, so each table has to be edited separately.
        return new Dictionary<string, string>
        {
            [StringTable.GR()] = StringTable.ayM(),
            [StringTable.aua()] = StringTable.uu(),
            [StringTable.auB()] = StringTable.aXU(),
            [StringTable.auC()] = StringTable.aym(),
            [StringTable.rQ()] = StringTable.ayN(),
            [StringTable.rq()] = StringTable.ayn(),
            [StringTable.rR()] = StringTable.aXW(),
            [StringTable.rr()] = StringTable.ayO(),
            [StringTable.rS()] = StringTable.ayo(),
            [StringTable.rs()] = StringTable.ayP(),
            [StringTable.rT()] = StringTable.ayp(),
            [StringTable.rt()] = StringTable.ayQ(),
            [StringTable.rU()] = StringTable.ayq(),
            [StringTable.ru()] = StringTable.ayR(),
            [StringTable.auI()] = StringTable.ayr(),
            [StringTable.auJ()] = StringTable.axa(),
            [StringTable.auj()] = StringTable.ayS(),
            [StringTable.auk()] = StringTable.axb(),
            [StringTable.aul()] = StringTable.ays(),
            [StringTable.aum()] = StringTable.auN(),
            [StringTable.aVl()] = StringTable.ayT(),
            [StringTable.aVm()] = StringTable.aVN(),
            [StringTable.aVn()] = StringTable.axd(),
            [StringTable.aVo()] = StringTable.ayt(),
            [StringTable.aVp()] = StringTable.agL(),
            [StringTable.aVQ()] = StringTable.ayU(),
            [StringTable.aVR()] = StringTable.ayu(),
            [StringTable.aVS()] = StringTable.ayV(),
            [StringTable.aVT()] = StringTable.ayv(),
            [StringTable.aVU()] = StringTable.ayW(),
            [StringTable.aVV()] = StringTable.ayw(),
            [StringTable.aVW()] = StringTable.ayX(),
            [StringTable.aVw()] = StringTable.axI(),
            [StringTable.aVX()] = StringTable.ayx(),
            [StringTable.aVY()] = StringTable.ayY(),
            [StringTable.aVZ()] = StringTable.ayy(),
            [StringTable.avA()] = StringTable.ayZ(),
            [StringTable.avB()] = StringTable.ayz(),
            [StringTable.avC()] = StringTable.aZA(),
            [StringTable.avD()] = StringTable.aZa(),
            [StringTable.avE()] = StringTable.aZB(),
            [StringTable.avF()] = StringTable.aZb(),
            [StringTable.avG()] = StringTable.aZC(),
            [StringTable.avH()] = StringTable.aZc(),
            [StringTable.avI()] = StringTable.aZD(),
            [StringTable.avJ()] = StringTable.aZd(),
            [StringTable.avK()] = StringTable.aZE(),
            [StringTable.avL()] = StringTable.aZe(),
            [StringTable.avM()] = StringTable.aZF(),
            [StringTable.avN()] = StringTable.aZf(),
            [StringTable.avO()] = StringTable.aZG(),
            [StringTable.avQ()] = StringTable.aZg(),
            [StringTable.avR()] = StringTable.aZH(),
            [StringTable.avr()] = StringTable.aZh(),
            [StringTable.avs()] = StringTable.aZH(),
            [StringTable.avT()] = StringTable.aZI(),
            [StringTable.avU()] = StringTable.aZi(),
            [StringTable.avV()] = StringTable.aZJ(),
            [StringTable.avW()] = StringTable.aZj(),
            [StringTable.avX()] = StringTable.aZK(),
            [StringTable.avY()] = StringTable.aZk(),
            [StringTable.avZ()] = StringTable.aZL(),
            [StringTable.aWA()] = StringTable.aZl(),
            [StringTable.aWB()] = StringTable.aZM(),
            [StringTable.aWC()] = StringTable.aZm(),
            [StringTable.Sc()] = StringTable.agI(),
            [StringTable.TG()] = StringTable.aZN(),
            [StringTable.SD()] = StringTable.aZn(),
            [StringTable.Sd()] = StringTable.aZO(),
            [StringTable.Se()] = StringTable.aZo(),
            [StringTable.Sf()] = StringTable.aZP(),
            [StringTable.Sg()] = StringTable.aZp(),
            [StringTable.Sh()] = StringTable.aZQ(),
            [StringTable.Si()] = StringTable.aZq(),
            [StringTable.aWI()] = StringTable.aZR(),
            [StringTable.SM()] = StringTable.ayS(),
            [StringTable.Sm()] = StringTable.aIT(),
            [StringTable.Sn()] = StringTable.aif(),
            [StringTable.So()] = StringTable.aIS(),
            [StringTable.Sp()] = StringTable.aZr(),
            [StringTable.Sq()] = StringTable.aZS(),
            [StringTable.Sb()] = StringTable.aIs(),
            [StringTable.SC()] = StringTable.aZs(),
            [StringTable.SU()] = StringTable.aZT(),
            [StringTable.SV()] = StringTable.ahu(),
            [StringTable.Sw()] = StringTable.aZt(),
            [StringTable.Sx()] = StringTable.aZU(),
            [StringTable.Sy()] = StringTable.aZu(),
            [StringTable.aWm()] = StringTable.aYf(),
            [StringTable.aWn()] = StringTable.aYG(),
            [StringTable.aWo()] = StringTable.aYg(),
            [StringTable.aWp()] = StringTable.aYH(),
            [StringTable.aWq()] = StringTable.aYh(),
            [StringTable.aWr()] = StringTable.aZV(),
            [StringTable.su()] = StringTable.aZv(),
            [StringTable.aWY()] = StringTable.aZW(),
            [StringTable.aWZ()] = StringTable.aYj(),
            [StringTable.Sz()] = StringTable.aZw(),
            [StringTable.sa()] = StringTable.aZX(),
            [StringTable.sB()] = StringTable.aZx(),
            [StringTable.sC()] = StringTable.aZY(),
            [StringTable.sF()] = StringTable.aYM(),
            [StringTable.sG()] = StringTable.aYm(),
            [StringTable.sH()] = StringTable.aYN(),
            [StringTable.awD()] = StringTable.aZy(),
            [StringTable.sJ()] = StringTable.aYO(),
            [StringTable.sK()] = StringTable.aZZ(),
            [StringTable.sI()] = StringTable.aZz(),
            [StringTable.KZ()] = StringTable.awG(),
            [StringTable.sL()] = StringTable.aYp(),
            [StringTable.sM()] = StringTable.azA(),
            [StringTable.sN()] = StringTable.aza(),
            [StringTable.sO()] = StringTable.azB(),
            [StringTable.sP()] = StringTable.azb(),
            [StringTable.sQ()] = StringTable.azC(),
            [StringTable.sR()] = StringTable.azc(),
            [StringTable.sS()] = StringTable.azD(),
            [StringTable.ss()] = StringTable.azd(),
            [StringTable.st()] = StringTable.azE(),
            [StringTable.kA()] = StringTable.ayr(),
            [StringTable.sz()] = StringTable.aze(),
            [StringTable.Ta()] = StringTable.ayW(),
            [StringTable.Tb()] = StringTable.azF(),
            [StringTable.TF()] = StringTable.azf(),
            [StringTable.awr()] = StringTable.azG(),
            [StringTable.tm()] = StringTable.azg(),
            [StringTable.tM()] = StringTable.azH(),
            [StringTable.awt()] = StringTable.azh(),
            [StringTable.awu()] = StringTable.azI(),
            [StringTable.awv()] = StringTable.azi(),
            [StringTable.aww()] = StringTable.azJ(),
            [StringTable.awx()] = StringTable.azj(),
            [StringTable.awy()] = StringTable.azK(),
            [StringTable.awz()] = StringTable.azk(),
            [StringTable.aXa()] = StringTable.azL(),
            [StringTable.aXb()] = StringTable.azl(),
            [StringTable.aXc()] = StringTable.azM(),
            [StringTable.aXd()] = StringTable.ayc(),
            [StringTable.aXe()] = StringTable.ayD(),
            [StringTable.aXf()] = StringTable.azm(),
            [StringTable.aXg()] = StringTable.azN(),
            [StringTable.aXh()] = StringTable.azn(),
            [StringTable.aXi()] = StringTable.azO(),
            [StringTable.jK()] = StringTable.azo(),
            [StringTable.aXj()] = StringTable.azP(),
            [StringTable.aXk()] = StringTable.azp(),
            [StringTable.to()] = StringTable.azQ(),
            [StringTable.aXM()] = StringTable.azq(),
            [StringTable.aXN()] = StringTable.azR(),
            [StringTable.aXO()] = StringTable.azr(),
            [StringTable.aXP()] = StringTable.aZn(),
            [StringTable.aXp()] = StringTable.ayJ(),
            [StringTable.aXQ()] = StringTable.azS(),
            [StringTable.aXq()] = StringTable.aZy(),
            [StringTable.aXR()] = StringTable.ayK(),
            [StringTable.aXr()] = StringTable.BF(),
            [StringTable.aXS()] = StringTable.azs(),
            [StringTable.aXs()] = StringTable.azT()
        };
    }

    /// <summary>
    /// Supplies text for the StringTable.arU() language. It is layered under CoreStrings.b() and
    /// LanguageTables.GetQuaternaryTable() and over a copy of the base dictionary. It covers the
    /// same key set as SecondaryCommon() and TertiaryCommon(), so keys that only Common() lists
    /// resolve to base text here unless a later layer supplies them.
    /// </summary>
    private static Dictionary<string, string> QuaternaryCommon()
    {
        // This table reuses one text entry more widely than the others: rQ, auj, SM and awx all
        // map to azv. auJ and aVp share ajS, and awt and aww share Bax. The pairs found in every
        // table also hold here: SD and aXP map to aMI, awD and aXq to Ban, auI and kA to BAa, aVU
        // and Ta to BAG, and avR and avs to BAr. KZ again maps to awG.
        return new Dictionary<string, string>
        {
            [StringTable.GR()] = StringTable.azt(),
            [StringTable.aua()] = StringTable.azU(),
            [StringTable.auB()] = StringTable.azu(),
            [StringTable.auC()] = StringTable.azV(),
            [StringTable.rQ()] = StringTable.azv(),
            [StringTable.rq()] = StringTable.azW(),
            [StringTable.rR()] = StringTable.azw(),
            [StringTable.rr()] = StringTable.azX(),
            [StringTable.rS()] = StringTable.azx(),
            [StringTable.rs()] = StringTable.azY(),
            [StringTable.rT()] = StringTable.azy(),
            [StringTable.rt()] = StringTable.azZ(),
            [StringTable.rU()] = StringTable.azz(),
            [StringTable.ru()] = StringTable.BAA(),
            [StringTable.auI()] = StringTable.BAa(),
            [StringTable.auJ()] = StringTable.ajS(),
            [StringTable.auj()] = StringTable.azv(),
            [StringTable.auk()] = StringTable.BAB(),
            [StringTable.aul()] = StringTable.aNj(),
            [StringTable.aum()] = StringTable.BAb(),
            [StringTable.aVl()] = StringTable.BAC(),
            [StringTable.aVm()] = StringTable.BAc(),
            [StringTable.aVn()] = StringTable.BAD(),
            [StringTable.aVo()] = StringTable.BAd(),
            [StringTable.aVp()] = StringTable.ajS(),
            [StringTable.aVQ()] = StringTable.BAE(),
            [StringTable.aVR()] = StringTable.BAe(),
            [StringTable.aVS()] = StringTable.BAF(),
            [StringTable.aVT()] = StringTable.BAf(),
            [StringTable.aVU()] = StringTable.BAG(),
            [StringTable.aVV()] = StringTable.BAg(),
            [StringTable.aVW()] = StringTable.BAH(),
            [StringTable.aVw()] = StringTable.BAh(),
            [StringTable.aVX()] = StringTable.BAI(),
            [StringTable.aVY()] = StringTable.BAi(),
            [StringTable.aVZ()] = StringTable.BAJ(),
            [StringTable.avA()] = StringTable.BAj(),
            [StringTable.avB()] = StringTable.BAK(),
            [StringTable.avC()] = StringTable.BAk(),
            [StringTable.avD()] = StringTable.BAL(),
            [StringTable.avE()] = StringTable.BAl(),
            [StringTable.avF()] = StringTable.BAM(),
            [StringTable.avG()] = StringTable.BAm(),
            [StringTable.avH()] = StringTable.BAN(),
            [StringTable.avI()] = StringTable.BAn(),
            [StringTable.avJ()] = StringTable.BAO(),
            [StringTable.avK()] = StringTable.BAo(),
            [StringTable.avL()] = StringTable.BAP(),
            [StringTable.avM()] = StringTable.BAp(),
            [StringTable.avN()] = StringTable.BAQ(),
            [StringTable.avO()] = StringTable.BAq(),
            [StringTable.avQ()] = StringTable.BAR(),
            [StringTable.avR()] = StringTable.BAr(),
            [StringTable.avr()] = StringTable.BAS(),
            [StringTable.avs()] = StringTable.BAr(),
            [StringTable.avT()] = StringTable.BAs(),
            [StringTable.avU()] = StringTable.BAT(),
            [StringTable.avV()] = StringTable.BAt(),
            [StringTable.avW()] = StringTable.BAU(),
            [StringTable.avX()] = StringTable.BAu(),
            [StringTable.avY()] = StringTable.BAV(),
            [StringTable.avZ()] = StringTable.BAv(),
            [StringTable.aWA()] = StringTable.BAW(),
            [StringTable.aWB()] = StringTable.BAw(),
            [StringTable.aWC()] = StringTable.BAX(),
            [StringTable.Sc()] = StringTable.BAx(),
            [StringTable.TG()] = StringTable.BAY(),
            [StringTable.SD()] = StringTable.aMI(),
            [StringTable.Sd()] = StringTable.BAy(),
            [StringTable.Se()] = StringTable.BAZ(),
            [StringTable.Sf()] = StringTable.BAz(),
            [StringTable.Sg()] = StringTable.BaA(),
            [StringTable.Sh()] = StringTable.Baa(),
            [StringTable.Si()] = StringTable.BaB(),
            [StringTable.aWI()] = StringTable.Bab(),
            [StringTable.SM()] = StringTable.azv(),
            [StringTable.Sm()] = StringTable.aMM(),
            [StringTable.Sn()] = StringTable.amB(),
            [StringTable.So()] = StringTable.aMk(),
            [StringTable.Sp()] = StringTable.BaC(),
            [StringTable.Sq()] = StringTable.Bac(),
            [StringTable.Sb()] = StringTable.aML(),
            [StringTable.SC()] = StringTable.BaD(),
            [StringTable.SU()] = StringTable.Bad(),
            [StringTable.SV()] = StringTable.ala(),
            [StringTable.Sw()] = StringTable.BaE(),
            [StringTable.Sx()] = StringTable.Bae(),
            [StringTable.Sy()] = StringTable.BaF(),
            [StringTable.aWm()] = StringTable.Baf(),
            [StringTable.aWn()] = StringTable.BaG(),
            [StringTable.aWo()] = StringTable.Bag(),
            [StringTable.aWp()] = StringTable.BaH(),
            [StringTable.aWq()] = StringTable.Bah(),
            [StringTable.aWr()] = StringTable.BaI(),
            [StringTable.su()] = StringTable.Bai(),
            [StringTable.aWY()] = StringTable.BaJ(),
            [StringTable.aWZ()] = StringTable.Baj(),
            [StringTable.Sz()] = StringTable.BaK(),
            [StringTable.sa()] = StringTable.Bak(),
            [StringTable.sB()] = StringTable.BaL(),
            [StringTable.sC()] = StringTable.Bal(),
            [StringTable.sF()] = StringTable.BaM(),
            [StringTable.sG()] = StringTable.Bam(),
            [StringTable.sH()] = StringTable.BaN(),
            [StringTable.awD()] = StringTable.Ban(),
            [StringTable.sJ()] = StringTable.BaO(),
            [StringTable.sK()] = StringTable.Bao(),
            [StringTable.sI()] = StringTable.BaP(),
            [StringTable.KZ()] = StringTable.awG(),
            [StringTable.sL()] = StringTable.Bap(),
            [StringTable.sM()] = StringTable.BaQ(),
            [StringTable.sN()] = StringTable.Baq(),
            [StringTable.sO()] = StringTable.BaR(),
            [StringTable.sP()] = StringTable.Bar(),
            [StringTable.sQ()] = StringTable.BaS(),
            [StringTable.sR()] = StringTable.Bas(),
            [StringTable.sS()] = StringTable.BaT(),
            [StringTable.ss()] = StringTable.Bat(),
            [StringTable.st()] = StringTable.BaU(),
            [StringTable.kA()] = StringTable.BAa(),
            [StringTable.sz()] = StringTable.Bau(),
            [StringTable.Ta()] = StringTable.BAG(),
            [StringTable.Tb()] = StringTable.BaV(),
            [StringTable.TF()] = StringTable.Bav(),
            [StringTable.awr()] = StringTable.BaW(),
            [StringTable.tm()] = StringTable.Baw(),
            [StringTable.tM()] = StringTable.BaX(),
            [StringTable.awt()] = StringTable.Bax(),
            [StringTable.awu()] = StringTable.aLs(),
            [StringTable.awv()] = StringTable.BaY(),
            [StringTable.aww()] = StringTable.Bax(),
            [StringTable.awx()] = StringTable.azv(),
            [StringTable.awy()] = StringTable.Bay(),
            [StringTable.awz()] = StringTable.BaZ(),
            [StringTable.aXa()] = StringTable.Baz(),
            [StringTable.aXb()] = StringTable.ajO(),
            [StringTable.aXc()] = StringTable.aja(),
            [StringTable.aXd()] = StringTable.BBA(),
            [StringTable.aXe()] = StringTable.BBa(),
            [StringTable.aXf()] = StringTable.BBB(),
            [StringTable.aXg()] = StringTable.BBb(),
            [StringTable.aXh()] = StringTable.BBC(),
            [StringTable.aXi()] = StringTable.BBc(),
            [StringTable.jK()] = StringTable.BBD(),
            [StringTable.aXj()] = StringTable.BBd(),
            [StringTable.aXk()] = StringTable.BBE(),
            [StringTable.to()] = StringTable.BBe(),
            [StringTable.aXM()] = StringTable.BBF(),
            [StringTable.aXN()] = StringTable.BBf(),
            [StringTable.aXO()] = StringTable.BBG(),
            [StringTable.aXP()] = StringTable.aMI(),
            [StringTable.aXp()] = StringTable.alk(),
            [StringTable.aXQ()] = StringTable.BBg(),
            [StringTable.aXq()] = StringTable.Ban(),
            [StringTable.aXR()] = StringTable.aMa(),
            [StringTable.aXr()] = StringTable.ajt(),
            [StringTable.aXS()] = StringTable.BBH(),
            [StringTable.aXs()] = StringTable.aMf()
        };
    }

    /// <summary>
    /// Supplies text for the StringTable.aru() language. It is merged under CoreStrings.C() and
    /// LanguageTables.GetQuinaryTable() and then over a copy of the base dictionary, with the same
    /// key set as the other three non-base tables.
    /// </summary>
    private static Dictionary<string, string> QuinaryCommon()
    {
        // Shared entries follow the same pattern: SD and aXP map to apA, awD and aXq to BCc, auj
        // and SM to BBp, auI and kA to BBo, aVU and Ta to BBV, avR and avs to Bbg, and awt and aww
        // to BCm. KZ maps to awG, as in every table. BuildTranslations stores these values under
        // the aru code only. A key missing here is taken from this language's later layers and
        // otherwise from the base dictionary, never from another non-base language.
        return new Dictionary<string, string>
        {
            [StringTable.GR()] = StringTable.BBh(),
            [StringTable.aua()] = StringTable.BBI(),
            [StringTable.auB()] = StringTable.BBi(),
            [StringTable.auC()] = StringTable.BBJ(),
            [StringTable.rQ()] = StringTable.BBj(),
            [StringTable.rq()] = StringTable.BBK(),
            [StringTable.rR()] = StringTable.BBk(),
            [StringTable.rr()] = StringTable.BBL(),
            [StringTable.rS()] = StringTable.BBl(),
            [StringTable.rs()] = StringTable.BBM(),
            [StringTable.rT()] = StringTable.BBm(),
            [StringTable.rt()] = StringTable.BBN(),
            [StringTable.rU()] = StringTable.BBn(),
            [StringTable.ru()] = StringTable.BBO(),
            [StringTable.auI()] = StringTable.BBo(),
            [StringTable.auJ()] = StringTable.BBP(),
            [StringTable.auj()] = StringTable.BBp(),
            [StringTable.auk()] = StringTable.BBQ(),
            [StringTable.aul()] = StringTable.aRO(),
            [StringTable.aum()] = StringTable.BBq(),
            [StringTable.aVl()] = StringTable.BBR(),
            [StringTable.aVm()] = StringTable.BBr(),
            [StringTable.aVn()] = StringTable.BBS(),
            [StringTable.aVo()] = StringTable.BBs(),
            [StringTable.aVp()] = StringTable.anU(),
            [StringTable.aVQ()] = StringTable.BBT(),
            [StringTable.aVR()] = StringTable.BBt(),
            [StringTable.aVS()] = StringTable.BBU(),
            [StringTable.aVT()] = StringTable.BBu(),
            [StringTable.aVU()] = StringTable.BBV(),
            [StringTable.aVV()] = StringTable.BBv(),
            [StringTable.aVW()] = StringTable.BBW(),
            [StringTable.aVw()] = StringTable.BBw(),
            [StringTable.aVX()] = StringTable.BBX(),
            [StringTable.aVY()] = StringTable.BBx(),
            [StringTable.aVZ()] = StringTable.BBY(),
            [StringTable.avA()] = StringTable.BBy(),
            [StringTable.avB()] = StringTable.BBZ(),
            [StringTable.avC()] = StringTable.BBz(),
            [StringTable.avD()] = StringTable.BbA(),
            [StringTable.avE()] = StringTable.Bba(),
            [StringTable.avF()] = StringTable.BbB(),
            [StringTable.avG()] = StringTable.Bbb(),
            [StringTable.avH()] = StringTable.BbC(),
            [StringTable.avI()] = StringTable.Bbc(),
            [StringTable.avJ()] = StringTable.BbD(),
            [StringTable.avK()] = StringTable.Bbd(),
            [StringTable.avL()] = StringTable.BbE(),
            [StringTable.avM()] = StringTable.Bbe(),
            [StringTable.avN()] = StringTable.BbF(),
            [StringTable.avO()] = StringTable.Bbf(),
            [StringTable.avQ()] = StringTable.BbG(),
            [StringTable.avR()] = StringTable.Bbg(),
            [StringTable.avr()] = StringTable.BbH(),
            [StringTable.avs()] = StringTable.Bbg(),
            [StringTable.avT()] = StringTable.Bbh(),
            [StringTable.avU()] = StringTable.BbI(),
            [StringTable.avV()] = StringTable.Bbi(),
            [StringTable.avW()] = StringTable.BbJ(),
            [StringTable.avX()] = StringTable.Bbj(),
            [StringTable.avY()] = StringTable.BbK(),
            [StringTable.avZ()] = StringTable.Bbk(),
            [StringTable.aWA()] = StringTable.BbL(),
            [StringTable.aWB()] = StringTable.Bbl(),
            [StringTable.aWC()] = StringTable.BbM(),
            [StringTable.Sc()] = StringTable.Bbm(),
            [StringTable.TG()] = StringTable.BbN(),
            [StringTable.SD()] = StringTable.apA(),
            [StringTable.Sd()] = StringTable.Bbn(),
            [StringTable.Se()] = StringTable.BbO(),
            [StringTable.Sf()] = StringTable.Bbo(),
            [StringTable.Sg()] = StringTable.BbP(),
            [StringTable.Sh()] = StringTable.Bbp(),
            [StringTable.Si()] = StringTable.BbQ(),
            [StringTable.aWI()] = StringTable.Bbq(),
            [StringTable.SM()] = StringTable.BBp(),
            [StringTable.Sm()] = StringTable.aQN(),
            [StringTable.Sn()] = StringTable.aqC(),
            [StringTable.So()] = StringTable.aQl(),
            [StringTable.Sp()] = StringTable.BbR(),
            [StringTable.Sq()] = StringTable.Bbr(),
            [StringTable.Sb()] = StringTable.aQM(),
            [StringTable.SC()] = StringTable.BbS(),
            [StringTable.SU()] = StringTable.Bbs(),
            [StringTable.SV()] = StringTable.apb(),
            [StringTable.Sw()] = StringTable.BbT(),
            [StringTable.Sx()] = StringTable.Bbt(),
            [StringTable.Sy()] = StringTable.BbU(),
            [StringTable.aWm()] = StringTable.Bbu(),
            [StringTable.aWn()] = StringTable.BbV(),
            [StringTable.aWo()] = StringTable.Bbv(),
            [StringTable.aWp()] = StringTable.BbW(),
            [StringTable.aWq()] = StringTable.Bbw(),
            [StringTable.aWr()] = StringTable.BbX(),
            [StringTable.su()] = StringTable.Bbx(),
            [StringTable.aWY()] = StringTable.BbY(),
            [StringTable.aWZ()] = StringTable.Bby(),
            [StringTable.Sz()] = StringTable.BbZ(),
            [StringTable.sa()] = StringTable.Bbz(),
            [StringTable.sB()] = StringTable.BCA(),
            [StringTable.sC()] = StringTable.BCa(),
            [StringTable.sF()] = StringTable.BCB(),
            [StringTable.sG()] = StringTable.BCb(),
            [StringTable.sH()] = StringTable.BCC(),
            [StringTable.awD()] = StringTable.BCc(),
            [StringTable.sJ()] = StringTable.BCD(),
            [StringTable.sK()] = StringTable.BCd(),
            [StringTable.sI()] = StringTable.BCE(),
            [StringTable.KZ()] = StringTable.awG(),
            [StringTable.sL()] = StringTable.BCe(),
            [StringTable.sM()] = StringTable.BCF(),
            [StringTable.sN()] = StringTable.BCf(),
            [StringTable.sO()] = StringTable.BCG(),
            [StringTable.sP()] = StringTable.BCg(),
            [StringTable.sQ()] = StringTable.BCH(),
            [StringTable.sR()] = StringTable.BCh(),
            [StringTable.sS()] = StringTable.BCI(),
            [StringTable.ss()] = StringTable.BCi(),
            [StringTable.st()] = StringTable.BCJ(),
            [StringTable.kA()] = StringTable.BBo(),
            [StringTable.sz()] = StringTable.BCj(),
            [StringTable.Ta()] = StringTable.BBV(),
            [StringTable.Tb()] = StringTable.BCK(),
            [StringTable.TF()] = StringTable.BCk(),
            [StringTable.awr()] = StringTable.BCL(),
            [StringTable.tm()] = StringTable.BCl(),
            [StringTable.tM()] = StringTable.BCM(),
            [StringTable.awt()] = StringTable.BCm(),
            [StringTable.awu()] = StringTable.aPU(),
            [StringTable.awv()] = StringTable.BCN(),
            [StringTable.aww()] = StringTable.BCm(),
            [StringTable.awx()] = StringTable.BCn(),
            [StringTable.awy()] = StringTable.BCO(),
            [StringTable.awz()] = StringTable.BCo(),
            [StringTable.aXa()] = StringTable.BCP(),
            [StringTable.aXb()] = StringTable.BCp(),
            [StringTable.aXc()] = StringTable.BCQ(),
            [StringTable.aXd()] = StringTable.BCq(),
            [StringTable.aXe()] = StringTable.BCR(),
            [StringTable.aXf()] = StringTable.BCr(),
            [StringTable.aXg()] = StringTable.BCS(),
            [StringTable.aXh()] = StringTable.BCs(),
            [StringTable.aXi()] = StringTable.BCT(),
            [StringTable.jK()] = StringTable.BCt(),
            [StringTable.aXj()] = StringTable.BCU(),
            [StringTable.aXk()] = StringTable.BCu(),
            [StringTable.to()] = StringTable.BCV(),
            [StringTable.aXM()] = StringTable.BCv(),
            [StringTable.aXN()] = StringTable.BCW(),
            [StringTable.aXO()] = StringTable.BCw(),
            [StringTable.aXP()] = StringTable.apA(),
            [StringTable.aXp()] = StringTable.BCX(),
            [StringTable.aXQ()] = StringTable.BCx(),
            [StringTable.aXq()] = StringTable.BCc(),
            [StringTable.aXR()] = StringTable.BCY(),
            [StringTable.aXr()] = StringTable.anW(),
            [StringTable.aXS()] = StringTable.BCy(),
            [StringTable.aXs()] = StringTable.aQg()
        };
    }
}
