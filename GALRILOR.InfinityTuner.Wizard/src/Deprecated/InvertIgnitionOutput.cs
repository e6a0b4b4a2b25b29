/*
 * Maps one field of the first used item's BitOffset byte to a boolean option, extracted with
 * Utility.GetValue(value, 4, 2), where 1 means true.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard.Deprecated {
    public class InvertIgnitionOutput : CalibrationOptionBase<bool> {
        public const string NAME = "Invert Ignition Output";

        protected override bool ReadFromModelCore(ref bool readin) {
            byte value1 = 0;

            if(!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.BitOffset), ref value1)) {
                return false;
            }

            readin = Utility.GetValue(value1, 4, 2) == 1;
            return true;
        }

        protected override bool SaveToModelCore() {
            byte value = 0;

            // The current byte is read first so the field is written into the stored value instead
            // of into zero, and a failed read aborts the save.
            if(!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.BitOffset), ref value)) {
                return false;
            }

            Utility.SetValue(ref value, 4, 2, (byte) (this.Value ? 1 : 0));
            return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.BitOffset), value);
        }
    }
}
