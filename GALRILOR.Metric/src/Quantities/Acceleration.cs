using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    /// <summary>
    /// Quantity of dimension Length × Time⁻², with m/s² as the standard unit.
    /// </summary>
    public struct Acceleration : IQuantity<Acceleration>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Acceleration> StandardUnit { get { return MeterPerSecondSquared; } }

        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 1) * (QuantityDimension.Time ^ -2);

        /// <summary>
        /// GEMSName spells the symbol in ASCII, "m/s2" for "m/s²".
        /// </summary>
        public static readonly Unit<Acceleration> MeterPerSecondSquared = new Unit<Acceleration>("m/s²") { GEMSName = "m/s2" };
        /// <summary>
        /// The factor is metres per second squared per g, so 2 g = 19.6133 m/s².
        /// </summary>
        public static readonly Unit<Acceleration> G = new Unit<Acceleration>("g", 9.80665) { GEMSName = "g" };

        public string GEMSName
        {
            get { return "acceleration"; }
        }

        public override string ToString()
        {
            return "Acceleration";
        }
    }
}
