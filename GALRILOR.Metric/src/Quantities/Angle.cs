/*
 * Declares angle as a quantity measured in radians, with degrees converted to radians by a single
 * library-supplied factor.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Angle : IQuantity<Angle>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return QuantityDimension.Radian; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Angle> StandardUnit { get { return Radian; } }

        public static readonly Unit<Angle> Radian = new Unit<Angle>("rad") { GEMSName = "rad" };
        /// <summary>
        /// This constructor takes a plain multiplier instead of a pair of lambdas, so one degree
        /// maps to RadiansPerDegree radians.
        /// </summary>
        public static readonly Unit<Angle> Degree = new Unit<Angle>("°", Factors.RadiansPerDegree) { GEMSName = "deg" };

        public string GEMSName
        {
            get { return "angle"; }
        }

        public override string ToString()
        {
            return "Angle";
        }
    }
}
