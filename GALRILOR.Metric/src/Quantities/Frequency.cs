using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Frequency : IQuantity<Frequency>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Frequency> StandardUnit { get { return Hertz; } }

        /// <summary>
        /// Time⁻¹, with Hertz as the standard unit, so it carries no conversion factor.
        /// </summary>
        private static readonly QuantityDimension _dimension = QuantityDimension.Time ^ -1;

        public static readonly Unit<Frequency> Hertz = new Unit<Frequency>("Hz") { GEMSName = "Hz" };

        public string GEMSName
        {
            get { return "frequency"; }
        }

        public override string ToString()
        {
            return "Frequency";
        }
    }
}
