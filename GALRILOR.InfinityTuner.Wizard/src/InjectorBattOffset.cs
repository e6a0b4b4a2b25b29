/*
 * Holds a jagged float table option, read and written as the battery offset array field of the
 * first used item. The bound builders make six rows of four cells, with values 0 and 65535. Range
 * checking walks the table row by row and stops at the first cell outside the bounds. String
 * comparison falls back on the model's prediction of what storing the parsed table would yield.
 * Static helpers map an injector type to a display name or an item name.
 */
using System;
using System.Linq;
using GALRILOR.InfinityTuner.Wizard.Core.Interfaces;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class InjectorBattOffset : CalibrationOptionBase<float[][]>
    {
        public const string NAME_PRIMARY = "Primary Injector Offset [us/10]";
        public const string NAME_SECONDARY = "Secondary Injector Offset [us/10]";
        const int HEIGHT = 6;
        const int WIDTH = 4;
        const float CELL_VALUE_MIN = 0;
        const float CELL_VALUE_MAX = 65535;

        /// <summary>
        /// Uses the same two-step comparison as the one-dimensional options. A direct content match
        /// comes first; otherwise the model's predicted stored table is compared with Value, and a
        /// failed prediction gives false.
        /// </summary>
        public override bool ValueStringEqualsCurrentValue(string valueString)
        {
            var compareToValue = StringToValueConverter(valueString);
            if (Utility.IsContentEqual(compareToValue, Value))
                return true;

            float[][] expectedValue = null;
            if (!ELItem.ELGenericItem.PredictSetArrayResult(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Injector_Batt_Offset_Array), compareToValue, ref expectedValue))
                return false;

            return Utility.IsContentEqual(expectedValue, Value);
        }

        /// <summary>
        /// Only the row count and row 0's width are checked up front, and every row is then scanned
        /// with row 0's width. The row count is compared before testValue[0] is read, so an empty
        /// table against a nonempty minimum returns -1 without indexing.
        /// </summary>
        public override int CheckValueInRange(float[][] testValue, out float[][] nearestValue)
        {
            if (testValue == null || testValue.Length != MinValue.Length || testValue[0].Length != MinValue[0].Length)
            {
                nearestValue = MinValue;
                return -1;
            }

            var verticalCount = testValue.Length;
            var horizontalCount = testValue[0].Length;

            // With bounds 0 and 65535, a table whose cell [2][1] is 70000 returns 1 with the
            // maximum table. A negative cell in an earlier row would return -1 first.
            for (int i = 0; i < verticalCount; i++)
            {
                for (int j = 0; j < horizontalCount; j++)
                {
                    if (testValue[i][j] < MinValue[i][j])
                    {
                        nearestValue = MinValue;
                        return -1;
                    }

                    if (testValue[i][j] > MaxValue[i][j])
                    {
                        nearestValue = MaxValue;
                        return 1;
                    }
                }
            }

            nearestValue = testValue;
            return 0;
        }

        /// <summary>
        /// Null handling matches the array options: both null are equal, and one null alone is
        /// unequal.
        /// </summary>
        public override bool ValueEquals(float[][] from, float[][] to)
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

        protected override bool ReadFromModelCore(ref float[][] readin)
        {
            return ELItem.ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Injector_Batt_Offset_Array), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELItem.ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Injector_Batt_Offset_Array), Value);
        }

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
        /// Primary and Secondary map to distinct offset item names, and any other type throws.
        /// </summary>
        private static string GetRequiredELName(InjectorTypes injectorType)
        {
            switch (injectorType)
            {
                case InjectorTypes.Primary:
                    return "InjOffset [us/10]";
                case InjectorTypes.Secondary:
                    return "InjSecOffset [us/10]";
                default:
                    throw new NotImplementedException(injectorType.ToString());
            }
        }

        /// <summary>
        /// Each row is allocated separately, so the result is a jagged array of HEIGHT rows, each
        /// WIDTH cells long.
        /// </summary>
        private static float[][] CreateMinValue()
        {
            var ret = new float[HEIGHT][];
            for (int i = 0; i < HEIGHT; i++)
            {
                ret[i] = new float[WIDTH];
                for (int j = 0; j < WIDTH; j++)
                {
                    ret[i][j] = CELL_VALUE_MIN;
                }
            }
            return ret;
        }

        private static float[][] CreateMaxValue()
        {
            var ret = new float[HEIGHT][];
            for (int i = 0; i < HEIGHT; i++)
            {
                ret[i] = new float[WIDTH];
                for (int j = 0; j < WIDTH; j++)
                {
                    ret[i][j] = CELL_VALUE_MAX;
                }
            }
            return ret;
        }
    }
}
