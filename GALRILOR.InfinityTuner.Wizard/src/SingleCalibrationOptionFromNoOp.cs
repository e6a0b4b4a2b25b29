/*
 * A float option stored in one model item, with a tolerance-based comparison on Resolution, which
 * defaults to 0.1. Reading takes both the output and the initial value of the item, and saving
 * writes Value to both the test output and the initial value. Create builds an instance with
 * limits and unit IDs taken from SingleOptionMetaInformation.
 */
using System.Collections.Generic;
using System.Linq;
namespace GALRILOR.InfinityTuner.Wizard
{
    public class SingleCalibrationOptionFromNoOp : CalibrationOptionBase<float>
    {
        /// <summary>
        /// Shortcut for a single wizard type, with resolution 0.1 and no comments.
        /// </summary>
        internal SingleCalibrationOptionFromNoOp(
            IOptionsContainer cal, string name, float minValue, float maxValue, string wizardType, string usedELItemName) :
            this(cal, name, minValue, maxValue, new string[] { wizardType }, usedELItemName, 0.1f, null)
        {
        }

        internal SingleCalibrationOptionFromNoOp(
            IOptionsContainer cal, string name, float minValue, float maxValue, IEnumerable<string> wizardTypes,
            string usedELItemName, float resolution = 0.1f, string comments = null) :
            base(cal, name, minValue, maxValue, wizardTypes, new string[] { usedELItemName },
            ValueStringConverters.SingleParser, ValueStringConverters.SingleConverter, resolution, comments)
        {
        }

        /// <summary>
        /// Limits and unit IDs come from SingleOptionMetaInformation.Create rather than straight
        /// from the arguments. The object initializer then sets the unit fields and UnitLocked
        /// after the base constructor has run.
        /// </summary>
        public static SingleCalibrationOptionFromNoOp Create(
            IOptionsContainer cal, string name, IEnumerable<string> wizardTypes, string usedELItemName,
            float minValue, float maxValue, string sourceUnits, string displayUnits, bool unitLocked,
            float resolution, string comments)
        {
            SingleOptionMetaInformation metaInfo =
                SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            return new SingleCalibrationOptionFromNoOp(cal, name, metaInfo.MinValue, metaInfo.MaxValue,
                wizardTypes, usedELItemName, resolution, comments)
            {
                _sourceUnitID = metaInfo.SourceUnitID,
                _displayUnitID = metaInfo.DisplayUnitID,
                UnitLocked = metaInfo.UnitLocked,
            };
        }

        public override UnitConverterFunc<float> UnitConverter
        {
            get { return UnitConverters.SingleToSingle; }
        }

        /// <summary>
        /// Returns -1 or 1 with nearestValue clamped to the bound that was crossed, or 0 with the
        /// value unchanged. Because ValueCompare allows for Resolution, the strict checks still
        /// catch a value that compares equal to a bound yet lies past it. For example, with
        /// MinValue 0 and the comparison treating -0.05 as equal to 0, the result is -1 with
        /// nearestValue 0.
        /// </summary>
        public override int CheckValueInRange(float testValue, out float nearestValue)
        {
            int returnValue = ValueCompare(testValue, MinValue);
            if (returnValue == -1)
            {
                // Value is Less than 'MinValue'
                nearestValue = MinValue;
                return -1;
            }
            else if (returnValue == 0)
            {
                // This test is for distinguishing Value beging out of range
                // within 'Resolution'
                if (testValue < MinValue)
                {
                    // Value is Less than 'MinValue'
                    nearestValue = MinValue;
                    return -1;
                }
            }

            returnValue = ValueCompare(testValue, MaxValue);
            if (returnValue == 1)
            {
                // Value is Greater than 'MaxValue'
                nearestValue = MaxValue;
                return 1;
            }
            else if (returnValue == 0)
            {
                // This test is for distinguishing Value beging out of range
                // within 'Resolution'
                if (testValue > MaxValue)
                {
                    // Value is Greater than 'MaxValue'
                    nearestValue = MaxValue;
                    return 1;
                }
            }

            nearestValue = testValue;
            return 0;
        }

        public override int ValueCompare(float from, float to)
        {
            return Utility.SingleValueCompare(from, to, Resolution);
        }

        public override bool SupportFuzzyValue
        {
            get { return true; }
        }

        /// <summary>
        /// Steps by Resolution; a factor of zero returns the value unchanged. For example, 1.5 with
        /// the default 0.1 and factor 3 gives about 1.8, since float arithmetic is not exact.
        /// </summary>
        public override float CalcValueIncreasedByResolution(float value, int factor)
        {
            if (factor == 0)
            {
                return value;
            }

            return value + Resolution * factor;
        }

        /// <summary>
        /// When AllowDifferentInitOut is set, any successful read counts. Otherwise success also
        /// requires the useInitialValue flag that the call reports back.
        /// </summary>
        protected override bool ReadFromModelCore(ref float readin)
        {
            bool useInitialValue = false;
            if (!ELGenericItem.GetBothOutputAndInitialValue(
                UsedELItemNames.First(), AllowDifferentInitOut,
                 UseInitialValue, ref readin, ref useInitialValue))
            {
                return false;
            }

            if (AllowDifferentInitOut)
            {
                return true;
            }

            return useInitialValue;
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), Value);
        }
    }
}
