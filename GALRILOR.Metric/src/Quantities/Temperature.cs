using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Temperature : IQuantity<Temperature>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Temperature> StandardUnit { get { return Kelvin; } }

        private static readonly QuantityDimension _dimension = QuantityDimension.Temperature ^ 1;

        /// <summary>
        /// Offset units need lambdas instead of a factor: the first converts to kelvin, the second
        /// back. Example: 25 °C → 298.15 K.
        /// </summary>
        public static readonly Unit<Temperature> Celsius = new Unit<Temperature>("°C", a => a + 273.15, a => a - 273.15) { GEMSName = "C" };
        /// <summary>
        /// Example: 212 °F → (212 − 32) × 5/9 + 273.15 = 373.15 K.
        /// </summary>
        public static readonly Unit<Temperature> Fahrenheit = new Unit<Temperature>("°F", a => (a - 32d) * 5d / 9d + 273.15, a => (a - 273.15) * 9d / 5d + 32d) { GEMSName = "F" };
        public static readonly Unit<Temperature> Kelvin = new Unit<Temperature>("K") { GEMSName = "K" };

        public string GEMSName
        {
            get { return "temperature"; }
        }

        public override string ToString()
        {
            return "Temperature";
        }
    }
}
