/*
 * Declares torque with newton-metres as its standard unit and foot-pounds converted to it by a
 * fixed factor.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Torque : IQuantity<Torque>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Torque> StandardUnit { get { return NewtonMeter; } }

        /// <summary>
        /// The two Length ^ 1 factors combine to length squared, giving mass times length squared
        /// over time squared.
        /// </summary>
        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 1) * (QuantityDimension.Mass ^ 1) * (QuantityDimension.Time ^ -2) * (QuantityDimension.Length ^ 1);

        public static readonly Unit<Torque> NewtonMeter = new Unit<Torque>("N-m") { GEMSName = "N.m" };
        /// <summary>
        /// One ft-lb becomes 1.356 N-m through the first lambda; dividing by 1.356 reverses it.
        /// </summary>
        public static readonly Unit<Torque> FootPound = new Unit<Torque>("ft-lb", a => a * 1.356, a => a / 1.356) { GEMSName = "ft.lb" };

        public string GEMSName
        {
            get { return "torque"; }
        }

        public override string ToString()
        {
            return this.GetType().Name;
        }
    }
}
