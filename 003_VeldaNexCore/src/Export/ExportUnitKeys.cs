namespace VeldaNex.Core.Formulas
{
    /// <summary>Display-unit keys handed to DisplayUnits for the base units the exporters write (categories of UnitSetting.xml where one exists).</summary>
    public static class UnitSymbols
    {
        public const string Barrel = "Fluid volume";
        public const string Dollar = "$";
        public const string FahrenheitDegree = "Temperature";
        public const string Foot = "Length";
        public const string Gallon = "gal";
        public const string Gram = "g";
        public const string Pound = "lb";
        public const string Ppg = "Mud weight";
        public const string Volt = "V";
    }
}

namespace VeldaNex.Core.Export
{
    using VeldaNex.Core.Formulas;

    /// <summary>Unit keys of the hydraulics and handover exports.</summary>
    internal static class U
    {
        public const string Foot = UnitSymbols.Foot;
        public const string FootPerMinute = "Velocity";
        public const string Inch = "Pipe diameter";
        public const string Psi = "Pressure";
    }

    /// <summary>Report labels. Core has no translation table: a key is its English text.</summary>
    internal static class R
    {
        public const string Empty = "";
        public static string Key(string text) => text;
        public static string Format(string key) => key switch { "DateLong" => "MMMM d, yyyy", _ => "d" };
    }

    /// <summary>Unit keys and labels of the interval, volume-accounting and hydraulics exports.</summary>
    internal static class Var
    {
        public const string Length = UnitSymbols.Foot, AnnularVelocity = U.FootPerMinute, HoleIdUnit = U.Inch, PressureUnit = U.Psi;
        public const string MudWeightUnit = UnitSymbols.Ppg, VolumeUnit = UnitSymbols.Barrel, ViscosityUnit = "Viscosity", YieldPointUnit = "Yield point";
        public const string Hole = "Hole", Pit = "Pit", Circulating = "Circulating", StartVolume = "Start Volume", Additions = "Additions", Losses = "Losses";
        public const string FromStorage = "From Storage", ToStorage = "To Storage", EndVolume = "End Volume", PitVolume = "Pit Volume", LeaseVolume = "Lease Volume";
        public const string HoleId = "Hole ID", PressureLoss = "Pressure Loss", DepthDrilled = "Depth Drilled";
        /// <summary>Folder of the bundled PDF fonts (Lato, Open Sans), relative to the app bundle.</summary>
        public const string FontsFolder = "Resources/Fonts";
    }

    /// <summary>Display-unit keys of the export-style unit converter.</summary>
    internal static class UnitSystem
    {
        public const string Length = UnitSymbols.Foot, MudWeight = UnitSymbols.Ppg, Pv = Var.ViscosityUnit, Yp = Var.YieldPointUnit;
        public const string Vol = UnitSymbols.Barrel, Pressure = U.Psi, CostPerFoot = "Cost per length";
    }

    /// <summary>Display-unit keys of the PowerPoint report.</summary>
    internal static class UnitCategory
    {
        public const string Length = UnitSymbols.Foot, MudWeight = UnitSymbols.Ppg, Viscosity = Var.ViscosityUnit, YieldPoint = Var.YieldPointUnit;
    }

    /// <summary>Display-unit keys of the PDF daily report.</summary>
    internal static class DisplayQuantities
    {
        public const string Depth = UnitSymbols.Foot, MudWeight = UnitSymbols.Ppg, PressureLoss = U.Psi, Viscosity = Var.ViscosityUnit, Yield = Var.YieldPointUnit;
    }
}

namespace VeldaNex.Core.Excel
{
    internal static class DateFormat
    {
        public const string Iso = "yyyy-MM-dd";
    }

    internal static class CalvorixTemplateBranding
    {
        /// <summary>Shown in a Fann triple for a reading that is missing.</summary>
        public const string NotAvailable = "N/A";
    }
}
