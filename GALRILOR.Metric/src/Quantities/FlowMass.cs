using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    /// <summary>
    /// Flow as expressed in mass over time
    /// This is typically used to express mass flow rate for intake, exhaust, and fuel flow
    /// </summary>
    public struct FlowMass : IQuantity<FlowMass>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<FlowMass> StandardUnit { get { return GramsPerSecond; } }

        /// <summary>
        /// Mass divided by Time.
        /// </summary>
        private static readonly QuantityDimension _dimension = (QuantityDimension.Mass / QuantityDimension.Time);

        /// <summary>
        /// g/s is the standard unit, so kg/h is converted against it.
        /// </summary>
        public static readonly Unit<FlowMass> GramsPerSecond = new Unit<FlowMass>("g/s") { GEMSName = "g/s" };
        /// <summary>
        /// Example: 36 kg/h × 0.2777… = 10 g/s.
        /// </summary>
        public static readonly Unit<FlowMass> KilogramsPerHour = new Unit<FlowMass>("kg/h", a => a * 0.2777777777777778, a => a / 0.2777777777777778) { GEMSName = "kg/h" };

        public string GEMSName
        {
            // Mass flow is exported under "mass_flow", while FlowVolume uses "volume_flow".
            get { return "mass_flow"; }
        }

        public override string ToString()
        {
            return "Flow (mass)";
        }
    }
}
