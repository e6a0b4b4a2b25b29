using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Time : IQuantity<Time>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Time> StandardUnit { get { return Second; } }

        private static readonly QuantityDimension _dimension = QuantityDimension.Time ^ 1;

        public static readonly Unit<Time> Second = new Unit<Time>("s") { GEMSName = "s" };
        /// <summary>
        /// Factors are seconds per unit: 1 ms = 1e-3 s, 1 min = 60 s, 1 h = 3600 s.
        /// </summary>
        public static readonly Unit<Time> MilliSecond = new Unit<Time>("ms", 1e-3) { GEMSName = "ms" };
        public static readonly Unit<Time> Minute = new Unit<Time>("min", 60d) { GEMSName = "min" };
        /// <summary>
        /// Example: 1.5 h × 3600 = 5400 s.
        /// </summary>
        public static readonly Unit<Time> Hour = new Unit<Time>("h", 3600d) { GEMSName = "h" };

        public string GEMSName
        {
            get { return "time"; }
        }

        public override string ToString()
        {
            return "Time";
        }
    }
}
