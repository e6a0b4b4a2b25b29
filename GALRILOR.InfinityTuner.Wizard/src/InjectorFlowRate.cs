/*
 * Holds the flow rate array for an injector bank, read and written as the injector flow array
 * field of the first used item. Its bound builders make six-cell arrays of 1 and 85. Range checks
 * reject nulls and wrong lengths with the minimum array and otherwise report the first
 * out-of-range cell. String comparison also accepts text that the model predicts would store as
 * the current value.
 */
using System;
using System.Linq;
using GALRILOR.InfinityTuner.Wizard.Core.Interfaces;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class InjectorFlowRate : CalibrationOptionBase<float[]>
    {
        public const string NAME_PRIMARY = "Primary Injector Flow Rate [cc/sec]";
        public const string NAME_SECONDARY = "Secondary Injector Flow Rate [cc/sec]";
        const int WIDTH = 6;
        const float CELL_VALUE_MIN = 1;
        const float CELL_VALUE_MAX = 85;

        /// <summary>
        /// Returns true on a direct match. Otherwise the parsed array goes through the model's
        /// prediction, and a failed prediction means not equal.
        /// </summary>
        public override bool ValueStringEqualsCurrentValue(string valueString)
        {
            var compareToValue = StringToValueConverter(valueString);
            if (Utility.IsContentEqual(compareToValue, Value))
                return true;

            float[] expectedValue = null;
            if (!ELItem.ELGenericItem.PredictSetArrayResult(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Injector_Flow_Array), compareToValue, ref expectedValue))
                return false;

            return Utility.IsContentEqual(expectedValue, Value);
        }

        /// <summary>
        /// A null or wrong-length array returns -1 with the minimum array. With bounds 1 and 85,
        /// {0.5, 90, 10, 10, 10, 10} returns -1, because cell 0 fails before the high cell 1 is
        /// checked.
        /// </summary>
        public override int CheckValueInRange(float[] testValue, out float[] nearestValue)
        {
            if (testValue == null || testValue.Length != MinValue.Length)
            {
                nearestValue = MinValue;
                return -1;
            }

            for (int i = 0; i < testValue.Length; i++)
            {
                if (testValue[i] < MinValue[i])
                {
                    nearestValue = MinValue;
                    return -1;
                }
                if (testValue[i] > MaxValue[i])
                {
                    nearestValue = MaxValue;
                    return 1;
                }
            }

            nearestValue = testValue;
            return 0;
        }

        /// <summary>
        /// Null equals only null, and two non-null arrays are compared by content.
        /// </summary>
        public override bool ValueEquals(float[] from, float[] to)
        {
            if (from == null)
            {
                if (to != null)
                    return false;

                return true;
            }

            if (to == null)
                return false;

            return Utility.IsContentEqual(from, to);
        }

        protected override bool ReadFromModelCore(ref float[] readin)
        {
            return ELItem.ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Injector_Flow_Array), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELItem.ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Injector_Flow_Array), Value);
        }

        /// <summary>
        /// Maps Primary and Secondary to their display constants and throws for any other injector
        /// type.
        /// </summary>
        public static string FormatName(InjectorTypes injectorType)
        {
            switch (injectorType)
            {
                case InjectorTypes.Primary:
                    return NAME_PRIMARY;
                case InjectorTypes.Secondary:
                    return NAME_SECONDARY;
                default:
                    throw new NotImplementedException(injectorType.ToString());
            }
        }

        /// <summary>
        /// Returns an item name for each bank. Secondary gets its own name here, unlike in the
        /// pressure regulator option.
        /// </summary>
        private static string GetRequiredELName(InjectorTypes injectorType)
        {
            switch (injectorType)
            {
                case InjectorTypes.Primary:
                    return "InjFlowRate [cc/sec]";
                case InjectorTypes.Secondary:
                    return "InjSecFlowRate [cc/sec]";
                default:
                    throw new NotImplementedException(injectorType.ToString());
            }
        }

        /// <summary>
        /// Fills all WIDTH cells with the same lower bound, 1.
        /// </summary>
        private static float[] CreateMinValue()
        {
            var ret = new float[WIDTH];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = CELL_VALUE_MIN;
            }
            return ret;
        }

        private static float[] CreateMaxValue()
        {
            var ret = new float[WIDTH];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = CELL_VALUE_MAX;
            }
            return ret;
        }
    }
}
