using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct Volume : IQuantity<Volume>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<Volume> StandardUnit { get { return CubicMeter; } }

        private static readonly QuantityDimension _dimension = QuantityDimension.Length ^ 3;

        public static readonly Unit<Volume> CubicMeter = new Unit<Volume>("m³") { GEMSName = "m3" };
        /// <summary>
        /// Factors are cubic metres per unit: 1 L = 1e-3 m³, 1 cc = 1e-6 m³.
        /// </summary>
        public static readonly Unit<Volume> Liter = new Unit<Volume>("L", 1e-3) { GEMSName = "L" };
        public static readonly Unit<Volume> CubicCentiMeter = new Unit<Volume>("cc", 1e-6) { GEMSName = "cm3" };
        /// <summary>
        /// 1 in³ = 0.0254³ m³ = 1.6387064e-5 m³, consistent with Length.Inch.
        /// </summary>
        public static readonly Unit<Volume> CubicInch = new Unit<Volume>("in³", 1.6387064e-5) { GEMSName = "in3" };

        public string GEMSName
        {
            get { return "volume"; }
        }

        public override string ToString()
        {
            return "Volume";
        }
    }
}
