/*
 * Declares electric current with the ampere as its standard unit and a milliampere derived from it
 * by prefix.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct ElectricCurrent : IQuantity<ElectricCurrent>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<ElectricCurrent> StandardUnit { get { return Ampere; } }
        private static readonly QuantityDimension _dimension = QuantityDimension.ElectricCurrent ^ 1;
        public static readonly Unit<ElectricCurrent> Ampere = new Unit<ElectricCurrent>("A") { GEMSName = "A" };
        /// <summary>
        /// This unit is built from a prefix instead of a symbol and a factor. Ampere is declared
        /// above it and static initializers run in textual order, so the standard unit already
        /// exists if the prefix constructor reads it.
        /// </summary>
        public static readonly Unit<ElectricCurrent> MilliAmpere = new Unit<ElectricCurrent>(UnitPrefix.Milli) { GEMSName = "mA" };

        public string GEMSName
        {
            get { return "current"; }
        }

        public override string ToString()
        {
            return "Current";
        }
    }
}
