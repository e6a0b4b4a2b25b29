using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct ElectricPotential : IQuantity<ElectricPotential>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<ElectricPotential> StandardUnit { get { return Volt; } }

        /// <summary>
        /// Volt in SI base units is kg·m²·s⁻³·A⁻¹; ElectricResistance differs only by one more A⁻¹.
        /// </summary>
        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 2) * (QuantityDimension.Mass ^ 1) * (QuantityDimension.Time ^ -3) * (QuantityDimension.ElectricCurrent ^ -1);

        public static readonly Unit<ElectricPotential> Volt = new Unit<ElectricPotential>("V") { GEMSName = "V" };
        /// <summary>
        /// Built from the milli prefix rather than an explicit factor; GEMSName is still set by
        /// hand.
        /// </summary>
        public static readonly Unit<ElectricPotential> MilliVolt = new Unit<ElectricPotential>(UnitPrefix.Milli) { GEMSName = "mV" };

        /// <summary>
        /// "voltage" here and "Voltage" in ToString differ from the type name.
        /// </summary>
        public string GEMSName
        {
            get { return "voltage"; }
        }

        public override string ToString()
        {
            return "Voltage";
        }
    }
}
