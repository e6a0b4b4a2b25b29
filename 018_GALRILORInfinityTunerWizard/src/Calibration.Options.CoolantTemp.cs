using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Calibration option class for "Coolant Temp Calibration"
    /// Value is of ThermistorOutputTypes type
    /// </summary>
    public class CoolantTempCal : CalibrationOptionBase<ThermistorOutputTypes>
    {
        /// <summary>
        /// "Name" of coolant temp calibration option
        /// </summary>
        public const string NAME = "Coolant Temp Calibration [C]";

        /// <summary>
        /// Stores the enum as a byte in the ThermistorVoltageMapping field of the first EL item, so
        /// enum values must fit in a byte.
        /// </summary>
        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetByteValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.ThermistorVoltageMapping), (byte)Value);
        }
    }
}
