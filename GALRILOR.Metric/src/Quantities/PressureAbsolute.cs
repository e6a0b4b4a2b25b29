/*
 * Declares absolute pressure with kilopascals as its standard unit. Each of the other four units
 * converts to kPa by multiplying by a constant and converts back by dividing by the same constant.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct PressureAbsolute : IQuantity<PressureAbsolute>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<PressureAbsolute> StandardUnit { get { return KiloPascalAbsolute; } }

        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ -1) * (QuantityDimension.Mass ^ 1) *(QuantityDimension.Time ^ -2);

        public static readonly Unit<PressureAbsolute> PoundsPerSquareInchAbsolute = new Unit<PressureAbsolute>("psi(abs)", a => a * 6.894757, a => a / 6.894757) { GEMSName = "psi" };
        public static readonly Unit<PressureAbsolute> KiloPascalAbsolute = new Unit<PressureAbsolute>("kPa(abs)") { GEMSName = "kPa" };
        /// <summary>
        /// For example, 2 atm(abs) × 101.325 gives 202.65 kPa, and dividing by 101.325 returns 2.
        /// </summary>
        public static readonly Unit<PressureAbsolute> AtmosphereAbsolute = new Unit<PressureAbsolute>("atm(abs)", a => a * 101.325, a => a / 101.325) { GEMSName = "atm" };
        public static readonly Unit<PressureAbsolute> BarAbsolute = new Unit<PressureAbsolute>("bar(abs)", a => a * 100d, a => a / 100d) { GEMSName = "bar" };
        public static readonly Unit<PressureAbsolute> InchesOfMercuryAbsolute = new Unit<PressureAbsolute>("inHg(abs)", a => a * 3.386388, a => a / 3.386388) { GEMSName = "inHg" };

        /// <summary>
        /// The GEMS unit names here drop the "(abs)" suffix used in the display symbols, while the
        /// gauge units mark themselves with "(g)".
        /// </summary>
        public string GEMSName
        {
            get { return "pressure"; }
        }

        public override string ToString()
        {
            return "Pressure (absolute)";
        }
    }
}
