/*
 * Supplies five fixed string-to-string tables, each built anew from StringTable calls on every
 * request. The primary table is the largest. The secondary, tertiary, quaternary and quinary
 * tables each hold the same 17 keys, and all 17 also appear in the primary table, paired with
 * their own value calls. Every table uses the default ordinal, case-sensitive comparer. Because
 * the initializers use indexer syntax, a repeated key would keep only its later value instead of
 * throwing. Each caller gets its own copy, so editing a returned table never affects another call.
 */
using Resources;

namespace App.Bootstrap;

/// <summary>
/// Has no fields; each method only builds and returns a table.
/// </summary>
internal static class LanguageTables
{
    /// <summary>
    /// The broadest table. The other four cover only a subset of its keys, so a key missing here
    /// misses in all five tables.
    /// </summary>
    public static Dictionary<string, string> GetPrimaryTable()
    {
        // Two keys, mS() and RN(), both map to the mr() call, so changing that one value changes
        // the text behind both keys.
        return new Dictionary<string, string>
        {
            [StringTable.aTD()] = StringTable.aTd(),
            [StringTable.Ml()] = StringTable.aTE(),
            [StringTable.aTe()] = StringTable.Mt(),
            [StringTable.mc()] = StringTable.mC(),
            [StringTable.mG()] = StringTable.mf(),
            [StringTable.ml()] = StringTable.mL(),
            [StringTable.mS()] = StringTable.mr(),
            [StringTable.aTF()] = StringTable.mZ(),
            [StringTable.NO()] = StringTable.aTf(),
            [StringTable.Mi()] = StringTable.aTG(),
            [StringTable.Nq()] = StringTable.aTg(),
            [StringTable.MU()] = StringTable.aTH(),
            [StringTable.MY()] = StringTable.aTh(),
            [StringTable.mz()] = StringTable.aTI(),
            [StringTable.ND()] = StringTable.aTi(),
            [StringTable.NG()] = StringTable.aTJ(),
            [StringTable.NL()] = StringTable.aTj(),
            [StringTable.MT()] = StringTable.aTK(),
            [StringTable.mb()] = StringTable.aTk(),
            [StringTable.mF()] = StringTable.aTL(),
            [StringTable.mk()] = StringTable.aTl(),
            [StringTable.mR()] = StringTable.aTM(),
            [StringTable.my()] = StringTable.aTm(),
            [StringTable.Ri()] = StringTable.aTN(),
            [StringTable.Rj()] = StringTable.aTn(),
            [StringTable.RK()] = StringTable.aTO(),
            [StringTable.RL()] = StringTable.aTo(),
            [StringTable.Rl()] = StringTable.aTP(),
            [StringTable.RM()] = StringTable.aTp(),
            [StringTable.Rm()] = StringTable.aTQ(),
            [StringTable.RN()] = StringTable.mr(),
            [StringTable.Rn()] = StringTable.aTq(),
            [StringTable.Ro()] = StringTable.aTR(),
            [StringTable.Rp()] = StringTable.aTr(),
            [StringTable.Rq()] = StringTable.aTS(),
            [StringTable.Mw()] = StringTable.ar(),
            [StringTable.MX()] = StringTable.aS(),
            [StringTable.Rr()] = StringTable.Rh(),
            [StringTable.RS()] = StringTable.aTs(),
            [StringTable.Rs()] = StringTable.aTT(),
            [StringTable.RT()] = StringTable.aTt(),
            [StringTable.Na()] = StringTable.BJ(),
            [StringTable.Ru()] = StringTable.aTU(),
            [StringTable.Ni()] = StringTable.BO(),
            [StringTable.NI()] = StringTable.Bn(),
            [StringTable.RY()] = StringTable.aTu(),
            [StringTable.Rx()] = StringTable.aTV(),
            [StringTable.ra()] = StringTable.Ry(),
            [StringTable.rB()] = StringTable.RZ(),
            [StringTable.rb()] = StringTable.Rz(),
            [StringTable.rC()] = StringTable.rA(),
            [StringTable.Mn()] = StringTable.ak(),
            [StringTable.MO()] = StringTable.aL(),
            [StringTable.Mo()] = StringTable.al(),
            [StringTable.MP()] = StringTable.aTv(),
            [StringTable.Mp()] = StringTable.aTW(),
            [StringTable.MQ()] = StringTable.aTw(),
            [StringTable.Mq()] = StringTable.aTX(),
            [StringTable.MR()] = StringTable.ao(),
            [StringTable.Mr()] = StringTable.aTx(),
            [StringTable.MS()] = StringTable.aO(),
            [StringTable.MV()] = StringTable.aQ(),
            [StringTable.Mv()] = StringTable.aq(),
            [StringTable.MW()] = StringTable.aR(),
            [StringTable.MZ()] = StringTable.aT(),
            [StringTable.Mz()] = StringTable.at(),
            [StringTable.mA()] = StringTable.aU(),
            [StringTable.ma()] = StringTable.au(),
            [StringTable.mD()] = StringTable.wx(),
            [StringTable.md()] = StringTable.av(),
            [StringTable.mg()] = StringTable.aTY(),
            [StringTable.mH()] = StringTable.aw(),
            [StringTable.mh()] = StringTable.aY(),
            [StringTable.mI()] = StringTable.aTy(),
            [StringTable.mi()] = StringTable.aTZ(),
            [StringTable.mJ()] = StringTable.aTz(),
            [StringTable.mj()] = StringTable.aZ(),
            [StringTable.mm()] = StringTable.az(),
            [StringTable.mn()] = StringTable.atA(),
            [StringTable.mO()] = StringTable.ata(),
            [StringTable.mo()] = StringTable.atB(),
            [StringTable.mP()] = StringTable.atb(),
            [StringTable.mp()] = StringTable.atC(),
            [StringTable.mQ()] = StringTable.atc(),
            [StringTable.mT()] = StringTable.Bd(),
            [StringTable.mt()] = StringTable.BE(),
            [StringTable.mU()] = StringTable.Be(),
            [StringTable.mV()] = StringTable.atD(),
            [StringTable.mv()] = StringTable.Bg(),
            [StringTable.mW()] = StringTable.BH(),
            [StringTable.mw()] = StringTable.atd(),
            [StringTable.mX()] = StringTable.atE(),
            [StringTable.mx()] = StringTable.Bi(),
            [StringTable.NE()] = StringTable.BL(),
            [StringTable.Ne()] = StringTable.Bl(),
            [StringTable.NF()] = StringTable.BM(),
            [StringTable.NH()] = StringTable.Bm(),
            [StringTable.NK()] = StringTable.Bp(),
            [StringTable.NM()] = StringTable.BQ(),
            [StringTable.Nm()] = StringTable.Bq(),
            [StringTable.NP()] = StringTable.ate(),
            [StringTable.Np()] = StringTable.Z(),
        };
    }

    /// <summary>
    /// Covers only the 17 shared keys; a lookup for any other primary-table key misses here.
    /// </summary>
    public static Dictionary<string, string> GetSecondaryTable()
    {
        // The first eleven keys follow the primary table's order. The last six come in a different
        // order than in the primary table, which only matters when the table is enumerated.
        return new Dictionary<string, string>
        {
            [StringTable.aTD()] = StringTable.atF(),
            [StringTable.Ml()] = StringTable.atf(),
            [StringTable.aTe()] = StringTable.atG(),
            [StringTable.mc()] = StringTable.atg(),
            [StringTable.mG()] = StringTable.atH(),
            [StringTable.ml()] = StringTable.afE(),
            [StringTable.mS()] = StringTable.ath(),
            [StringTable.aTF()] = StringTable.atI(),
            [StringTable.NO()] = StringTable.ati(),
            [StringTable.Mi()] = StringTable.atJ(),
            [StringTable.Nq()] = StringTable.atj(),
            [StringTable.ra()] = StringTable.atK(),
            [StringTable.rB()] = StringTable.atk(),
            [StringTable.rb()] = StringTable.atL(),
            [StringTable.rC()] = StringTable.atl(),
            [StringTable.RY()] = StringTable.atM(),
            [StringTable.Rx()] = StringTable.atm(),
        };
    }

    /// <summary>
    /// Same 17 keys as the secondary table. mG() and Mi() take the same calls there, atH() and
    /// atJ(), so those two entries match between the two tables.
    /// </summary>
    public static Dictionary<string, string> GetTertiaryTable()
    {
        // Every other entry uses a different StringTable call from its secondary-table
        // counterpart.
        return new Dictionary<string, string>
        {
            [StringTable.aTD()] = StringTable.atN(),
            [StringTable.Ml()] = StringTable.atn(),
            [StringTable.aTe()] = StringTable.atO(),
            [StringTable.mc()] = StringTable.ato(),
            [StringTable.mG()] = StringTable.atH(),
            [StringTable.ml()] = StringTable.atP(),
            [StringTable.mS()] = StringTable.atp(),
            [StringTable.aTF()] = StringTable.atQ(),
            [StringTable.NO()] = StringTable.atq(),
            [StringTable.Mi()] = StringTable.atJ(),
            [StringTable.Nq()] = StringTable.atR(),
            [StringTable.ra()] = StringTable.atr(),
            [StringTable.rB()] = StringTable.atS(),
            [StringTable.rb()] = StringTable.ats(),
            [StringTable.rC()] = StringTable.atT(),
            [StringTable.RY()] = StringTable.att(),
            [StringTable.Rx()] = StringTable.atU(),
        };
    }

    /// <summary>
    /// Same key list again, so at present a lookup that hits in any of the four smaller tables hits
    /// in all of them.
    /// </summary>
    public static Dictionary<string, string> GetQuaternaryTable()
    {
        // Values come from calls distinct from the secondary and tertiary ones for every key.
        return new Dictionary<string, string>
        {
            [StringTable.aTD()] = StringTable.atu(),
            [StringTable.Ml()] = StringTable.atV(),
            [StringTable.aTe()] = StringTable.alT(),
            [StringTable.mc()] = StringTable.atv(),
            [StringTable.mG()] = StringTable.atW(),
            [StringTable.ml()] = StringTable.ami(),
            [StringTable.mS()] = StringTable.atw(),
            [StringTable.aTF()] = StringTable.atX(),
            [StringTable.NO()] = StringTable.atx(),
            [StringTable.Mi()] = StringTable.atY(),
            [StringTable.Nq()] = StringTable.aty(),
            [StringTable.ra()] = StringTable.atZ(),
            [StringTable.rB()] = StringTable.atz(),
            [StringTable.rb()] = StringTable.aUA(),
            [StringTable.rC()] = StringTable.aUa(),
            [StringTable.RY()] = StringTable.aUB(),
            [StringTable.Rx()] = StringTable.aUb(),
        };
    }

    /// <summary>
    /// Fifth table on the same 17-key list; it shares no value calls with the other smaller tables.
    /// </summary>
    public static Dictionary<string, string> GetQuinaryTable()
    {
        // Built fresh on each call like the others, so the full set of StringTable calls runs
        // every time.
        return new Dictionary<string, string>
        {
            [StringTable.aTD()] = StringTable.aUC(),
            [StringTable.Ml()] = StringTable.aUc(),
            [StringTable.aTe()] = StringTable.aUD(),
            [StringTable.mc()] = StringTable.aUd(),
            [StringTable.mG()] = StringTable.aUE(),
            [StringTable.ml()] = StringTable.aUe(),
            [StringTable.mS()] = StringTable.aUF(),
            [StringTable.aTF()] = StringTable.aUf(),
            [StringTable.NO()] = StringTable.aUG(),
            [StringTable.Mi()] = StringTable.aUg(),
            [StringTable.Nq()] = StringTable.aUH(),
            [StringTable.ra()] = StringTable.aUh(),
            [StringTable.rB()] = StringTable.aUI(),
            [StringTable.rb()] = StringTable.aUi(),
            [StringTable.rC()] = StringTable.aUJ(),
            [StringTable.RY()] = StringTable.aUj(),
            [StringTable.Rx()] = StringTable.aUK(),
        };
    }
}
