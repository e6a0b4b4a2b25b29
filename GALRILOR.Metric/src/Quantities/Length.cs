using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Length : IQuantity<Length>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Length> StandardUnit { get { return Meter; } }

        private static readonly QuantityDimension _dimension = QuantityDimension.Length ^ 1;

        public static readonly Unit<Length> Meter = new Unit<Length>("m") { GEMSName = "m" };
        /// <summary>
        /// Factors are metres per unit: 1 km = 1000 m, 1 ft = 0.3048 m, 1 in = 0.0254 m.
        /// </summary>
        public static readonly Unit<Length> KiloMeter = new Unit<Length>("km", 1000d) { GEMSName = "km" };
        public static readonly Unit<Length> Foot = new Unit<Length>("ft", 0.3048) { GEMSName = "ft" };
        public static readonly Unit<Length> Inch = new Unit<Length>("in", 0.0254) { GEMSName = "in" };
        /// <summary>
        /// 1 mi = 5280 ft = 5280 × 0.3048 = 1609.344 m, consistent with Foot.
        /// </summary>
        public static readonly Unit<Length> Mile = new Unit<Length>("mi", 1609.344) { GEMSName = "mi" };

        public string GEMSName
        {
            get { return "length"; }
        }

        public override string ToString()
        {
            return "Length";
        }
    }
}
