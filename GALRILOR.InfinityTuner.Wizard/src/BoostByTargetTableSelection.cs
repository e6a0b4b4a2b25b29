/*
 * Exposes the axis selector byte of the boost-target table as a named choice for the boost-control
 * wizard. The constructor fixes the allowed names from BoostByTargetTableAxisSelectorDict, reading
 * maps the stored byte to its name, and saving maps the chosen name back to a byte.
 * CheckValueInRange rejects any name that is not in that dictionary.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard {

    /// <summary>
    ///     Selection option, to select which axis to use for the boost by target table
    /// </summary>
    public class BoostByTargetTableSelection : CalibrationOptionBase<string>
    {
        public const string NAME = "Boost By Target Table";

        /// <summary>
        /// Bounds are the first and last names of the dictionary, and the single used item is
        /// BoostTarget, which the First() calls below rely on.
        /// </summary>
        public BoostByTargetTableSelection(IOptionsContainer cal)
            : base(cal, NAME, ELItemNames.BoostByTargetTableAxisSelectorDict.SecondValues.First(),
                  ELItemNames.BoostByTargetTableAxisSelectorDict.SecondValues.Last(), new[] { SetupWizardTypes.BoostControl },
                  new[] { ELItemNames.BoostTarget }, ValueStringConverters.StringParser)
        {
            DataType = OptionDataType.StringAsEnum;
            ValueStringSelections = ELItemNames.BoostByTargetTableAxisSelectorDict.SecondValues.ToList();
        }

        /// <summary>
        /// This reads the 1D table's axis selector, whereas LoadAxisSelector reads a 2D table's Y axis selector.
        /// </summary>
        protected override bool ReadFromModelCore(ref string readin)
        {
            byte value = 0;
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.axis_selector), ref value))
            {
                return false;
            }

            // A byte with no entry in the dictionary fails the read rather than producing a name.
            if (!ELItemNames.BoostByTargetTableAxisSelectorDict.TryGetByFirst(value, out readin))
            {
                return false;
            }
            return true;
        }

        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            // An unknown name reports -1 and proposes the first dictionary name as the nearest
            // value; a known name reports 0 and itself.
            if (!ELItemNames.BoostByTargetTableAxisSelectorDict.SecondValues.Contains(testValue))
            {
                nearestValue = ELItemNames.BoostByTargetTableAxisSelectorDict.SecondValues.First();
                return -1;
            }
            nearestValue = testValue;
            return 0;
        }

        protected override bool SaveToModelCore()
        {
            // GetBySecond expects Value to be one of the dictionary names, which is what
            // CheckValueInRange tests for.
            byte value = ELItemNames.BoostByTargetTableAxisSelectorDict.GetBySecond(Value);
            return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.axis_selector), value);
        }
    }
}
