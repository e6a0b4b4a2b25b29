using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct ElectricResistance : IQuantity<ElectricResistance>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<ElectricResistance> StandardUnit { get { return Ohm; } }

        /// <summary>
        /// Ohm is volt per ampere, kg·m²·s⁻³·A⁻², one more A⁻¹ than ElectricPotential.
        /// </summary>
        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 2) * (QuantityDimension.Mass ^ 1) * (QuantityDimension.Time ^ -3) * (QuantityDimension.ElectricCurrent ^ -2);

        /// <summary>
        /// GEMSName uses "ohm" in place of the non-ASCII symbol "Ω".
        /// </summary>
        public static readonly Unit<ElectricResistance> Ohm = new Unit<ElectricResistance>("Ω") { GEMSName = "ohm" };

        public string GEMSName
        {
            get { return "resistance"; }
        }

        public override string ToString()
        {
            return "Resistance";
        }
    }
}
