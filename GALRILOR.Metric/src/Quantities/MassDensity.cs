using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct MassDensity : IQuantity<MassDensity>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<MassDensity> StandardUnit { get { return KiloGramPerCubicMeter; } }

        /// <summary>
        /// Mass × Length⁻³; kg/m³ is the only unit, so values need no conversion.
        /// </summary>
        private static readonly QuantityDimension _dimension = (QuantityDimension.Mass ^ 1) * (QuantityDimension.Length ^ -3);

        /// <summary>
        /// GEMSName spells the symbol in ASCII, "kg/m3" for "kg/m³".
        /// </summary>
        public static readonly Unit<MassDensity> KiloGramPerCubicMeter = new Unit<MassDensity>("kg/m³") { GEMSName = "kg/m3" };

        public string GEMSName
        {
            get { return "density"; }
        }

        public override string ToString()
        {
            return "Mass Density";
        }
    }
}
