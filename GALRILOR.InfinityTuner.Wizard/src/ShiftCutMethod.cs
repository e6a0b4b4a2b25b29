/*
 * Stores the shift cut option in two numeric model items, with nonzero meaning set: the first used
 * item is the spark cut flag and the second is the fuel cut flag. Reading combines the flags into
 * a ShiftCutMethods value, and saving writes each flag back as 1 or 0.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class ShiftCutMethod : CalibrationOptionBase<ShiftCutMethods>
    {
        public const string NAME = @"Shift Cut Method";

        public ShiftCutMethod(IOptionsContainer cal)
            : base(cal, NAME, ShiftCutMethods.IgnRetardOnly, ShiftCutMethods.IgnRetardAndFuelSparkCut, new[] { SetupWizardTypes.ShiftCut }, new[] { ELItemNames.ShiftCut_S, ELItemNames.ShiftCut_F },
                ValueStringConverters.ShiftCutMethodsParser, ValueStringConverters.ShiftCutMethodsConverter)
        {
        }

        /// <summary>
        /// The fuel cut flag adds 1 and the spark cut flag adds 2.
        /// </summary>
        protected override bool ReadFromModelCore(ref ShiftCutMethods readin)
        {
            float sparkCutValue = 0f;
            float fuelCutValue = 0f;
            // Reading stops at the first failure, leaving readin unchanged and the fuel item
            // unread.
            if (!ReadOutputValue(UsedELItemNames.ElementAt(0), ref sparkCutValue) ||
                !ReadOutputValue(UsedELItemNames.ElementAt(1), ref fuelCutValue))
            {
                return false;
            }

            // Fuel set with spark clear gives 1, spark alone gives 2, both give 3 and neither
            // gives 0; the cast relies on the enum values matching these sums.
            readin = (ShiftCutMethods)((fuelCutValue != 0 ? 1 : 0) + (sparkCutValue != 0 ? 2 : 0));
            return true;
        }

        protected override bool SaveToModelCore()
        {
            float sparkCutValue = 0f;
            float fuelCutValue = 0f;
            // IgnRetardOnly, and any value not listed, leaves both flags at 0.
            switch (Value)
            {
                case ShiftCutMethods.IgnRetardAndFuelCut:
                    fuelCutValue = 1f;
                    break;
                case ShiftCutMethods.IgnRetardAndSparkCut:
                    sparkCutValue = 1f;
                    break;
                case ShiftCutMethods.IgnRetardAndFuelSparkCut:
                    sparkCutValue = 1f;
                    fuelCutValue = 1f;
                    break;
            }

            // Spark is written first; if that write fails, && skips the fuel write and false is
            // returned.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), sparkCutValue) &&
                   ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), fuelCutValue);
        }
    }
}
