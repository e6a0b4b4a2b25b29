using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class MAFAnalogCal : CalibrationOptionBase<Fixed1DTableTypes>
    {
        /// <summary>
        /// Stores the selected fixed table type as a 16-bit field value.
        /// </summary>
        public const string NAME = "MAF Analog Calibration";

        protected override bool SaveToModelCore()
        {
            // The enum is cast to ushort, so its values must fit in 0..65535.
            return ELGenericItem.SetUInt16Value(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.UInt16_102), (ushort)Value);
        }
    }
}
