using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Number : IQuantity<Number>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Number> StandardUnit { get { return Percentage; } }

        /// <summary>
        /// Uses the Number dimension; "%" is the standard and only unit, so 50 in standard units
        /// reads as 50 %.
        /// </summary>
        private static readonly QuantityDimension _dimension = QuantityDimension.Number ^ 1;

        public static readonly Unit<Number> Percentage = new Unit<Number>("%") { GEMSName = "%" };

        public string GEMSName
        {
            get { return "number"; }
        }

        public override string ToString()
        {
            return "Number";
        }
    }
}
