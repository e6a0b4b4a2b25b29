/*
 * Builds, tests, zeroes, copies and unit-converts float tables held as flat arrays or as jagged
 * arrays of rows. The jagged overloads of the all-zero test and the unit conversion call the flat
 * overloads once per inner array. The range form of Create1DTable uses the constant-fill form when
 * the table holds values rather than breakpoints. Clone always returns new arrays, while
 * DoUnitConversion may return the very array it was given.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
    using GALRILOR.Metric;
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows;

    public static class TableUtility
    {
        public static float[] Create1DTable(int width, float value)
        {
            float[] a = new float[width];
            for (int i = 0; i < a.Length; i++)
            {
                a[i] = value;
            }
            return a;
        }

        /// <summary>
        /// For TableValue the whole table is one constant, min or max as chosen by useAsMinValue.
        /// Any other usage gives evenly spaced breakpoints, rising from min or ending at max.
        /// Example: min 0, max 10, width 3, resolution 2 gives {0,2,4} from min and {6,8,10} from
        /// max; the bound not chosen does not limit the other end.
        /// </summary>
        public static float[] Create1DTable(float min, float max, int width, float resolution, UsageOf1DTable usage, bool useAsMinValue)
        {
            switch (usage)
            {
                case UsageOf1DTable.TableValue:
                    if (!useAsMinValue)
                    {
                        return Create1DTable(width, max);
                    }
                    return Create1DTable(width, min);

                case UsageOf1DTable.TableBreakpoints:
                case UsageOf1DTable.TableBreakpointsY:
                // Unknown usage values fall through here as well and get breakpoints.
                default:
                    {
                        float[] arr = new float[width];
                        if (useAsMinValue)
                        {
                            for (int i = 0; i < arr.Length; i++)
                            {
                                arr[i] = min + i * resolution;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < arr.Length; i++)
                            {
                                // Fills from the end backwards, so index width-1 holds max and
                                // each earlier index is one resolution lower.
                                arr[arr.Length - 1 - i] = max - i * resolution;
                            }
                        }
                        return arr;
                    }
            }
        }

        /// <summary>
        /// The outer index runs over height and the inner over width; each inner array is allocated
        /// separately.
        /// </summary>
        public static float[][] Create2DTable(int width, int height, float value)
        {
            float[][] a = new float[height][];
            for (int j = 0; j < height; j++)
            {
                a[j] = new float[width];
                for (int i = 0; i < width; i++)
                {
                    a[j][i] = value;
                }
            }
            return a;
        }

        /// <summary>
        /// True only when every inner array is all zero; an empty outer array counts as all zero.
        /// </summary>
        public static bool IsAllZero(float[][] table)
        {
            for (int i = 0; i < table.Length; i++)
            {
                float[] column = table[i];
                if (!IsAllZero(column))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Exact comparison, so negative zero counts as zero, while NaN and tiny nonzero values do
        /// not.
        /// </summary>
        public static bool IsAllZero(float[] table)
        {
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i] != 0.0f)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Zeroes in place, keeping each inner array and its length.
        /// </summary>
        public static void SetToAllZero(float[][] table)
        {
            for (int i = 0; i < table.Length; i++)
            {
                float[] column = table[i];
                for (int j = 0; j < column.Length; j++) {
                    column[j] = 0.0f;
                }
            }
        }

        /// <summary>
        /// Deep copy: the outer and inner arrays are all new, so edits to the clone never reach
        /// source, and ragged input stays ragged.
        /// </summary>
        public static float[][] Clone(float[][] source)
        {
            // Make the destination array  
            float[][] dest = new float[source.Length][];

            // Fill the destination array  
            for (int x = 0; x < source.Length; x++)
            {
                // The copy operation  
                dest[x] = new float[source[x].Length];
                for (int y = 0; y < source[x].Length; y++)
                    dest[x][y] = source[x][y];
            }

            // Return the clone  
            return dest;
        }

        public static float[] Clone(float[] source)
        {
            // Make the destination array  
            float[] dest = new float[source.Length];

            // Fill the destination array  
            for (int x = 0; x < source.Length; x++)
            {
                dest[x] = source[x];
            }

            // Return the clone  
            return dest;
        }

        /// <summary>
        /// When the units are equal or measure different quantities, arr itself comes back, not a
        /// copy, so callers cannot rely on getting a fresh array.
        /// </summary>
        public static float[] DoUnitConversion(float[] arr, ushort sourceUnitID, ushort displayUnitID)
        {
            if (sourceUnitID == displayUnitID ||
                !MetricSystem.IsSameQuantity(sourceUnitID, displayUnitID))
            {
                return arr;
            }
            Func<float, float> func = delegate(float v) {
                double num = 0d;
                // A value that fails to convert is kept as it was, so the result can mix converted
                // and raw entries.
                if (MetricSystem.Convert((double) v, sourceUnitID, displayUnitID, ref num))
                {
                    return NumericConverter.ToSingle(num);
                }
                return v;
            };
            return arr.Select(func).ToArray<float>();
        }

        /// <summary>
        /// Each inner array is converted on its own by the flat overload, and the outer array is
        /// new once conversion applies.
        /// </summary>
        public static float[][] DoUnitConversion(float[][] arr, ushort sourceUnitID, ushort displayUnitID)
        {
            if (sourceUnitID == displayUnitID ||
                !MetricSystem.IsSameQuantity(sourceUnitID, displayUnitID))
            {
                return arr;
            }
            Func<float[], float[]> func = delegate (float[] v)
            {
                return DoUnitConversion(v, sourceUnitID, displayUnitID);
            };
            return arr.Select(func).ToArray<float[]>();
        }
    }
}
