/*
 * Exposes the coolant temperature sensor's output type as a wizard option. It is stored in the
 * model as one byte in the _output_type field of the first used EL item, and converted to and from
 * ThermistorOutputTypes.
 */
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

        public CoolantTempCal(IOptionsContainer cal)
            : base(cal, NAME, ThermistorOutputTypes.Resistance_Ohms, ThermistorOutputTypes.Nissan_MAF_Air_degC, new[] { SetupWizardTypes.CoolantTemp }, new[] { ELItemNames.CoolantTempCal },
                ValueStringConverters.EnumParser<ThermistorOutputTypes>, null)
        {
        }

        protected override bool ReadFromModelCore(ref ThermistorOutputTypes readin)
        {
            byte value = 0;
            // If the read fails, the method returns false and leaves readin unchanged.
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames._output_type), ref value))
                return false;
            // The raw byte becomes the enum by a plain cast, the reverse of the (byte) cast in
            // SaveToModelCore.
            readin = (ThermistorOutputTypes)value;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetByteValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames._output_type), (byte)Value);
        }
    }
}
