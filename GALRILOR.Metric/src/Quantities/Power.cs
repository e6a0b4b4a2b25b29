/*
 * Declares power with the kilowatt as its standard unit and horsepower converted to it by a fixed
 * factor.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Power : IQuantity<Power>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Power> StandardUnit { get { return KiloWatt; } }

        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 2) * (QuantityDimension.Mass ^ 1) * (QuantityDimension.Time ^ -3);

        public static readonly Unit<Power> KiloWatt = new Unit<Power>("kW") { GEMSName = "kW" };
        /// <summary>
        /// One horsepower becomes 0.7457 kW through the first lambda, and the second divides by the
        /// same factor to go back.
        /// </summary>
        public static readonly Unit<Power> Horsepower = new Unit<Power>("hp", a => a * 0.7457, a => a / 0.7457) { GEMSName = "hp" };

        public string GEMSName
        {
            get { return "power"; }
        }

        public override string ToString()
        {
            // Returns the type name, so HelperMethods.GetDisplayName shows "Power", the same text
            // GetName returns.
            return this.GetType().Name;
        }
    }
}
