/*
 * Declares rotational speed with a single unit, rpm, which is also the standard unit, so no
 * conversion functions are supplied.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct RotationalSpeed : IQuantity<RotationalSpeed>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<RotationalSpeed> StandardUnit { get { return RevolutionPerMinute; } }
        /// <summary>
        /// Only a time exponent of -1 is given; revolutions add no dimension of their own here.
        /// </summary>
        private static readonly QuantityDimension _dimension = (QuantityDimension.Time ^ -1);
        public static readonly Unit<RotationalSpeed> RevolutionPerMinute = new Unit<RotationalSpeed>("rpm") { GEMSName = "rpm" };

        public string GEMSName
        {
            get { return "angular_speed"; }
        }

        public override string ToString()
        {
            return "Rotational Speed";
        }
    }
}
