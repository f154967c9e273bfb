/*
 * Builds a fixed list of engineering calculator tools once, when the type is first used, and
 * serves it by id or by category. Each ToolSpec pairs its input field specs and result labels with
 * a Calculate delegate. That delegate reads inputs from a dictionary keyed by each field's Loc
 * string, where a missing key reads as 0, and calls a calculator in EngineeringToolKit or another
 * service. It then returns one string per result, formatted through Fmt and in the order of
 * Results. The category list is held separately, so it sets its own display order whatever order
 * the tools come in. Both static lists are readonly and are initialized in textual order, with
 * s_categories before s_tools; nothing in this class changes them afterwards.
 */
using VeldaNex.Core.Services;

namespace VeldaNex.Core.Engineering;

/// <summary>
/// The Engineering Tool catalog: every procedure, its inputs, and the outputs it describes. Tools
/// are grouped by category. A composite tool (the full well hydraulics model) sits beside the
/// atomic formulas.
///
/// This is portable, pure-math code.
/// </summary>
public static class ToolCatalog
{
    /// <summary>
    /// Returns the fixed category order from s_categories, not an order derived from the tools, so
    /// the list can name a category that no tool uses.
    /// </summary>
    public static IReadOnlyList<string> Categories => s_categories;

    /// <summary>
    /// Holds every tool in declaration order, which is the order BuildTools lists them in, starting
    /// with annular velocity and ending with the power-law annulus.
    /// </summary>
    public static IReadOnlyList<ToolSpec> All => s_tools;

    /// <summary>
    /// Matches with string ==, which is an ordinal comparison, and preserves declaration order. It
    /// builds a new list on every call, so callers may keep it. A category with no tools gives an
    /// empty list rather than null.
    /// </summary>
    public static IReadOnlyList<ToolSpec> ForCategory(string category) => s_tools.Where(t => t.Category == category).ToList();

    /// <summary>
    /// Returns null when no tool has the id, and returns the first match if two tools ever shared
    /// an id. That is why each Id string in BuildTools must stay unique for every tool to be
    /// reachable.
    /// </summary>
    public static ToolSpec? Find(string id) => s_tools.FirstOrDefault(t => t.Id == id);

    /// <summary>
    /// GetValueOrDefault returns 0.0 for a key the caller did not supply, so every formula quietly
    /// receives zero for an absent field instead of failing. The rop and rheology tools below rely
    /// on this by treating 0 as "not entered".
    /// </summary>
    private static double Value(IReadOnlyDictionary<string, double> inputs, string key) => inputs.GetValueOrDefault(key);

    /// <summary>
    /// Runs once, from the s_tools initializer. Any exception thrown while building these specs or
    /// reading the Loc values surfaces as a TypeInitializationException on first use of
    /// ToolCatalog. Each Calculate lambda reads its inputs back by the same Loc string passed as
    /// the first ToolFieldSpec argument. It must return exactly as many strings as its Results
    /// array has entries, in the same order; every tool here does so.
    /// </summary>
    private static IReadOnlyList<ToolSpec> BuildTools() => new List<ToolSpec>
    {
        new()
        {
            // The Id is the stable lookup key for Find, and it stays independent of the localized
            // Title and Category texts. Its Calculate calls Fmt without a decimals argument, so
            // the default of 10 decimals goes to NumberDisplay.Format.
            Id = "annular-velocity",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolAnnularVelocity,
            Subtitle = Loc.ToolAnnularVelocitySub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateAbbrev, 350),
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdAbbrev, 8.75),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultAnnularVelocity) },
            Calculate = i => new[] { Fmt(EngineeringToolKit.AnnularVelocityFtMin(Value(i, Loc.FieldFlowRate), Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe))) }
        },
        new()
        {
            Id = "bit-hydraulics",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolBitHydraulics,
            Subtitle = Loc.ToolBitHydraulicsSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldBitTfa, Loc.FieldBitTfaShort, 0.331),
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldPumpPressure, Loc.FieldPumpPressureShort, 2800),
                new ToolFieldSpec(Loc.FieldBitDiameter, Loc.FieldBitDiameterShort, 8.5)
            },
            Results = new[]
            {
                new ToolResultSpec(Loc.ResultPressureLossBit),
                new ToolResultSpec(Loc.ResultHp),
                new ToolResultSpec(Loc.ResultHsi),
                new ToolResultSpec(Loc.ResultNozzleVelocity),
                new ToolResultSpec(Loc.ResultImpactForce),
                new ToolResultSpec(Loc.ResultJetVelocity)
            },
            Calculate = i =>
            {
                // The six tuple items are positional (callee order: nozzle velocity, impact force,
                // bit pressure drop, bit HHP, HSI, system HHP); the jet velocity is the nozzle velocity.
                var (vn, force, loss, hhp, hps, _) = EngineeringToolKit.BitHydraulics(
                    Value(i, Loc.FieldBitTfa), Value(i, Loc.FieldFlowRate), Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldPumpPressure), Value(i, Loc.FieldBitDiameter));
                // The returned order follows Results, not the tuple order: pressure loss, bit HHP
                // and HSI come first, then nozzle velocity, impact force, and nozzle velocity
                // again. Pressures and horsepower use 0 decimals, velocities 1 and force 2.
                return new[] { Fmt(loss, 0), Fmt(hhp, 0), Fmt(hps, 0), Fmt(vn, 1), Fmt(force, 2), Fmt(vn, 1) };
            }
        },
        new()
        {
            Id = "critical-annulus",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolCriticalAnnulus,
            Subtitle = Loc.ToolCriticalAnnulusSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdShort, 8.75),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldPv, Loc.FieldPvShort, 18),
                new ToolFieldSpec(Loc.FieldYp, Loc.FieldYpShort, 12)
            },
            Results = new[]
            {
                new ToolResultSpec(Loc.ResultFannLowest),
                new ToolResultSpec(Loc.ResultCriticalAnnularVelocity),
                new ToolResultSpec(Loc.ResultCuttingsTransport)
            },
            Calculate = i =>
            {
                // Deconstructs a three-item tuple positionally, so the variable names only hold if
                // the callee returns the Fann value, critical velocity and category in that order.
                var (fann, cav, category) = EngineeringToolKit.CriticalAnnulus(
                    Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe), Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldPv), Value(i, Loc.FieldYp));
                // The third value goes through Fmt with 0 decimals like a number rather than being
                // passed through as text, so it is expected to be a numeric code.
                return new[] { Fmt(fann, 1), Fmt(cav, 0), Fmt(category, 0) };
            }
        },
        new()
        {
            Id = "critical-pipe",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolCriticalPipe,
            Subtitle = Loc.ToolCriticalPipeSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldId, Loc.FieldIdShort, 4.276),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldPv, Loc.FieldPvShort, 18),
                new ToolFieldSpec(Loc.FieldYp, Loc.FieldYpShort, 12)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultFannLowest), new ToolResultSpec(Loc.ResultCriticalAnnularVelocity) },
            Calculate = i =>
            {
                // Takes four inputs, with the pipe inside diameter read from FieldId rather than
                // FieldHoleId, and deconstructs a two-item tuple.
                var (fann, cpv) = EngineeringToolKit.CriticalPipe(Value(i, Loc.FieldId), Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldPv), Value(i, Loc.FieldYp));
                // The two strings fill the two Results entries in order: the Fann value to 1
                // decimal and the velocity to 0 decimals.
                return new[] { Fmt(fann, 1), Fmt(cpv, 0) };
            }
        },
        new()
        {
            Id = "ecd",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolEcd,
            Subtitle = Loc.ToolEcdSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldLengthFt, Loc.FieldLengthShort, 8500),
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdShort, 8.75),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5),
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldPv, Loc.FieldPvShort, 18),
                new ToolFieldSpec(Loc.FieldYp, Loc.FieldYpShort, 12)
            },
            Results = new[]
            {
                new ToolResultSpec(Loc.ResultEcd),
                new ToolResultSpec(Loc.ResultPressureDropAnnulus),
                new ToolResultSpec(Loc.ResultFlowRegime)
            },
            Calculate = i =>
            {
                // The ECD, annular pressure drop and flow-regime value come from one call, so all
                // three describe the same seven inputs.
                var (ecd, drop, zone) = EngineeringToolKit.EcdAnnulus(
                    Value(i, Loc.FieldLengthFt), Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe), Value(i, Loc.FieldFlowRate),
                    Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldPv), Value(i, Loc.FieldYp));
                // The regime is returned as the callee's own string with no Fmt call. ECD keeps 2
                // decimals and the pressure drop is rounded to whole psi.
                return new[] { Fmt(ecd, 2), Fmt(drop, 0), zone };
            }
        },
        new()
        {
            Id = "hydrostatic",
            Category = Loc.CatMudDataMath,
            Title = Loc.ToolHydrostatic,
            Subtitle = Loc.ToolHydrostaticSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldTvd, Loc.FieldTvdShort, 8500)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultHpPsi) },
            Calculate = i => new[] { Fmt(EngineeringToolKit.HydrostaticPsi(Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldTvd)), 0) }
        },
        new()
        {
            Id = "pressure-drop",
            Category = Loc.CatMudDataMath,
            Title = Loc.ToolPressureDrop,
            Subtitle = Loc.ToolPressureDropSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldLengthFt, Loc.FieldLengthFtShort, 8500),
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdShort, 8.75),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5),
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldPv, Loc.FieldPvShort, 18),
                new ToolFieldSpec(Loc.FieldYp, Loc.FieldYpShort, 12)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultPressureDropAnnulusPsi) },
            Calculate = i => new[] { Fmt(EngineeringToolKit.AnnularPressureDropPsi(
                Value(i, Loc.FieldLengthFt), Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe), Value(i, Loc.FieldFlowRate),
                Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldPv), Value(i, Loc.FieldYp)), 0) }
        },
        new()
        {
            Id = "barite",
            Category = Loc.CatOilfieldMath,
            Title = Loc.ToolBarite,
            Subtitle = Loc.ToolBariteSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldVolume, Loc.FieldVolumeShort, 850),
                new ToolFieldSpec(Loc.FieldInitialMw, Loc.FieldInitialMwShort, 10.2),
                new ToolFieldSpec(Loc.FieldRequiredMw, Loc.FieldRequiredMwShort, 10.8)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultSacks), new ToolResultSpec(Loc.ResultWaterAdded) },
            Calculate = i =>
            {
                // The sacks and the dilution water come from two separate calls that receive the
                // same volume and the same initial and required mud weights, so they stay
                // consistent with each other.
                var sacks = BariteCalculator.SacksToRaiseMw(Value(i, Loc.FieldVolume), Value(i, Loc.FieldInitialMw), Value(i, Loc.FieldRequiredMw));
                var water = BariteCalculator.DilutionWaterBbl(Value(i, Loc.FieldVolume), Value(i, Loc.FieldInitialMw), Value(i, Loc.FieldRequiredMw));
                // Both values use Fmt's default of 10 decimals. Unlike most tools, no rounding is
                // chosen here.
                return new[] { Fmt(sacks), Fmt(water) };
            }
        },
        new()
        {
            Id = "volume-pipe",
            Category = Loc.CatDaily,
            Title = Loc.ToolVolumePipe,
            Subtitle = Loc.ToolVolumePipeSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldDiameter, Loc.FieldIdShort, 4.276),
                new ToolFieldSpec(Loc.FieldLengthFt, Loc.FieldLengthFtShort, 8500)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultVolumeBbl) },
            Calculate = i => new[] { Fmt(EngineeringToolKit.PipeVolumeBbl(Value(i, Loc.FieldDiameter), Value(i, Loc.FieldLengthFt)), 2) }
        },
        new()
        {
            Id = "volume-annulus",
            Category = Loc.CatDaily,
            Title = Loc.ToolVolumeAnnulus,
            Subtitle = Loc.ToolVolumeAnnulusSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdShort, 8.75),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5),
                new ToolFieldSpec(Loc.FieldLengthFt, Loc.FieldLengthFtShort, 8500)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultVolumeBbl) },
            Calculate = i => new[] { Fmt(EngineeringToolKit.AnnulusVolumeBbl(Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe), Value(i, Loc.FieldLengthFt)), 2) }
        },
        new()
        {
            Id = "hole-volume",
            Category = Loc.CatDaily,
            Title = Loc.ToolHoleVolume,
            Subtitle = Loc.ToolHoleVolumeSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldDiameter, Loc.FieldDiameterShort, 8.5),
                new ToolFieldSpec(Loc.FieldLengthFt, Loc.FieldIntervalShort, 8500)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultVolumeBbl) },
            Calculate = i => new[] { Fmt(EngineeringToolKit.HoleVolumeBbl(Value(i, Loc.FieldDiameter), Value(i, Loc.FieldLengthFt)), 2) }
        },
        new()
        {
            Id = "pump-out",
            Category = Loc.CatCost,
            Title = Loc.ToolPumpOut,
            Subtitle = Loc.ToolPumpOutSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldBhaWeightAir, Loc.FieldBhaWeightAirShort, 180),
                new ToolFieldSpec(Loc.FieldBhaLength, Loc.FieldBhaLengthShort, 420),
                new ToolFieldSpec(Loc.FieldOocTorque, Loc.FieldOocTorqueShort, 610),
                new ToolFieldSpec(Loc.FieldStretch, Loc.FieldStretchShort, 1210),
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldPipeCapacity, Loc.FieldPipeCapacityShort, 0.0853)
            },
            Results = new[]
            {
                new ToolResultSpec(Loc.ResultBuoyantWeight),
                new ToolResultSpec(Loc.ResultWeightInMud),
                new ToolResultSpec(Loc.ResultSlackOffWeight),
                new ToolResultSpec(Loc.ResultOverPullForce),
                new ToolResultSpec(Loc.ResultMaxOverPull),
                new ToolResultSpec(Loc.ResultDpTensile),
                new ToolResultSpec(Loc.ResultSafeMaxPump)
            },
            Calculate = i =>
            {
                // Deconstructs a seven-item tuple, whose positions must match the seven Results
                // entries. The six inputs are passed in the same order as the Fields array.
                var (bw, wim, sow, opf, mop, dpT, safe) = EngineeringToolKit.PumpOut(
                    Value(i, Loc.FieldBhaWeightAir), Value(i, Loc.FieldBhaLength), Value(i, Loc.FieldOocTorque), Value(i, Loc.FieldStretch), Value(i, Loc.FieldFlowRate), Value(i, Loc.FieldPipeCapacity));
                // Weights and forces keep 1 decimal, while the maximum overpull, drill-pipe
                // tensile value and safe maximum pump value are rounded to 0 decimals.
                return new[] { Fmt(bw, 1), Fmt(wim, 1), Fmt(sow, 1), Fmt(opf, 1), Fmt(mop, 0), Fmt(dpT, 0), Fmt(safe, 0) };
            }
        },
        new()
        {
            Id = "foam",
            Category = Loc.CatPressure,
            Title = Loc.ToolFoam,
            Subtitle = Loc.ToolFoamSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldLiquidRate, Loc.FieldLiquidRateShort, 9),
                new ToolFieldSpec(Loc.FieldGasRate, Loc.FieldGasRateShort, 25),
                new ToolFieldSpec(Loc.FieldMudWeightPpg, Loc.FieldMudWeightPpgShort, 1)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultFoamQuality), new ToolResultSpec(Loc.ResultMudWeightInFoam), new ToolResultSpec(Loc.ResultNote) },
            Calculate = i =>
            {
                // FoamCalculator works in decimal, so each double input is cast to decimal. Such a
                // cast throws OverflowException for NaN, infinity, or a magnitude beyond decimal's
                // range, and that exception escapes Calculate.
                var r = FoamCalculator.Calculate((decimal)Value(i, Loc.FieldLiquidRate), (decimal)Value(i, Loc.FieldGasRate), (decimal)Value(i, Loc.FieldMudWeightPpg));
                // The decimal results are cast back to double only so that Fmt can format them.
                // The note is returned as text from the result.
                return new[] { Fmt((double)r.FoamQualityPercent, 1), Fmt((double)r.CompositeMwPpg, 2), r.Note };
            }
        },
        new()
        {
            Id = "oil-mud-properties",
            Category = Loc.CatOilfield,
            Title = Loc.ToolOilMudProps,
            Subtitle = Loc.ToolOilMudPropsSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldOilWaterRatio, Loc.FieldOilWaterRatioShort, 70),
                new ToolFieldSpec(Loc.FieldCaClPpm, Loc.FieldCaClPpmShort, 25),
                new ToolFieldSpec(Loc.FieldOilDensity, Loc.FieldOilDensityShort, 0.84),
                new ToolFieldSpec(Loc.FieldWaterDensity, Loc.FieldWaterDensityShort, 1.1),
                new ToolFieldSpec(Loc.FieldMudDensity, Loc.FieldMudDensityShort, 3),
                new ToolFieldSpec(Loc.FieldEmulsifierPct, Loc.FieldEmulsifierPctShort, 2)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultOilMudMw), new ToolResultSpec(Loc.ResultWaterMf), new ToolResultSpec(Loc.ResultMudWeightInFoam) },
            Calculate = i =>
            {
                // The oil/water ratio, CaCl value, both phase densities, mud density and
                // emulsifier percentage are passed in Fields order to one call that returns three
                // values.
                var (mw, wmf, ec) = EngineeringToolKit.OilMudProperties(
                    Value(i, Loc.FieldOilWaterRatio), Value(i, Loc.FieldCaClPpm), Value(i, Loc.FieldOilDensity), Value(i, Loc.FieldWaterDensity), Value(i, Loc.FieldMudDensity), Value(i, Loc.FieldEmulsifierPct));
                // Returns the mud weight to 1 decimal and the other two values to 2 decimals, in
                // Results order.
                return new[] { Fmt(mw, 1), Fmt(wmf, 2), Fmt(ec, 2) };
            }
        },
        new()
        {
            Id = "rop",
            Category = Loc.CatGas,
            Title = Loc.CatGas,
            Subtitle = Loc.ToolRopSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdAbbrev, 8.5),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldPv, Loc.FieldPvShort, 18),
                new ToolFieldSpec(Loc.FieldYp, Loc.FieldYpShort, 12),
                new ToolFieldSpec(Loc.FieldRpm, Loc.FieldRpmShort, 120),
                new ToolFieldSpec(Loc.FieldDHours, Loc.FieldDHoursShort, 5)
            },
            Results = new[]
            {
                new ToolResultSpec(Loc.ResultAnnularVelocity),
                new ToolResultSpec(Loc.ResultOverbalance),
                new ToolResultSpec(Loc.ResultEvaluation),
                new ToolResultSpec(Loc.ResultMseKpsi),
                new ToolResultSpec(Loc.ResultFormation),
                new ToolResultSpec(Loc.ResultShaleDInt),
                new ToolResultSpec(Loc.ResultNote)
            },
            Calculate = i =>
            {
                // Any hours value of zero or below, including a missing key that Value turns into
                // 0, falls back to 5. For example, an input of −2 or 0 gives 5, and 3 stays 3.
                var hours = Value(i, Loc.FieldDHours) > 0 ? Value(i, Loc.FieldDHours) : 5;
                // Receives the adjusted hours instead of the raw field, so the zero fallback above
                // is what the formula sees. The other seven inputs are read straight from the
                // dictionary.
                var (rop, over, evalStr, mseK, form, dInt, rpm) = EngineeringToolKit.MaxRop(
                    Value(i, Loc.FieldFlowRate), Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe), Value(i, Loc.FieldMudWeight),
                    Value(i, Loc.FieldPv), Value(i, Loc.FieldYp), Value(i, Loc.FieldRpm), hours);
                // The first six tuple items go through Fmt with 1, 1, 1, 2, 0 and 2 decimals. The
                // seventh item is returned as is and fills the note result.
                return new[] { Fmt(rop, 1), Fmt(over, 1), Fmt(evalStr, 1), Fmt(mseK, 2), Fmt(form, 0), Fmt(dInt, 2), rpm };
            }
        },
        new()
        {
            Id = "solids-removal",
            Category = Loc.CatSpecial,
            Title = Loc.ToolSolidsRemoval,
            Subtitle = Loc.ToolSolidsRemovalSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldSolidsFlowRate, Loc.FieldSolidsFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldDensityIn, Loc.FieldDensityInShort, 35),
                new ToolFieldSpec(Loc.FieldDensityOut, Loc.FieldDensityOutShort, 10.5),
                new ToolFieldSpec(Loc.FieldSolidSg, Loc.FieldSolidSgShort, 10.2),
                new ToolFieldSpec(Loc.FieldBaseMudSg, Loc.FieldBaseMudSgShort, 8),
                new ToolFieldSpec(Loc.FieldWaterLockPct, Loc.FieldWaterLockPctShort, 18)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultAmtSolidsWeIn), new ToolResultSpec(Loc.ResultBblBaseMudLost), new ToolResultSpec(Loc.ResultBblWaterLost) },
            Calculate = i =>
            {
                // Passes the six inputs in Fields order and deconstructs three values for the
                // three Results entries.
                var (weight, baseMud, water) = EngineeringToolKit.SolidsRemoval(
                    Value(i, Loc.FieldSolidsFlowRate), Value(i, Loc.FieldDensityIn), Value(i, Loc.FieldDensityOut), Value(i, Loc.FieldSolidSg), Value(i, Loc.FieldBaseMudSg), Value(i, Loc.FieldWaterLockPct));
                // The solids amount keeps 1 decimal, and both lost-volume figures are rounded to
                // whole barrels.
                return new[] { Fmt(weight, 1), Fmt(baseMud, 0), Fmt(water, 0) };
            }
        },
        new()
        {
            Id = "cost-effectiveness",
            Category = Loc.CatTripping,
            Title = Loc.CatTripping,
            Subtitle = Loc.ToolCostEffectivenessSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldTotalMudCost, Loc.FieldTotalMudCostShort, 12500),
                new ToolFieldSpec(Loc.FieldRigCostRental, Loc.FieldRigCostRentalShort, 285000),
                new ToolFieldSpec(Loc.FieldFootageDrilled, Loc.FieldFootageDrilledShort, 450)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultTotalRigFootage), new ToolResultSpec(Loc.ResultMudCostFoot) },
            Calculate = i =>
            {
                // Passes the mud cost, rig cost and footage in that order and deconstructs a
                // two-item tuple.
                var (footage, foot) = EngineeringToolKit.CostEffectiveness(Value(i, Loc.FieldTotalMudCost), Value(i, Loc.FieldRigCostRental), Value(i, Loc.FieldFootageDrilled));
                // Both values keep 2 decimals and fill the two Results entries in order.
                return new[] { Fmt(footage, 2), Fmt(foot, 2) };
            }
        },
        new()
        {
            Id = "rheology",
            Category = Loc.CatCompletion,
            Title = Loc.ToolRheology,
            Subtitle = Loc.ToolRheologySub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldFann600, Loc.FieldFann600Short, 45),
                new ToolFieldSpec(Loc.FieldFann300, Loc.FieldFann300Short, 28),
                new ToolFieldSpec(Loc.FieldFormationPorePressure, Loc.FieldFormationPorePressureShort, 8),
                new ToolFieldSpec(Loc.FieldFormationFracPressure, Loc.FieldFormationFracPressureShort, 6)
            },
            Results = new[]
            {
                new ToolResultSpec(Loc.FieldPvShort),
                new ToolResultSpec(Loc.FieldYpShort),
                new ToolResultSpec(Loc.ResultGel10Sec),
                new ToolResultSpec(Loc.ResultGel10Min)
            },
            Calculate = i =>
            {
                // A gel reading left at 0 counts as not measured.
                double? PositiveOrNull(string key)
                {
                    // Compares for exact equality with 0.0, and only for the formation pore and
                    // frac pressure keys. A zero in any other field, such as a Fann reading, is
                    // never treated as unset.
                    var isUnset = i.GetValueOrDefault(key) == 0.0 &&
                        (key == Loc.FieldFormationPorePressure || key == Loc.FieldFormationFracPressure);
                    // A zero in one of those two keys becomes null. Any other value, including a
                    // negative one, passes through unchanged: pore pressure 0 gives null, and 8
                    // gives 8.0.
                    return isUnset ? null : i.GetValueOrDefault(key);
                }

                // FannReadings is built positionally: the 600 and 300 readings, two explicit
                // nulls, and then the two possibly-null pressure values. Swapping these arguments
                // would silently change which reading each slot holds.
                var r = RheologyCalculator.BinghamFromFann(new RheologyCalculator.FannReadings(
                    Value(i, Loc.FieldFann600), Value(i, Loc.FieldFann300), null, null,
                    PositiveOrNull(Loc.FieldFormationPorePressure), PositiveOrNull(Loc.FieldFormationFracPressure)));
                // PV and YP are always formatted to 0 decimals. Each gel value shows
                // Loc.NotAvailable when the calculator left it null.
                return new[]
                {
                    Fmt(r.PlasticViscosityCp, 0),
                    Fmt(r.YieldPointLb100ft2, 0),
                    r.Gel10Sec.HasValue ? Fmt(r.Gel10Sec.Value, 0) : Loc.NotAvailable,
                    r.Gel10Min.HasValue ? Fmt(r.Gel10Min.Value, 0) : Loc.NotAvailable
                };
            }
        },
        new()
        {
            Id = "well-hydraulics",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolWellHydraulics,
            Subtitle = Loc.ToolWellHydraulicsSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdShort, 8.5),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5),
                new ToolFieldSpec(Loc.FieldId, Loc.FieldIdShort, 4.276),
                new ToolFieldSpec(Loc.FieldInterval, Loc.FieldIntervalShort, 8500),
                new ToolFieldSpec(Loc.FieldPv, Loc.FieldPvShort, 18),
                new ToolFieldSpec(Loc.FieldYp, Loc.FieldYpShort, 12)
            },
            Results = new[]
            {
                new ToolResultSpec(Loc.ResultAnnularVelocity),
                new ToolResultSpec(Loc.ResultPressureLoss),
                new ToolResultSpec(Loc.ResultEcd),
                new ToolResultSpec(Loc.ResultHydraulicHp)
            },
            Calculate = i =>
            {
                // The composite tool builds one Input record positionally from eight fields. The
                // pipe inside diameter comes from FieldId and the length from FieldInterval, and
                // their order must match the record's parameter order.
                var r = HydraulicsCalculator.Calculate(new HydraulicsCalculator.Input(
                    Value(i, Loc.FieldFlowRate), Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe),
                    Value(i, Loc.FieldId), Value(i, Loc.FieldInterval), Value(i, Loc.FieldPv), Value(i, Loc.FieldYp)));
                // Returns annular velocity and hydraulic horsepower to 1 decimal, pressure loss to
                // 0 and ECD to 2, in Results order.
                return new[] { Fmt(r.AnnularVelocityFtMin, 1), Fmt(r.PressureLossPsi, 0), Fmt(r.EcdPpg, 2), Fmt(r.HydraulicHp, 1) };
            }
        },
        new()
        {
            Id = "kill-mud-weight",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolKillMudWeight,
            Subtitle = Loc.ToolKillMudWeightSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldInitialMwShort, 10.5),
                new ToolFieldSpec(Loc.FieldPumpPressure, Loc.FieldShutInPressureShort, 500),
                new ToolFieldSpec(Loc.FieldTvd, Loc.FieldTvdShort, 8500),
                new ToolFieldSpec(Loc.FieldMarginPpg, Loc.FieldMarginPpgShort, 0.2)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultKillMw) },
            Calculate = i => new[] { Fmt(AdvancedHydraulicsEngine.KillMudWeightPpg(new AdvancedHydraulicsEngine.KillMudInput(
                Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldPumpPressure), Value(i, Loc.FieldTvd), Value(i, Loc.FieldMarginPpg))), 2) }
        },
        new()
        {
            Id = "power-law-annulus",
            Category = Loc.CatEssentialMath,
            Title = Loc.ToolPowerLawAnnulus,
            Subtitle = Loc.ToolPowerLawAnnulusSub,
            Fields = new[]
            {
                new ToolFieldSpec(Loc.FieldLengthFt, Loc.FieldLengthShort, 8500),
                new ToolFieldSpec(Loc.FieldHoleId, Loc.FieldHoleIdShort, 8.75),
                new ToolFieldSpec(Loc.FieldOdPipe, Loc.FieldOdPipeShort, 5),
                new ToolFieldSpec(Loc.FieldFlowRate, Loc.FieldFlowRateShort, 350),
                new ToolFieldSpec(Loc.FieldMudWeight, Loc.FieldMudWeightShort, 10.5),
                new ToolFieldSpec(Loc.FieldBasePv, Loc.FieldBasePvShort, 0.65),
                new ToolFieldSpec(Loc.FieldBaseYp, Loc.FieldBaseYpShort, 0.35)
            },
            Results = new[] { new ToolResultSpec(Loc.ResultAnnularVelocity), new ToolResultSpec(Loc.ResultEcd), new ToolResultSpec(Loc.ResultAnnularPressureLoss), new ToolResultSpec(Loc.ResultFlowRegime) },
            Calculate = i =>
            {
                var r = AdvancedHydraulicsEngine.CalculatePowerLawAnnulus(new AdvancedHydraulicsEngine.PowerLawInput(
                    Value(i, Loc.FieldLengthFt), Value(i, Loc.FieldHoleId), Value(i, Loc.FieldOdPipe), Value(i, Loc.FieldFlowRate), Value(i, Loc.FieldMudWeight), Value(i, Loc.FieldBasePv), Value(i, Loc.FieldBaseYp)));
                return new[] { Fmt(r.AnnularVelocityFtMin, 1), Fmt(r.EcdPpg, 2), Fmt(r.PressureLossPsi, 0), r.FlowRegime };
            }
        }
    };

    /// <summary>Formats a result value through <see cref="NumberDisplay"/>.</summary>
    private static string Fmt(double value, int decimals = 10) => NumberDisplay.Format(value, decimals);

    /// <summary>
    /// Sets the display order of categories. A tool's Category must be one of these same Loc
    /// strings, compared with ==, for ForCategory to find it.
    /// </summary>
    private static readonly IReadOnlyList<string> s_categories = new[]
    {
        Loc.CatEssentialMath, Loc.CatMudDataMath, Loc.CatOilfieldMath, Loc.CatDaily, Loc.CatCost, Loc.CatOilfield, Loc.CatPressure, Loc.CatGas, Loc.CatSpecial, Loc.CatTripping, Loc.CatCompletion, Loc.CatWitsmlTools
    };

    /// <summary>
    /// Declared after s_categories, so s_categories is already set when BuildTools runs. The tool
    /// list is built exactly once per application domain.
    /// </summary>
    private static readonly IReadOnlyList<ToolSpec> s_tools = BuildTools();
}
