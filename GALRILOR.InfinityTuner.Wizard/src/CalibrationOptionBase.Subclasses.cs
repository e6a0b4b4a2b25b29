/*
 * Binds calibration values of several shapes (a 2D float table, byte, int, Range, bool and a
 * string picked from a list) to fields of named EL items, reading and writing them through
 * ELGenericItem. Concrete types supply ReadFromModelCore and SaveToModelCore for their own item
 * layout. Several also override range checking, comparison, resolution stepping and unit
 * conversion. Static Create factories pass the raw bounds and unit strings through an
 * OptionMetaInformation helper, build the option from the returned bounds, then set unit ids and
 * the lock flag in an object initializer after the base constructor has run. The Range options
 * share RangeTypeCalibrationOption, which checks only the overall lower and upper bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Float table option kept in the value_2D field of a single EL item, with per-cell bounds held
    /// as whole tables.
    /// </summary>
    public class Single2DTableCalibrationOption : CalibrationOptionBase<float[][]>
    {
        /// <summary>
        /// Min and max become full width-by-height tables filled with minValue and maxValue, so
        /// every cell has the same bounds; the one item name is wrapped in a list that later calls
        /// read through First().
        /// </summary>
        internal Single2DTableCalibrationOption(IOptionsContainer cal, string name,
            float minValue, float maxValue, int width, int height,
            IEnumerable<string> wizardTypes, string usedELItemName,
            float resolution = 0.1f, string comments = null)
            : base(cal, name, TableUtility.Create2DTable(width, height, minValue),
            TableUtility.Create2DTable(width, height, maxValue),
            wizardTypes, new List<string> { usedELItemName },
            ValueStringConverters.Single2DArrayParser,
            ValueStringConverters.Single2DArrayConverter, resolution, comments)
        {
            // Width and Height are set only here, after the base constructor, and stay fixed for
            // the option's life.
            Width = width;
            Height = height;
        }

        public static Single2DTableCalibrationOption Create(IOptionsContainer cal, string name, IEnumerable<string> wizardTypes,
            string usedELItemName, float minValue, float maxValue, int width, int height,
            string sourceUnits, string displayUnits, bool unitLocked, float resolution, string comments)
        {
            // The constructor receives the MinValue and MaxValue returned by the meta information,
            // not the raw arguments; the unit ids and UnitLocked are applied in the initializer,
            // so they are not yet set while the base constructor runs.
            var optionMetaInfo = SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            var retOption = new Single2DTableCalibrationOption(cal, name, optionMetaInfo.MinValue, optionMetaInfo.MaxValue, width, height,
                wizardTypes, usedELItemName, resolution, comments)
            {
                _sourceUnitID = optionMetaInfo.SourceUnitID,
                _displayUnitID = optionMetaInfo.DisplayUnitID,
                UnitLocked = optionMetaInfo.UnitLocked
            };
            return retOption;
        }

        /// <summary>
        /// Unit conversion of the whole table is delegated to Single2DUnitConverter.
        /// </summary>
        public override UnitConverterFunc<float[][]> UnitConverter { get { return (UnitConverters.Single2DUnitConverter); } }

        /// <summary>
        /// Parses the string in source units and compares it with Value. A direct match is exact.
        /// Otherwise it asks ELGenericItem what value_2D would hold if the parsed table were
        /// written, and compares that prediction with Value.
        /// </summary>
        public override bool MatchesValueString(string valueString, out bool isExactMatch)
        {
            isExactMatch = false;
            float[][] readInSrcUnit = StringToValueConverter(valueString);
            if (ValueEquals(readInSrcUnit, Value))
            {
                isExactMatch = true;
                return true;
            }

            // Filled by the prediction call through ref; it stays null when no prediction is made.
            float[][] resultArray = null;
            //If failed, try the prediction way
            var isPredicted = ELGenericItem.PredictSetArrayResult(Tuple.Create(UsedELItemNames.First(),
                ELStructFieldNames.value_2D),
                readInSrcUnit,
                ref resultArray);
            // With no prediction the result is false and isExactMatch keeps the false set at the
            // start.
            if (!isPredicted)
            {
                //If the prediction failed, there is nothing to do here.
                return false;
            }
            // On this path isExactMatch mirrors the result, so a match found by prediction is also
            // reported as exact.
            var retVal = ValueEquals(resultArray, Value);
            isExactMatch = retVal;
            return retVal;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }


        /// <summary>
        /// Returns -1, 0 or 1 for below, within or above bounds. A null table, or one longer than
        /// MinValue in either dimension, is reported below with MinValue as the nearest value.
        /// </summary>
        public override int CheckValueInRange(float[][] testValue, out float[][] nearestValue)
        {
            //Redundant. Only to prevent it occurring by mistake.
            //This is possible because the Value is to test before... and it could not possibly be smaller after more bit detected.
            if ((testValue == null) || (testValue.Length > MinValue.Length) || (testValue[0].Length > MinValue[0].Length))
            {
                nearestValue = MinValue;
                return -1;
            }
            // Width is taken from the outer array and height from the first row's length, so all
            // rows are assumed to match the first.
            var width = testValue.Length;
            var height = testValue[0].Length;

            var adjustMinValue = MinValue;
            // When the tested table has other dimensions, a uniform bound table is rebuilt from a
            // single cell of MinValue. For constructor-built tables every cell holds the same
            // bound, so one cell stands for all of them.
            if ((testValue.Length != MinValue.Length) || (testValue[0].Length != MinValue[0].Length))
            {
                adjustMinValue = TableUtility.Create2DTable(height, width, MinValue[0][0]);
            }
            var adjustMaxValue = MaxValue;
            if ((testValue.Length != MaxValue.Length) || (testValue[0].Length != MaxValue[0].Length))
            {
                // The uniform max table is filled from MaxValue's last cell, the counterpart of
                // the first cell used for the minimum.
                adjustMaxValue = TableUtility.Create2DTable(height, width, MaxValue[MaxValue.Length - 1][MaxValue[0].Length - 1]);
            }

            // Scans cell by cell and stops at the first cell that SingleValueCompare, using
            // Resolution, reports below or above. The nearest value is then the whole bound table,
            // not the tested table with that one cell replaced. For example, one low cell in a 2x2
            // table returns the full min table.
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    if (Utility.SingleValueCompare(testValue[i][j], adjustMinValue[i][j], Resolution) == -1)
                    {
                        nearestValue = adjustMinValue;
                        return -1;
                    }
                    if (Utility.SingleValueCompare(testValue[i][j], adjustMaxValue[i][j], Resolution) == 1)
                    {
                        nearestValue = adjustMaxValue;
                        return 1;
                    }
                }
            }
            // Every cell is within bounds, so the tested table itself is handed back as the
            // nearest value.
            nearestValue = testValue;
            return 0;
        }

        /// <summary>
        /// Two nulls compare equal and a null sorts before any table; otherwise cells are compared
        /// by content within Resolution.
        /// </summary>
        public override int ValueCompare(float[][] from, float[][] to)
        {
            if ((from == null) && (to == null)) return 0;
            if (from == null) return -1;
            if (to == null) return 1;

            return Utility.ContentCompare(from, to, Resolution);
        }

        /// <summary>
        /// Reads the value_2D field of the first item into readin and returns whether GetArray
        /// succeeded.
        /// </summary>
        protected override bool ReadFromModelCore(ref float[][] readin)
        {
            return ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.value_2D), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            // Writes the whole Value table back to the same item field that ReadFromModelCore
            // reads.
            return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.value_2D), Value);
        }
    }
    /// <summary>
    /// Abstract byte option with a default resolution of 1; no value-to-string converter is passed
    /// to the base, and display text is handled through float conversions instead.
    /// </summary>
    public abstract class ByteTypeCalibrationOption : CalibrationOptionBase<byte>
    {
        internal ByteTypeCalibrationOption(IOptionsContainer cal, string name, byte minValue, byte maxValue,
            IEnumerable<string> wizardTypes, string usedELItemName, float resolution = 1.0f, string comments = null)
            : base(cal, name, minValue, maxValue, wizardTypes, new List<string> { usedELItemName },
            ValueStringConverters.ByteParser, null, resolution, comments)
        {

        }

        public override UnitConverterFunc<byte> UnitConverter { get { return (UnitConverters.ByteToByte); } }

        public override float SingleValueInDisplayUnit
        {
            // Display values go through float: the byte is converted from source to display units,
            // and the setter converts a display float back to a source-unit byte.
            get { return UnitConverters.ByteToSingle(Value, SourceUnitID, DisplayUnitID); }
            set { Value = UnitConverters.SingleToByte(value, DisplayUnitID, SourceUnitID); }
        }

        public override string ValueStringInDisplayUnit
        {
            // Display text is formatted and parsed as a float, then stored through
            // SingleValueInDisplayUnit, so the byte conversion happens in that setter.
            get { return ValueStringConverters.SingleConverter(SingleValueInDisplayUnit); }
            set { SingleValueInDisplayUnit = ValueStringConverters.SingleParser(value); }
        }

        public override int CheckValueInRange(byte testValue, out byte nearestValue)
        {
            // The base bounds check runs first, and a non-zero result is returned with the base's
            // nearest value untouched.
            var retVal = base.CheckValueInRange(testValue, out nearestValue);
            if (retVal != 0)
            {
                return retVal;
            }
            // A Resolution that converts to byte 0 turns the step check off.
            var resolutionB = NumericConverter.ToByte(Resolution);

            //Resolution check
            if ((resolutionB != 0) && (testValue % resolutionB != 0))
            {
                int quotient = testValue / resolutionB;
                nearestValue = (byte)(quotient * resolutionB);
                return -1;
            }

            nearestValue = testValue;
            return 0;
        }

        public override bool SupportFuzzyValue { get { return true; } }
        /// <summary>
        /// Moves value by factor resolution steps. The step is converted to byte before it is added
        /// or subtracted, and the int sum is converted back to byte. For example, value 10,
        /// Resolution 2 and factor -3 give a step of 6 and a result of 4.
        /// </summary>
        public override byte CalcValueIncreasedByResolution(byte value, int factor)
        {
            if (factor == 0) return value;
            if (factor > 0)
            {
                return NumericConverter.ToByte(value + (NumericConverter.ToByte(Resolution * factor)));
            }
            else
            {
                return NumericConverter.ToByte(value - (NumericConverter.ToByte(Resolution * (Math.Abs(factor)))));
            }
        }
    }
    /// <summary>
    /// Int32 option kept as the output and initial value of one EL item.
    /// </summary>
    public class Int32CalibrationOptionFromNoOp : CalibrationOptionBase<int>
    {
        /// <summary>
        /// Shorthand for a single wizard type; it passes a resolution of 1 instead of the 0.1
        /// default of the full constructor.
        /// </summary>
        internal Int32CalibrationOptionFromNoOp(IOptionsContainer cal, string name, int minValue, int maxValue,
            string wizardType, string usedELItemName)
            : this(cal, name, minValue, maxValue, new List<string> { wizardType }, usedELItemName, 1f)
        {
        }

        internal Int32CalibrationOptionFromNoOp(IOptionsContainer cal, string name, int minValue, int maxValue,
            IEnumerable<string> wizardTypes, string usedELItemName, float resolution = 0.1f, string comments = null)
            : base(cal, name, minValue, maxValue, wizardTypes, new List<string> { usedELItemName },
            ValueStringConverters.Int32Parser, null, resolution, comments)
        {
        }

        public static Int32CalibrationOptionFromNoOp Create(IOptionsContainer cal, string name, IEnumerable<string> wizardTypes,
            string usedELItemName, int minValue, int maxValue,
            string sourceUnits, string displayUnits, bool unitLocked, float resolution, string comments)
        {
            // Same pattern as the table factory, but the bounds go through
            // Int32OptionMetaInformation so they stay integers.
            var optionMetaInfo = Int32OptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            var retOption = new Int32CalibrationOptionFromNoOp(cal, name, optionMetaInfo.MinValue, optionMetaInfo.MaxValue,
                wizardTypes, usedELItemName, resolution, comments)
            {
                _sourceUnitID = optionMetaInfo.SourceUnitID,
                _displayUnitID = optionMetaInfo.DisplayUnitID,
                UnitLocked = optionMetaInfo.UnitLocked
            };
            return retOption;
        }

        public override UnitConverterFunc<Int32> UnitConverter { get { return (UnitConverters.Int32ToInt32); } }

        public override float SingleValueInDisplayUnit
        {
            // The int is converted to a display-unit float, and the setter converts a display
            // float back to a source-unit int.
            get { return UnitConverters.Int32ToSingle(Value, SourceUnitID, DisplayUnitID); }
            set { Value = UnitConverters.SingleToInt32(value, DisplayUnitID, SourceUnitID); }
        }

        public override string ValueStringInDisplayUnit
        {
            get { return ValueStringConverters.SingleConverter(SingleValueInDisplayUnit); }
            set { SingleValueInDisplayUnit = ValueStringConverters.SingleParser(value); }
        }

        public override int CheckValueInRange(Int32 testValue, out Int32 nearestValue)
        {
            // Base bounds are checked first; only a value inside them reaches the resolution test.
            var retVal = base.CheckValueInRange(testValue, out nearestValue);
            if (retVal != 0)
            {
                return retVal;
            }
            // A resolution that converts to 0 disables the grid test.
            var resolutionI = NumericConverter.ToInt32(Resolution);
            if ((resolutionI != 0) && (testValue % resolutionI != 0))
            {
                // C# integer division truncates toward zero. Value 17 with resolution 5 gives 15,
                // and -7 gives -5; both return -1.
                int quotient = testValue / resolutionI;
                nearestValue = (quotient * resolutionI);
                return -1;
            }
            nearestValue = testValue;
            return 0;
        }

        public override bool SupportFuzzyValue { get { return true; } }
        public override int CalcValueIncreasedByResolution(Int32 value, int factor)
        {
            if (factor == 0) return value;
            // The step Resolution times factor is converted to int before it is added. For
            // example, value 10, Resolution 1 and factor -2 give 8.
            return (value + NumericConverter.ToInt32(Resolution * factor));
        }
        /// <summary>
        /// Succeeds only when the EL read succeeds, the value is a whole number on the resolution
        /// grid, and, unless AllowDifferentInitOut is set, the read reports the value as
        /// initialised.
        /// </summary>
        protected override bool ReadFromModelCore(ref int readin)
        {
            float srcUnitReadin = 0;
            bool isInit = false;
            if (!ELGenericItem.GetBothOutputAndInitialValue(UsedELItemNames.First(), AllowDifferentInitOut, UseInitialValue, ref srcUnitReadin, ref isInit))
            {
                return false;
            }
            // readin is assigned before the checks below, so a false return can still leave a
            // truncated value in it. For example, 12.7 leaves 12 and returns false.
            readin = (int)srcUnitReadin;
            if (srcUnitReadin != (int)srcUnitReadin)
            {
                //Not an exact integer;
                return false;
            }
            //Resolution check
            var resolutionI = NumericConverter.ToInt32(Resolution);
            if ((resolutionI != 0) && (readin % resolutionI != 0))
            {
                return false;
            }

            // When output and initial value may differ the init flag is ignored; otherwise it
            // decides the result.
            return AllowDifferentInitOut ? true : isInit;
        }


        protected override bool SaveToModelCore()
        {
            // Writes the same Value to both the test output and the initial value of the item.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), Value);
        }
    }
    /// <summary>
    /// Abstract base for options whose value is a lower/upper pair.
    /// </summary>
    public abstract class RangeTypeCalibrationOption : CalibrationOptionBase<Range>
    {
        protected RangeTypeCalibrationOption(IOptionsContainer cal, string name, float lower, float upper,
            IEnumerable<string> wizardTypes, IEnumerable<string> usedELItemNames, float resolution = 0.1f,
            string comments = null)
            : base(cal, name, new Range(lower, lower + resolution), new Range(lower, upper), wizardTypes, usedELItemNames,
            Range.Parse, null, resolution, comments)
        {
        }


        #region overides

        public override UnitConverterFunc<Range> UnitConverter { get { return (UnitConverters.RangeUnitConverter); } }

        public override int CheckValueInRange(Range testValue, out Range nearestValue)
        {
            // Only MinValue.Lower and MaxValue.Upper bound the test; the current Value and
            // Resolution are passed along, and reversed ranges are not allowed here.
            return Range.CheckValueInRangeHelper(testValue, MinValue.Lower, MaxValue.Upper, Value, Resolution, out nearestValue,
                false);
        }
        public override int ValueCompare(Range from, Range to)
        {
            // Equality and order of ranges are decided by Range.ValueCompare within Resolution.
            return Range.ValueCompare(from, to, Resolution);
        }

        public override bool SupportFuzzyValue { get { return true; } }
        public override Range CalcValueIncreasedByResolution(Range value, int factor)
        {
            if (factor == 0) return value;
            // Shifts both ends by the same amount and keeps the width. For example, (10, 20) with
            // Resolution 0.5 and factor 2 becomes (11, 21).
            return new Range(value.Lower + Resolution * factor, value.Upper + Resolution * factor);
        }
        #endregion
    }
    /// <summary>
    /// Range whose ends live in two separate EL items, the tuple's first item holding the lower end
    /// and its second the upper.
    /// </summary>
    public class RangeCalibrationOptionFromNoOps : RangeTypeCalibrationOption
    {
        internal RangeCalibrationOptionFromNoOps(IOptionsContainer cal, string name, float lower, float upper,
            string wizardType, Tuple<string, string> usedELItemNames)
            : this(cal, name, lower, upper, new List<string> { wizardType }, usedELItemNames)
        {
        }
        internal RangeCalibrationOptionFromNoOps(IOptionsContainer cal, string name, float lower, float upper,
            IEnumerable<string> wizardTypes, Tuple<string, string> usedELItemNames,
            float resolution = 0.1f, string comments = null)
            : base(cal, name, lower, upper, wizardTypes, new List<string> { usedELItemNames.Item1, usedELItemNames.Item2 }, resolution, comments)
        {
        }

        public static RangeCalibrationOptionFromNoOps Create(IOptionsContainer cal, string name, IEnumerable<string> wizardTypes,
            Tuple<string, string> usedELItemNames, float minValue, float maxValue, string sourceUnits, string displayUnits, bool unitLocked,
            float resolution, string comments)
        {
            var optionMetaInfo = SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            var retOption = new RangeCalibrationOptionFromNoOps(cal, name, optionMetaInfo.MinValue, optionMetaInfo.MaxValue,
                wizardTypes, usedELItemNames, resolution, comments)
            {
                _sourceUnitID = optionMetaInfo.SourceUnitID,
                _displayUnitID = optionMetaInfo.DisplayUnitID,
                UnitLocked = optionMetaInfo.UnitLocked
            };
            return retOption;
        }

        #region overides

        /// <summary>
        /// Reads the lower item, then the upper one, and fails at the first failed read. When
        /// AllowDifferentInitOut is off, both ends must be reported as initialised.
        /// </summary>
        protected override bool ReadFromModelCore(ref Range readin)
        {
            bool initLowerIn = false;
            bool initHigherIn = false;
            float tmpLower = 0.0f;
            float tmpHigher = 0.0f;
            if (!ELGenericItem.GetBothOutputAndInitialValue(UsedELItemNames.ElementAt(0), AllowDifferentInitOut, UseInitialValue,
                ref tmpLower, ref initLowerIn))
            {
                return false;
            }
            if (!ELGenericItem.GetBothOutputAndInitialValue(UsedELItemNames.ElementAt(1), AllowDifferentInitOut, UseInitialValue,
                ref tmpHigher, ref initHigherIn))
            {
                return false;
            }
            // readin is filled before the init flags are checked, so a false return for an
            // uninitialised end still leaves both values in it.
            readin.Upper = tmpHigher;
            readin.Lower = tmpLower;
            if (!AllowDifferentInitOut)
            {
                if (!initLowerIn) return false;
                return initHigherIn;
            }
            return true;
        }


        protected override bool SaveToModelCore()
        {
            // The && short-circuits: a failed lower write skips the upper one, while a failed
            // upper write leaves the lower item already changed.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), Value.Lower)
                && ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), Value.Upper);
        }
        #endregion
    }
    /// <summary>
    /// Boolean kept as a byte in the item's clamping_override_enable field, with false and true as
    /// its bounds.
    /// </summary>
    public class ClampOverrideEnableCalibrationOptionFromAIC : CalibrationOptionBase<bool>
    {
        public ClampOverrideEnableCalibrationOptionFromAIC(IOptionsContainer cal, string name,
            IEnumerable<string> wizardTypes, string usedELItemName, string comments = null)
            : base(cal, name, false, true, wizardTypes, new List<string> { usedELItemName }, ValueStringConverters.BooleanParser,
            null, 1, comments)
        {

        }

        protected override bool ReadFromModelCore(ref bool readin)
        {
            byte tmpVal = 0;
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.clamping_override_enable), ref tmpVal))
            {
                return false;
            }
            // Only byte 1 reads as true; 0, 2 or any other value reads as false.
            readin = tmpVal == 1;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            // true is written as 1 and false as 0, which is the only value pair the read maps back
            // exactly.
            return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.clamping_override_enable),
                (Value ? (byte)1 : (byte)0));
        }
    }
    /// <summary>
    /// Float option that reuses SingleCalibrationOptionFromNoOp but keeps its value in the
    /// clamping_override field; the constructor is protected, so instances come from Create.
    /// </summary>
    public class ClampOverrideCalibrationOptionFromAIC : SingleCalibrationOptionFromNoOp
    {
        protected ClampOverrideCalibrationOptionFromAIC(IOptionsContainer cal, string name, float min, float max,
            IEnumerable<string> wizardTypes, string usedELItemName, float resolution = 0.1f, string comments = null)
            : base(cal, name, min, max, wizardTypes, usedELItemName, resolution, comments)
        {
        }

        public static ClampOverrideCalibrationOptionFromAIC Create(IOptionsContainer cal, string name,
            IEnumerable<string> wizardTypes, string usedELItemName, float minValue, float maxValue,
            string sourceUnits, string displayUnits, bool unitLocked, float resolution, string comments)
        {
            // Bounds and units go through SingleOptionMetaInformation before construction, as in
            // the other factories.
            var optionMetaInfo = SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            var retOption = new ClampOverrideCalibrationOptionFromAIC(cal, name, optionMetaInfo.MinValue, optionMetaInfo.MaxValue,
                wizardTypes, usedELItemName, resolution, comments)
            {
                _sourceUnitID = optionMetaInfo.SourceUnitID,
                _displayUnitID = optionMetaInfo.DisplayUnitID,
                UnitLocked = optionMetaInfo.UnitLocked
            };
            return retOption;
        }

        protected override bool ReadFromModelCore(ref float readin)
        {
            // Reads and writes one float field of the first item rather than its output and
            // initial value.
            return ELGenericItem.GetSingleValue(Tuple.Create(UsedELItemNames.First(),
                ELStructFieldNames.clamping_override), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetSingleValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.clamping_override), Value);
        }
    }
    /// <summary>
    /// Boolean switched through GetClampOutputOn and SetClampOutputOn on the first item, with no
    /// field name of its own.
    /// </summary>
    public class ClampOutputEnableCalibrationOptionFromAIC : CalibrationOptionBase<bool>
    {
        public ClampOutputEnableCalibrationOptionFromAIC(IOptionsContainer cal, string name,
            IEnumerable<string> wizardTypes, string usedELItemName, string comments = null)
            : base(cal, name, false, true, wizardTypes, new List<string> { usedELItemName }, ValueStringConverters.BooleanParser,
            null, 1, comments)
        {

        }

        #region overides
        protected override bool ReadFromModelCore(ref bool readin)
        {
            return ELGenericItem.GetClampOutputOn(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetClampOutputOn(UsedELItemNames.First(), Value);
        }
        #endregion
    }

    /// <summary>
    /// Range kept in the clamp_lower and clamp_upper fields of one item, with an optional allowance
    /// for reversed ranges.
    /// </summary>
    public class ClampOutputCalibrationOptionFromAIC : RangeTypeCalibrationOption
    {
        protected ClampOutputCalibrationOptionFromAIC(IOptionsContainer cal, string name, float lower, float upper,
            IEnumerable<string> wizardTypes, string usedELItemName, float resolution = 0.1f, string comments = null,
            bool allowReverseRange = false)
            : base(cal, name, lower, upper, wizardTypes, new List<string> { usedELItemName }, resolution, comments)
        {
            // Set after the base constructor; CheckValueInRange reads it on every call.
            AllowReverseRange = allowReverseRange;
        }

        public static ClampOutputCalibrationOptionFromAIC Create(IOptionsContainer cal, string name,
            IEnumerable<string> wizardTypes, string usedELItemName, float minValue, float maxValue,
            string sourceUnits, string displayUnits, bool unitLocked, float resolution, string comments, bool allowReverseRange = false)
        {
            var optionMetaInfo = SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            var retOption = new ClampOutputCalibrationOptionFromAIC(cal, name, optionMetaInfo.MinValue, optionMetaInfo.MaxValue,
                wizardTypes, usedELItemName, resolution, comments, allowReverseRange)
            {
                _sourceUnitID = optionMetaInfo.SourceUnitID,
                _displayUnitID = optionMetaInfo.DisplayUnitID,
                UnitLocked = optionMetaInfo.UnitLocked
            };
            return retOption;
        }

        public bool AllowReverseRange { get; private set; }

        #region overides
        public override int CheckValueInRange(Range testValue, out Range nearestValue)
        {
            // Same overall bounds as the base, but the helper is told whether Lower may exceed
            // Upper.
            return Range.CheckValueInRangeHelper(testValue, MinValue.Lower, MaxValue.Upper, Value, Resolution, out nearestValue, AllowReverseRange);
        }
        protected override bool ReadFromModelCore(ref Range readin)
        {
            float lower = 0;
            float higher = 0;
            // Both fields are read in one call; on failure readin is left as it was.
            if (!ELGenericItem.GetSingleValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.clamp_lower,
                ELStructFieldNames.clamp_upper), ref lower, ref higher))
            {
                return false;
            }
            readin.Lower = lower;
            readin.Upper = higher;
            return true;
        }
        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetSingleValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.clamp_lower,
                ELStructFieldNames.clamp_upper), Value.Lower, Value.Upper);
        }
        #endregion
    }
    /// <summary>
    /// Range kept in the input_min and input_max fields of one item.
    /// </summary>
    public class InputCalibrationOptionFromAIC : RangeTypeCalibrationOption
    {
        protected InputCalibrationOptionFromAIC(IOptionsContainer cal, string name, float lower, float upper,
            IEnumerable<string> wizardTypes, string usedELItemName, float resolution = 0.1f, string comments = null)
            : base(cal, name, lower, upper, wizardTypes, new List<string> { usedELItemName }, resolution, comments)
        {
        }

        public static InputCalibrationOptionFromAIC Create(IOptionsContainer cal, string name,
            IEnumerable<string> wizardTypes, string usedELItemName, float minValue, float maxValue,
            string sourceUnits, string displayUnits, bool unitLocked, float resolution, string comments)
        {
            var optionMetaInfo = SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            var retOption = new InputCalibrationOptionFromAIC(cal, name, optionMetaInfo.MinValue, optionMetaInfo.MaxValue,
                wizardTypes, usedELItemName, resolution, comments)
            {
                _sourceUnitID = optionMetaInfo.SourceUnitID,
                _displayUnitID = optionMetaInfo.DisplayUnitID,
                UnitLocked = optionMetaInfo.UnitLocked
            };
            return retOption;
        }

        #region overides
        protected override bool ReadFromModelCore(ref Range readin)
        {
            float lower = 0;
            float higher = 0;
            // Like the clamp reader: one call for both fields, and readin stays unchanged on
            // failure.
            if (!ELGenericItem.GetSingleValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.input_min,
                ELStructFieldNames.input_max), ref lower, ref higher))
            {
                return false;
            }
            readin.Lower = lower;
            readin.Upper = higher;
            return true;
        }
        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetSingleValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.input_min,
                ELStructFieldNames.input_max), Value.Lower, Value.Upper);
        }
        #endregion
    }
    /// <summary>
    /// One range written to both the clamp pair and the input pair of one item.
    /// </summary>
    public class ClampOutputAndInputCalibrationOptionFromAIC : RangeTypeCalibrationOption
    {
        protected ClampOutputAndInputCalibrationOptionFromAIC(IOptionsContainer cal, string name, float lower, float upper,
            IEnumerable<string> wizardTypes, string usedELItemName, float resolution = 0.1f, string comments = null)
            : base(cal, name, lower, upper, wizardTypes, new List<string> { usedELItemName }, resolution, comments)
        {
        }

        public static ClampOutputAndInputCalibrationOptionFromAIC Create(IOptionsContainer cal, string name,
            IEnumerable<string> wizardTypes, string usedELItemName, float minValue, float maxValue,
            string sourceUnits, string displayUnits, bool unitLocked, float resolution, string comments)
        {
            var optionMetaInfo = SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
            var retOption = new ClampOutputAndInputCalibrationOptionFromAIC(cal, name, optionMetaInfo.MinValue, optionMetaInfo.MaxValue,
                wizardTypes, usedELItemName, resolution, comments)
            {
                _sourceUnitID = optionMetaInfo.SourceUnitID,
                _displayUnitID = optionMetaInfo.DisplayUnitID,
                UnitLocked = optionMetaInfo.UnitLocked
            };
            return retOption;
        }
        #region overides
        protected override bool ReadFromModelCore(ref Range readin)
        {
            float lower = 0;
            float higher = 0;
            float inputLower = 0;
            float inputHigher = 0;
            // All four fields are read first, then the clamp and input ends must match exactly,
            // with no Resolution tolerance. For example, clamp (0, 10) with input (0, 10.5) fails.
            if (!ELGenericItem.GetSingleValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.clamp_lower, ELStructFieldNames.clamp_upper,
                ELStructFieldNames.input_min, ELStructFieldNames.input_max),
                ref lower, ref higher, ref inputLower, ref inputHigher))
            {
                return false;
            }
            if (inputLower != lower)
            {
                return false;
            }
            // Lower is stored before the upper pair is checked, so a mismatch in the upper pair
            // returns false with readin partly updated.
            readin.Lower = lower;
            if (inputHigher != higher)
            {
                return false;
            }
            readin.Upper = higher;
            return true;
        }
        protected override bool SaveToModelCore()
        {
            // Values pair with field names by position: clamp_lower and input_min get Lower, then
            // clamp_upper and input_max get Upper. This order differs from the read call, so both
            // lists must change together.
            return ELGenericItem.SetSingleValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.clamp_lower,
                ELStructFieldNames.input_min, ELStructFieldNames.clamp_upper,
                ELStructFieldNames.input_max), Value.Lower, Value.Lower, Value.Upper, Value.Upper);
        }
        #endregion
    }
    /// <summary>
    /// String chosen from a fixed list, kept in EL items as a byte source id and translated through
    /// the channel inputs mapping named by UsedChannelInputsMapping.
    /// </summary>
    public class StringSelectionCalibrationOptionFromNoOp : CalibrationOptionBase<string>, ITableSetup
    {
        internal StringSelectionCalibrationOptionFromNoOp(IOptionsContainer cal, string name,
            IEnumerable<string> setupWizardTypes, IEnumerable<string> usedELItemNames,
            string usedChannelInputsMapping, List<String> valueStringSelections, string wizardDefinition = null,
            string comments = null)
            : base(cal, name, valueStringSelections.First(), valueStringSelections.Last(), setupWizardTypes, usedELItemNames,
            ValueStringConverters.StringParser, null, 1, comments)
        {
            DataType = OptionDataType.StringAsEnum;
            ValueStringSelections = valueStringSelections;
            UsedChannelInputsMapping = usedChannelInputsMapping;
            WizardDefinition = wizardDefinition;
            WizardDatabaseType = null;
            TableDataValueOption = null;
            TableAxisValueOption = null;
            TableType = TableTypeForInputOutput.string_noop;
        }
        /// <summary>
        /// Key into ParentCalibration.ModelInfo.ChannelInputsDict that selects the id-to-string
        /// mapping used on read and save.
        /// </summary>
        public string UsedChannelInputsMapping { get; private set; }

        #region ITableSetup Members

        public string WizardDefinition { get; private set; }

        public string WizardDatabaseType { get; private set; }

        /// <summary>
        /// This option never names a table axis option.
        /// </summary>
        public string TableAxisOption { get { return string.Empty; } }

        public string TableDataValueOption { get; private set; }

        public string TableAxisValueOption { get; private set; }

        public TableTypeForInputOutput TableType { get; private set; }

        /// <summary>
        /// Only membership in ValueStringSelections counts, compared with the list's default string
        /// equality. Any other string returns -1 with the first selection as the nearest value.
        /// </summary>
        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            if (!ValueStringSelections.Contains(testValue))
            {
                nearestValue = ValueStringSelections[0];
                return -1;
            }
            nearestValue = testValue;
            return 0;
        }
        /// <summary>
        /// Reads the first item's value as a whole-number byte id. Every other listed item must
        /// hold the same id, and the id must map to a string.
        /// </summary>
        protected override bool ReadFromModelCore(ref string readin)
        {
            byte srcId = 0;
            float maskedWord = 0;
            bool isInit = false;
            if (!ELGenericItem.GetBothOutputAndInitialValue(UsedELItemNames.First(), AllowDifferentInitOut, UseInitialValue,
                ref maskedWord, ref isInit))
            {
                return false;
            }
            // The id is cast before the check, so a value such as 3.5 becomes 3 and then fails the
            // whole-number test.
            srcId = (byte)maskedWord;
            if (maskedWord != (byte)maskedWord)
            {
                //Not an exact integer;
                return false;
            }
            if (!AllowDifferentInitOut && (!isInit))
            {
                return false;
            }
            //If test and out have the same table id, just pass then.
            foreach (var item in UsedELItemNames.Where(s => !string.Equals(s, UsedELItemNames.First())))
            {
                byte tmpSrcId = 0;
                float tmpMaskedWord = 0;
                bool tmpIsInit = false;
                if (!ELGenericItem.GetBothOutputAndInitialValue(item, AllowDifferentInitOut, UseInitialValue,
                    ref tmpMaskedWord, ref tmpIsInit))
                {
                    return false;
                }
                tmpSrcId = (byte)tmpMaskedWord;
                if (tmpMaskedWord != (byte)tmpMaskedWord)
                {
                    //Not an exact integer;
                    return false;
                }
                if (!AllowDifferentInitOut && (!tmpIsInit))
                {
                    return false;
                }
                if (tmpSrcId != srcId)
                {
                    return false;
                }
            }
            // The id is mapped to its string by TryGetByFirst; an id missing from the mapping
            // fails the read.
            if (!ParentCalibration.ModelInfo.ChannelInputsDict[UsedChannelInputsMapping].TryGetByFirst(srcId, out readin))
            {
                return false;
            }
            return true;
        }


        protected override bool SaveToModelCore()
        {
            // The reverse lookup GetBySecond turns the selected string back into its source id.
            var sourceId = ParentCalibration.ModelInfo.ChannelInputsDict[UsedChannelInputsMapping].GetBySecond(Value);
            // The same id goes to each listed item as both test output and initial value; the
            // first failure stops the loop, and items written before it stay changed.
            foreach (var item in UsedELItemNames)
            {
                if (!ELGenericItem.SetBothTestOutputAndInitialValue(item, sourceId))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
    /// <summary>
    /// Adds wizard database type and table option names. Because it lists ITableSetup again, calls
    /// through the interface use the properties declared here, while a reference typed as the base
    /// class still sees the base's values.
    /// </summary>
    public class StringSelectionCalibrationOptionFromNonTableSensorSetup : StringSelectionCalibrationOptionFromNoOp, ITableSetup
    {
        internal StringSelectionCalibrationOptionFromNonTableSensorSetup(IOptionsContainer cal, string name,
            IEnumerable<string> setupWizardTypes, IEnumerable<string> usedELItemNames,
            string usedChannelInputsMapping, List<String> valueStringSelections, string wizardDefinition = null,
            string wizardDatabaseType = null, string tableDataOptionName = null, string tableAxisOptionName = null,
            string comments = null)
            : base(cal, name, setupWizardTypes, usedELItemNames, usedChannelInputsMapping, valueStringSelections, wizardDefinition,
            comments)
        {
            // These set this class's own properties; the base's same-named properties keep what
            // the base constructor set, such as null table names and string_noop.
            WizardDefinition = wizardDefinition;
            WizardDatabaseType = wizardDatabaseType;
            TableDataValueOption = tableDataOptionName;
            TableAxisValueOption = tableAxisOptionName;
            TableType = TableTypeForInputOutput.non_table_sensor_setup;
        }

        #region ITableSetup Members

        /// <summary>
        /// Hides the base property of the same name; the interface mapping for ITableSetup on this
        /// type picks up this one.
        /// </summary>
        public string WizardDefinition { get; private set; }

        public string WizardDatabaseType { get; private set; }

        public string TableAxisOption { get { return string.Empty; } }

        public string TableDataValueOption { get; private set; }

        public string TableAxisValueOption { get; private set; }

        /// <summary>
        /// Reports non_table_sensor_setup through the interface, while the hidden base property
        /// still holds string_noop.
        /// </summary>
        public TableTypeForInputOutput TableType { get; private set; }
        #endregion
    }
}
