/*
 * Declares volumetric flow with cubic metres per second as its standard unit and three smaller
 * units scaled from it. cc/s and ml/s share the same 1e-6 factor, so they convert identically.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct FlowVolume : IQuantity<FlowVolume>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<FlowVolume> StandardUnit { get { return CubicMeterPerSecond; } }

        private static readonly QuantityDimension _dimension = (QuantityDimension.Length ^ 3) * (QuantityDimension.Time ^ -1);

        public static readonly Unit<FlowVolume> CubicMeterPerSecond = new Unit<FlowVolume>("m³/s") { GEMSName = "m3/s" };
        public static readonly Unit<FlowVolume> CubicCentiMeterPerSecond = new Unit<FlowVolume>("cc/s", a => a * 1e-6, a => a / 1e-6) { GEMSName = "cm3/s" };
        /// <summary>
        /// Both lambdas fold in the per-minute step. 60 cc/min × 1e-6 ÷ 60 gives 1e-6 m³/s, and
        /// dividing by 1e-6 then multiplying by 60 takes it back to 60.
        /// </summary>
        public static readonly Unit<FlowVolume> CubicCentiMeterPerMinute = new Unit<FlowVolume>("cc/min", a => a * 1e-6 * (1.0/60.0), a => a / 1e-6 * (60.0)) { GEMSName = "cm3/min" };
        public static readonly Unit<FlowVolume> MilliLiterPerSecond = new Unit<FlowVolume>("ml/s", a => a * 1e-6, a => a / 1e-6) { GEMSName = "ml/s" };

        public string GEMSName
        {
            get { return "volume_flow"; }
        }

        public override string ToString()
        {
            return "Flow (volume)";
        }
    }
}
