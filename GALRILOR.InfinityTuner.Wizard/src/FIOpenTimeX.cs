/*
 * Holds a float array option written to the injector flow array field of the first used item. Its
 * bound builders make five-cell arrays of 5000 and 40000, and values are checked and compared cell
 * by cell.
 */
using System;
using System.Linq;
using GALRILOR.InfinityTuner.Wizard.Core.Interfaces;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class FIOpenTimeX : CalibrationOptionBase<float[]>
    {
        public const string NAME = "FI_OpenTimeX [us/10]";
        const int WIDTH = 5;
        const float CELL_VALUE_MIN = 5000;
        const float CELL_VALUE_MAX = 40000;

        /// <summary>
        /// A direct content match wins. Otherwise the model predicts what storing the parsed array
        /// would produce, and that prediction is compared with Value; a failed prediction means
        /// unequal.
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
        /// A null or wrong-length array returns -1 with the minimum array. With bounds 5000 and
        /// 40000, {6000, 45000, 100, 6000, 6000} returns 1 with the maximum array, because cell 1
        /// fails before the low cell 2 is reached.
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
