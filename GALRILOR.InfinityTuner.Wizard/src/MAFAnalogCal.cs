/*
 * Defines which fixed MAF table, from MAF_LS1 to MAF_LS6 in Fixed1DTableTypes, applies to the
 * analog MAF input. The choice lives in the _table_type field of the MAFAnalogCal EL item as a
 * 16-bit unsigned number. It is read and written through ELGenericItem's UInt16 accessors, with a
 * direct cast between that number and the enum in each direction.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class MAFAnalogCal : CalibrationOptionBase<Fixed1DTableTypes>
    {
        public const string NAME = "MAF Analog Calibration";

        public MAFAnalogCal(IOptionsContainer cal)
            : base(cal, NAME, Fixed1DTableTypes.MAF_LS1, Fixed1DTableTypes.MAF_LS6, new[] { SetupWizardTypes.MAF }, new[] { ELItemNames.MAFAnalogCal },
                ValueStringConverters.EnumParser<Fixed1DTableTypes>, null)
        {
        }

        protected override bool ReadFromModelCore(ref Fixed1DTableTypes readin)
        {
            ushort value = 0;
            // On a failed read, false is returned and readin keeps its incoming value.
            if (!ELGenericItem.GetUInt16Value(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames._table_type), ref value))
                return false;
            readin = (Fixed1DTableTypes)value;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetUInt16Value(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames._table_type), (ushort)Value);
        }
    }
}
