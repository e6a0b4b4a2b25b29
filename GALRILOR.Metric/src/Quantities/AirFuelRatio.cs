/*
 * Defines air/fuel ratio as a dimensionless quantity whose standard unit is Lambda, plus five
 * fuel-specific ratio units that each convert to Lambda by a constant factor. Each unit is a
 * public static field. HelperMethods.GetName finds a unit's name by reflecting over those fields,
 * so renaming a field changes the name that GetFullName produces.
 */
using Cureos.Measures;

namespace GALRILOR.Metric.Quantities
{
    public struct AirFuelRatio : IQuantity<AirFuelRatio>, IGEMSQuantityAdapter
    {
        public QuantityDimension Dimension { get { return _dimension; } }

        IUnit IQuantity.StandardUnit { get { return StandardUnit; } }

        public IUnit<AirFuelRatio> StandardUnit { get { return Lambda; } }

        /// <summary>
        /// Number ^ 1 marks the ratio as dimensionless.
        /// </summary>
        private static readonly QuantityDimension _dimension = QuantityDimension.Number ^ 1;

        public static readonly Unit<AirFuelRatio> Lambda = new Unit<AirFuelRatio>("Lambda") { GEMSName = "LA" };
        /// <summary>
        /// The first lambda takes a value in this unit to Lambda, and the second is its exact
        /// inverse. For example, an AFR(Methanol) reading of 6.4 × 0.15625 gives 1.0 Lambda, and
        /// 1.0 / 0.15625 gives back 6.4.
        /// </summary>
        public static readonly Unit<AirFuelRatio> AFRGasoline = new Unit<AirFuelRatio>("AFR(Gasoline)", a => a * 0.06802721088435375, a => a / 0.06802721088435375) { GEMSName = "AFR Gasoline" };
        public static readonly Unit<AirFuelRatio> AFREthanol = new Unit<AirFuelRatio>("AFR(Ethanol)", a => a * 0.1111111111111111, a => a / 0.1111111111111111) { GEMSName = "AFR Ethanol" };
        public static readonly Unit<AirFuelRatio> AFRMethanol = new Unit<AirFuelRatio>("AFR(Methanol)", a => a * 0.15625, a => a / 0.15625) { GEMSName = "AFR Methanol" };
        public static readonly Unit<AirFuelRatio> AFRCNG = new Unit<AirFuelRatio>("AFR(CNG)", a => a * 0.05813953488372093, a => a / 0.05813953488372093) { GEMSName = "AFR GNG" };
        public static readonly Unit<AirFuelRatio> AFRLP = new Unit<AirFuelRatio>("AFR(LP)", a => a * 0.06451612903225806, a => a / 0.06451612903225806) { GEMSName = "AFR Propane" };

        public string GEMSName
        {
            get { return "afr"; }
        }

        public override string ToString()
        {
            return "Air/Fuel Ratio";
        }
    }
}
