using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Velocity : IQuantity<Velocity>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Velocity> StandardUnit { get { return MeterPerSecond; } }

        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 1) * (QuantityDimension.Time ^ -1);

        public static readonly Unit<Velocity> MeterPerSecond = new Unit<Velocity>("m/s") { GEMSName = "m/s" };
        /// <summary>
        /// 1 km/h = 1000 m / 3600 s = 1/3.6 m/s, about 0.2778 m/s.
        /// </summary>
        public static readonly Unit<Velocity> KiloMeterPerHour = new Unit<Velocity>("km/h", 1d / 3.6) { GEMSName = "km/h" };
        /// <summary>
        /// 1 mph = 1609.344 m / 3600 s = 0.44704 m/s, matching Length.Mile.
        /// </summary>
        public static readonly Unit<Velocity> MilesPerHour = new Unit<Velocity>("mph", 0.44704) { GEMSName = "mph" };

        public string GEMSName
        {
            get { return "speed"; }
        }

        public override string ToString()
        {
            return "Velocity";
        }
    }
}
