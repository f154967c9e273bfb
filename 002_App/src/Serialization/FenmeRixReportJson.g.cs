using System.Collections.Generic;

using System.Runtime.CompilerServices;

using System.Text.Json;

using System.Text.Json.Serialization;

using System.Text.Json.Serialization.Metadata;

namespace Serialization
{
    internal partial class EntityJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private sealed partial class DelegateCache
        {
            internal decimal? ReadDrillStringWeightLbPerFt(object obj) { return ((global::VeldaNex.Core.Entities.DrillStringRow)obj).WeightLbPerFt; }
            internal void WriteDrillStringWeightLbPerFt(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.DrillStringRow)obj).WeightLbPerFt = value; }
            internal decimal? ReadDrillStringIdIn(object obj) { return ((global::VeldaNex.Core.Entities.DrillStringRow)obj).IdIn; }
            internal void WriteDrillStringIdIn(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.DrillStringRow)obj).IdIn = value; }
            internal decimal? ReadDrillStringLengthFt(object obj) { return ((global::VeldaNex.Core.Entities.DrillStringRow)obj).LengthFt; }
            internal void WriteDrillStringLengthFt(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.DrillStringRow)obj).LengthFt = value; }
            internal global::VeldaNex.Core.Entities.ExtraTestRow CreateExtraTestRow() { return new global::VeldaNex.Core.Entities.ExtraTestRow(); }
            internal string ReadExtraTestLabel(object obj) { return ((global::VeldaNex.Core.Entities.ExtraTestRow)obj).Label; }
            internal void WriteExtraTestLabel(object obj, string value) { ((global::VeldaNex.Core.Entities.ExtraTestRow)obj).Label = value; }
            internal string ReadExtraTestUnit(object obj) { return ((global::VeldaNex.Core.Entities.ExtraTestRow)obj).Unit; }
            internal void WriteExtraTestUnit(object obj, string value) { ((global::VeldaNex.Core.Entities.ExtraTestRow)obj).Unit = value; }
            internal string ReadExtraTestValue(object obj) { return ((global::VeldaNex.Core.Entities.ExtraTestRow)obj).Value; }
            internal void WriteExtraTestValue(object obj, string value) { ((global::VeldaNex.Core.Entities.ExtraTestRow)obj).Value = value; }
            internal global::VeldaNex.Core.Entities.FenmeRixCumulative CreateFenmeRixCumulative() { return new global::VeldaNex.Core.Entities.FenmeRixCumulative(); }
            internal decimal? ReadCumulativePriorFootageFt(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorFootageFt; }
            internal void WriteCumulativePriorFootageFt(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorFootageFt = value; }
            internal decimal? ReadCumulativePriorMdFt(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorMdFt; }
            internal void WriteCumulativePriorMdFt(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorMdFt = value; }
            internal decimal? ReadCumulativePriorHoleDrilledBbl(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorHoleDrilledBbl; }
            internal void WriteCumulativePriorHoleDrilledBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorHoleDrilledBbl = value; }
            internal decimal? ReadCumulativePriorBuiltBbl(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorBuiltBbl; }
            internal void WriteCumulativePriorBuiltBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorBuiltBbl = value; }
            internal decimal? ReadCumulativePriorSurfaceLossBbl(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorSurfaceLossBbl; }
            internal void WriteCumulativePriorSurfaceLossBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorSurfaceLossBbl = value; }
            internal decimal? ReadCumulativePriorSubsurfaceLossBbl(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorSubsurfaceLossBbl; }
            internal void WriteCumulativePriorSubsurfaceLossBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorSubsurfaceLossBbl = value; }
            internal decimal? ReadCumulativePriorWasteBbl(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorWasteBbl; }
            internal void WriteCumulativePriorWasteBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorWasteBbl = value; }
            internal decimal? ReadCumulativePriorWasteTonnes(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorWasteTonnes; }
            internal void WriteCumulativePriorWasteTonnes(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorWasteTonnes = value; }
            internal decimal? ReadCumulativePriorWasteCost(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorWasteCost; }
            internal void WriteCumulativePriorWasteCost(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorWasteCost = value; }
            internal decimal? ReadCumulativePriorEquipmentCost(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorEquipmentCost; }
            internal void WriteCumulativePriorEquipmentCost(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorEquipmentCost = value; }
            internal decimal? ReadCumulativePriorFilteredBbl(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorFilteredBbl; }
            internal void WriteCumulativePriorFilteredBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorFilteredBbl = value; }
            internal decimal? ReadCumulativePriorCartridges(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorCartridges; }
            internal void WriteCumulativePriorCartridges(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FenmeRixCumulative)obj).PriorCartridges = value; }
            internal global::VeldaNex.Core.Entities.FenmeRixReportData CreateFenmeRixReportData() { return new global::VeldaNex.Core.Entities.FenmeRixReportData(); }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsControlUnit> ReadReportSolidsUnits(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).SolidsUnits; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SolidsControlUnit> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).SolidsUnits = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow> ReadReportShakerScreens(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).ShakerScreens; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ShakerScreenRow> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).ShakerScreens = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow> ReadReportScreenInventory(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).ScreenInventory; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ScreenInventoryRow> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).ScreenInventory = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification> ReadReportLossClasses(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).LossClasses; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.LossClassification> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).LossClasses = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow> ReadReportBenchmarks(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Benchmarks; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.BenchmarkRow> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Benchmarks = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest> ReadReportRetentionTests(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).RetentionTests; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.CuttingsRetentionTest> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).RetentionTests = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction> ReadReportWaste(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Waste; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.WasteTransaction> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Waste = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading> ReadReportDisplacement(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Displacement; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.DisplacementReading> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Displacement = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SpacerRow> ReadReportSpacers(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Spacers; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.SpacerRow> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Spacers = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow> ReadReportFiltration(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Filtration; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.FiltrationRow> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Filtration = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow> ReadReportMptTanks(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).MptTanks; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.MptTankRow> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).MptTanks = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow> ReadReportExtraTests(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).ExtraTests; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ExtraTestRow> value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).ExtraTests = value; }
            internal global::VeldaNex.Core.Entities.FenmeRixCumulative ReadReportCumulative(object obj) { return ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Cumulative; }
            internal void WriteReportCumulative(object obj, global::VeldaNex.Core.Entities.FenmeRixCumulative value) { ((global::VeldaNex.Core.Entities.FenmeRixReportData)obj).Cumulative = value; }
            internal global::VeldaNex.Core.Entities.FiltrationRow CreateFiltrationRow() { return new global::VeldaNex.Core.Entities.FiltrationRow(); }
            internal string ReadFiltrationUnit(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Unit; }
            internal void WriteFiltrationUnit(object obj, string value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Unit = value; }
            internal string ReadFiltrationMedia(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Media; }
            internal void WriteFiltrationMedia(object obj, string value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Media = value; }
            internal decimal? ReadFiltrationMicronRating(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).MicronRating; }
            internal void WriteFiltrationMicronRating(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).MicronRating = value; }
            internal decimal? ReadFiltrationCartridgesUsed(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).CartridgesUsed; }
            internal void WriteFiltrationCartridgesUsed(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).CartridgesUsed = value; }
            internal decimal? ReadFiltrationHours(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Hours; }
            internal void WriteFiltrationHours(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).Hours = value; }
            internal decimal? ReadFiltrationVolumeFilteredBbl(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).VolumeFilteredBbl; }
            internal void WriteFiltrationVolumeFilteredBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).VolumeFilteredBbl = value; }
            internal decimal? ReadFiltrationNtuIn(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuIn; }
            internal void WriteFiltrationNtuIn(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuIn = value; }
            internal decimal? ReadFiltrationNtuOut(object obj) { return ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuOut; }
            internal void WriteFiltrationNtuOut(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.FiltrationRow)obj).NtuOut = value; }
            internal global::VeldaNex.Core.Entities.InventoryReportData CreateInventoryReportData() { return new global::VeldaNex.Core.Entities.InventoryReportData(); }
            internal bool ReadInventoryCountByUsed(object obj) { return ((global::VeldaNex.Core.Entities.InventoryReportData)obj).CountByUsed; }
            internal void WriteInventoryCountByUsed(object obj, bool value) { ((global::VeldaNex.Core.Entities.InventoryReportData)obj).CountByUsed = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow> ReadInventoryProducts(object obj) { return ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Products; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow> value) { ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Products = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow> ReadInventoryPackages(object obj) { return ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Packages; }
            internal void SetEngineering(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ProductInventoryRow> value) { ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Packages = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow> ReadInventoryServices(object obj) { return ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Services; }
            internal void SetCasedHole(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow> value) { ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Services = value; }
            internal global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow> ReadInventoryEngineering(object obj) { return ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Engineering; }
            internal void SetEngineering(object obj, global::System.Collections.Generic.List<global::VeldaNex.Core.Entities.ServiceRow> value) { ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Engineering = value; }
            internal global::VeldaNex.Core.Entities.InventoryTotals ReadInventoryTotals(object obj) { return ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Totals; }
            internal void WriteInventoryTotals(object obj, global::VeldaNex.Core.Entities.InventoryTotals value) { ((global::VeldaNex.Core.Entities.InventoryReportData)obj).Totals = value; }
            internal global::VeldaNex.Core.Entities.InventoryTotals CreateInventoryTotals() { return new global::VeldaNex.Core.Entities.InventoryTotals(); }
            internal decimal ReadTotalsProductCost(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ProductCost; }
            internal void WriteTotalsProductCost(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ProductCost = value; }
            internal decimal ReadTotalsPackageCost(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PackageCost; }
            internal void WriteTotalsPackageCost(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PackageCost = value; }
            internal decimal ReadTotalsServiceCost(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ServiceCost; }
            internal void WriteTotalsServiceCost(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).ServiceCost = value; }
            internal decimal ReadTotalsEngineeringCost(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).EngineeringCost; }
            internal void WriteTotalsEngineeringCost(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).EngineeringCost = value; }
            internal decimal ReadTotalsSubtotal(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Subtotal; }
            internal void WriteTotalsSubtotal(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Subtotal = value; }
            internal decimal ReadTotalsTaxRatePercent(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).TaxRatePercent; }
            internal void WriteTotalsTaxRatePercent(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).TaxRatePercent = value; }
            internal decimal ReadTotalsTax(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Tax; }
            internal void WriteTotalsTax(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).Tax = value; }
            internal decimal ReadTotalsDailyTotal(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).DailyTotal; }
            internal void WriteTotalsDailyTotal(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).DailyTotal = value; }
            internal decimal ReadTotalsPreviousTotal(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PreviousTotal; }
            internal void WriteTotalsPreviousTotal(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).PreviousTotal = value; }
            internal decimal ReadTotalsCumulativeTotal(object obj) { return ((global::VeldaNex.Core.Entities.InventoryTotals)obj).CumulativeTotal; }
            internal void WriteTotalsCumulativeTotal(object obj, decimal value) { ((global::VeldaNex.Core.Entities.InventoryTotals)obj).CumulativeTotal = value; }
            internal global::VeldaNex.Core.Entities.LeaseVolume CreateLeaseVolume() { return new global::VeldaNex.Core.Entities.LeaseVolume(); }
            internal decimal? ReadLeaseLeasedReceivedBbl(object obj) { return ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReceivedBbl; }
            internal void WriteLeaseLeasedReceivedBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReceivedBbl = value; }
            internal decimal? ReadLeaseLeasedReturnedBbl(object obj) { return ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReturnedBbl; }
            internal void WriteLeaseLeasedReturnedBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.LeaseVolume)obj).LeasedReturnedBbl = value; }
            internal decimal? ReadLeaseNonLeasedReceivedBbl(object obj) { return ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReceivedBbl; }
            internal void WriteLeaseNonLeasedReceivedBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReceivedBbl = value; }
            internal decimal? ReadLeaseNonLeasedReturnedBbl(object obj) { return ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReturnedBbl; }
            internal void WriteLeaseNonLeasedReturnedBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.LeaseVolume)obj).NonLeasedReturnedBbl = value; }
            internal global::VeldaNex.Core.Entities.LossClassification CreateLossClassification() { return new global::VeldaNex.Core.Entities.LossClassification(); }
            internal string ReadLossClassLabel(object obj) { return ((global::VeldaNex.Core.Entities.LossClassification)obj).Label; }
            internal void WriteLossClassLabel(object obj, string value) { ((global::VeldaNex.Core.Entities.LossClassification)obj).Label = value; }
            internal string ReadLossClassType(object obj) { return ((global::VeldaNex.Core.Entities.LossClassification)obj).Type; }
            internal void WriteLossClassType(object obj, string value) { ((global::VeldaNex.Core.Entities.LossClassification)obj).Type = value; }
            internal global::VeldaNex.Core.Entities.MptTankRow CreateMptTankRow() { return new global::VeldaNex.Core.Entities.MptTankRow(); }
            internal string ReadMptTankName(object obj) { return ((global::VeldaNex.Core.Entities.MptTankRow)obj).Tank; }
            internal void WriteMptTankName(object obj, string value) { ((global::VeldaNex.Core.Entities.MptTankRow)obj).Tank = value; }
            internal string ReadMptTankFluid(object obj) { return ((global::VeldaNex.Core.Entities.MptTankRow)obj).Fluid; }
            internal void WriteMptTankFluid(object obj, string value) { ((global::VeldaNex.Core.Entities.MptTankRow)obj).Fluid = value; }
            internal decimal? ReadMptTankDensityPpg(object obj) { return ((global::VeldaNex.Core.Entities.MptTankRow)obj).DensityPpg; }
            internal void WriteMptTankDensityPpg(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MptTankRow)obj).DensityPpg = value; }
            internal decimal? ReadMptTankVolumeBbl(object obj) { return ((global::VeldaNex.Core.Entities.MptTankRow)obj).VolumeBbl; }
            internal void WriteMptTankVolumeBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MptTankRow)obj).VolumeBbl = value; }
            internal global::VeldaNex.Core.Entities.MudSampleData CreateMudSampleData() { return new global::VeldaNex.Core.Entities.MudSampleData(); }
            internal string ReadSampleSampleFrom(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).SampleFrom; }
            internal void WriteSampleSampleFrom(object obj, string value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).SampleFrom = value; }
            internal string ReadSampleTimeSampleTaken(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).TimeSampleTaken; }
            internal void WriteSampleTimeSampleTaken(object obj, string value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).TimeSampleTaken = value; }
            internal decimal? ReadSampleFlowlineTempF(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF; }
            internal void WriteSampleFlowlineTempF(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).FlowlineTempF = value; }
            internal decimal? ReadSampleDepthFt(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).DepthFt; }
            internal void WriteSampleDepthFt(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).DepthFt = value; }
            internal decimal? ReadSampleMudWeightPpg(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg; }
            internal void WriteSampleMudWeightPpg(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudWeightPpg = value; }
            internal decimal? ReadSampleFunnelViscositySecQt(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt; }
            internal void WriteSampleFunnelViscositySecQt(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).FunnelViscositySecQt = value; }
            internal decimal? ReadSampleTempForPvF(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF; }
            internal void WriteSampleTempForPvF(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempForPvF = value; }
            internal decimal? ReadSamplePlasticViscosityCp(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp; }
            internal void WriteSamplePlasticViscosityCp(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).PlasticViscosityCp = value; }
            internal decimal? ReadSampleYieldPointLbPer100ft2(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2; }
            internal void WriteSampleYieldPointLbPer100ft2(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).YieldPointLbPer100ft2 = value; }
            internal decimal? ReadSampleGel10Sec(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec; }
            internal void WriteSampleGel10Sec(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Sec = value; }
            internal decimal? ReadSampleGel10Min(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min; }
            internal void WriteSampleGel10Min(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel10Min = value; }
            internal decimal? ReadSampleGel30Min(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min; }
            internal void WriteSampleGel30Min(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).Gel30Min = value; }
            internal decimal? ReadSampleApiFiltrateMl(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl; }
            internal void WriteSampleApiFiltrateMl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiFiltrateMl = value; }
            internal decimal? ReadSampleApiCake32nd(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd; }
            internal void WriteSampleApiCake32nd(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).ApiCake32nd = value; }
            internal decimal? ReadSampleTempHthpF(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF; }
            internal void WriteSampleTempHthpF(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).TempHthpF = value; }
            internal decimal? ReadSampleHthpFiltrateMl(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl; }
            internal void WriteSampleHthpFiltrateMl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpFiltrateMl = value; }
            internal decimal? ReadSampleHthpCake32nd(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd; }
            internal void WriteSampleHthpCake32nd(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).HthpCake32nd = value; }
            internal decimal? ReadSampleSolidsPercent(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent; }
            internal void WriteSampleSolidsPercent(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).SolidsPercent = value; }
            internal decimal? ReadSampleOilPercent(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).OilPercent; }
            internal void WriteSampleOilPercent(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).OilPercent = value; }
            internal decimal? ReadSampleWaterPercent(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent; }
            internal void WriteSampleWaterPercent(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).WaterPercent = value; }
            internal decimal? ReadSampleSandPercent(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).SandPercent; }
            internal void WriteSampleSandPercent(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).SandPercent = value; }
            internal decimal? ReadSampleMbtLbPerBbl(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl; }
            internal void WriteSampleMbtLbPerBbl(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).MbtLbPerBbl = value; }
            internal decimal? ReadSamplePh(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).Ph; }
            internal void WriteSamplePh(object obj, decimal? value) { ((global::VeldaNex.Core.Entities.MudSampleData)obj).Ph = value; }
            internal decimal? ReadSampleMudAlkalinityPm(object obj) { return ((global::VeldaNex.Core.Entities.MudSampleData)obj).MudAlkalinityPm; }
        }
    }
}
