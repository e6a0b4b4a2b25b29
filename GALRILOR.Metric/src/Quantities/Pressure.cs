/*
 * Declares two quantities. The first is gauge pressure, with four units that each carry a
 * multiply-and-divide conversion pair. The second is force, with the newton as its standard unit
 * and pound-force scaled to it. As in the other quantities, each unit is a public static field,
 * and HelperMethods.GetName recovers its field name by reflection.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    /// <summary>
    /// These are pressures relative to atmospheric pressure
    /// For example, a pressure of zero being atmospheric (ambient) pressure
    /// Pressure gauge is typically used for intake manifold pressure, boost pressure, fuel pressure
    /// </summary>
    public struct PressureGauge : IQuantity<PressureGauge>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<PressureGauge> StandardUnit { get { return PoundsPerSquareInchGauge; } }

        /// <summary>
        /// These exponents give mass per length per time squared, the same dimension that
        /// PressureAbsolute builds, so the two pressure quantities differ by type and not by
        /// dimension.
        /// </summary>
        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ -1) * (QuantityDimension.Mass ^ 1) * (QuantityDimension.Time ^ -2);

        public static readonly Unit<PressureGauge> PoundsPerSquareInchGauge = new Unit<PressureGauge>("psi(gauge)", a => a * 6.894757, a => a / 6.894757) { GEMSName = "psi(g)" };
        public static readonly Unit<PressureGauge> InchesOfMercuryGauge = new Unit<PressureGauge>("inHg(gauge)", a => a * 3.386388, a => a / 3.386388) { GEMSName = "inHg(g)" };
        public static readonly Unit<PressureGauge> InchesOfWaterGauge = new Unit<PressureGauge>("inH20(gauge)", a => a * 0.2488, a => a / 0.2488) { GEMSName = "inH2O(g)" };
        /// <summary>
        /// Each pair is an exact inverse: 2 bar(gauge) scales to 200, and 200 divides back to 2.
        /// </summary>
        public static readonly Unit<PressureGauge> BarGauge = new Unit<PressureGauge>("bar(gauge)", a => a * 100d, a => a / 100d) { GEMSName = "bar(g)" };

        public string GEMSName
        {
            get { return "pressure_gauge"; }
        }

        public override string ToString()
        {
            return "Pressure (gauge)";
        }
    }

    /// <summary>
    /// Force shares this file with gauge pressure but is a separate quantity with its own standard
    /// unit and dimension.
    /// </summary>
    public struct Force : IQuantity<Force>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Force> StandardUnit { get { return Newton; } }

        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 1) * (QuantityDimension.Mass ^ 1) * (QuantityDimension.Time ^ -2);

        public static readonly Unit<Force> Newton = new Unit<Force>("N") { GEMSName = "N" };
        /// <summary>
        /// One pound-force maps to 4.448222 N through the first lambda.
        /// </summary>
        public static readonly Unit<Force> PoundForce = new Unit<Force>("lbf", a => a * 4.448222, a => a / 4.448222) { GEMSName = "lbf" };

        public string GEMSName
        {
            get { return "force"; }
        }

        public override string ToString()
        {
            return this.GetType().Name;
        }
    }

}
