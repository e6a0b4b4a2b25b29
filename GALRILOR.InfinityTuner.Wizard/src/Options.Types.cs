/*
 * Concrete calibration options that each bind one typed value to an EL item field or to
 * application settings. Each supplies the ReadFromModelCore and SaveToModelCore hooks that the
 * base ReadFromModel, SaveToModel and SetValue call. Enum and byte options pass the value through
 * a single byte field. The boolean option reads and writes an item's output and initial values
 * together. The cylinder count limits its value to a list of allowed counts instead of its min and
 * max.
 */
using System;
using System.Linq;
using GALRILOR.Metric;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// For an enum type, the base range check ignores MinValue and MaxValue. It accepts any defined
    /// member listed in ValueStringSelections, so these two bounds only set the starting and
    /// default value.
    /// </summary>
    public class AirTempCal : CalibrationOptionBase<ThermistorOutputTypes>
    {
        public const string NAME = "Air Temp Calibration [C]";

        public AirTempCal(IOptionsContainer cal)
            : base(cal, NAME, ThermistorOutputTypes.Resistance_Ohms, ThermistorOutputTypes.Nissan_MAF_Air_degC, new[] { SetupWizardTypes.AirTemp }, new[] { ELItemNames.AirTempCal },
                ValueStringConverters.EnumParser<ThermistorOutputTypes>, null)
        {
        }

        protected override bool ReadFromModelCore(ref ThermistorOutputTypes readin)
        {
            byte value = 0;
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames._output_type), ref value))
                return false;
            // The raw byte is cast without any check. An undefined number is caught afterwards by
            // ReadFromModel, which falls back to MinValue and sets NeedSaveToModel.
            readin = (ThermistorOutputTypes)value;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames._output_type),
                                              (byte) Value);
        }
    }

    /// <summary>
    /// With bounds of false and true, Comparer&lt;bool&gt; never places a value outside the range,
    /// so every bool passes the base range check.
    /// </summary>
    public class BooleanCalibrationOptionFromNoOp : CalibrationOptionBase<bool>
    {
        #region Constructors
        internal BooleanCalibrationOptionFromNoOp(
            IOptionsContainer cal,
            string name,
            string wizardType,
            string usedELItemName)
            : this(cal, name, new[] { wizardType }, usedELItemName)
        { }

        internal BooleanCalibrationOptionFromNoOp(
            IOptionsContainer cal,
            string name,
            System.Collections.Generic.IEnumerable<string> setupWizardTypes,
            string usedELItemName,
            string comments = null)
            : this(cal,
                    name,
                    setupWizardTypes,
                    usedELItemName,
                    ValueStringConverters.BooleanParser,
                    null,
                    comments)
        {
        }

        internal BooleanCalibrationOptionFromNoOp(
            IOptionsContainer cal,
            string name,
            System.Collections.Generic.IEnumerable<string> setupWizardTypes,
            string usedELItemName,
            Func<string, bool> stringToValueConverter,
            Func<bool, string> valueToStringConverter,
            string comments = null)
            : base(cal,
                    name,
                    false,
                    true,
                    setupWizardTypes,
                    new[] { usedELItemName },
                    stringToValueConverter,
                    valueToStringConverter,
                    comments: comments)
        { }
        #endregion

        protected override bool ReadFromModelCore(ref bool readin)
        {
            float initialOut = 0.0f;
            bool isValid = false;

            // read output value & initial value at the same time
            if (!ELGenericItem.GetBothOutputAndInitialValue(UsedELItemNames.First(),
                                                            AllowDifferentInitOut,
                                                            UseInitialValue,
                                                            ref initialOut,
                                                            ref isValid))
            {
                return false;
            }

            // Any non-zero float reads as true: for example 0.5 gives true, and only exactly 0
            // gives false.
            readin = initialOut != 0;
            // Unless output and initial values may differ, the read counts as successful only when
            // the item reported them as matching. A false return makes ReadFromModel set
            // NeedSaveToModel.
            return AllowDifferentInitOut ? true : isValid;
        }

        protected override bool SaveToModelCore()
        {
            // Writes 1 or 0 to both the test output and the initial value, which is the pair
            // ReadFromModelCore then expects to match.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), Value ? 1 : 0);
        }
    }

    public class KeyOffCommit : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Key Off Commit";
        /// <summary>
        /// The "ApplicationSettings" name only fills UsedELItemNames, because reads and writes go
        /// through ELApplicationSettings. Since the name is not "Engine Description", each Value
        /// set saves at once instead of marking a pending restart.
        /// </summary>
        public KeyOffCommit(IOptionsContainer cal)
            : base(cal, "Key Off Commit", "Tuning Preferences", "ApplicationSettings")
        { }


        protected override bool ReadFromModelCore(ref bool readin)
        {
            return ELApplicationSettings.GetKeyOffCommit(ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELApplicationSettings.SetKeyOffCommit(Value);
        }
    }

    // cylinder count option use CylinderCountConfig option's ELItemName and ELStructFieldName
    public class CylinderCount : CalibrationOptionBase<byte>
    {
        public const string NAME = "Number of Cylinders";
        #region Calibration Option Members implementation
        /// <summary>
        /// Sets DataType to ByteAsEnum after the base constructor runs. ByteAsEnum is not among
        /// SupportFuzzyValue's types, so MatchesValueString and ApplyValueString treat strings only
        /// as exact values.
        /// </summary>
        public CylinderCount(IOptionsContainer cal)
            : base(cal, NAME, (byte)1, (byte)12, new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.ByteParser, null, 1f)
        {
            // chosen from ValueStringSelections, so pages show it as a list
            DataType = OptionDataType.ByteAsEnum;
        }

        public override byte CalcValueIncreasedByResolution(byte value, int factor)
        {
            if (factor == 0)
            {
                return value;
            }
            else
            {
                // Steps by Resolution times factor: for example, value 4 with Resolution 1 and
                // factor 2 gives 6. When the result is assigned to Value, it is then screened by
                // CheckValueInRange.
                return (byte)(value + NumericConverter.ToByte(Resolution * factor));
            }
        }

        /// <summary>
        /// Only counts present in ValueStringSelections are valid, whatever MinValue and MaxValue
        /// say. Any other value maps to the first entry: with the list for 8 cylinders, 7 becomes 1
        /// and the method returns -1. The list must be assigned beforehand, because the base
        /// constructor leaves it null for byte options.
        /// </summary>
        public override int CheckValueInRange(byte testValue,out byte nearestValue)
        {
            if (ValueStringSelections.Contains(ValueToStringConverter(testValue)))
            {
                nearestValue = testValue;
                return 0;
            }
            nearestValue = StringToValueConverter(ValueStringSelections.First());
            return -1;
        }
        #endregion

        protected override bool ReadFromModelCore(ref byte readin)
        {
            // Active value:
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(),
                                                        ELStructFieldNames.num_cylinders),
                                           ref readin))
            {
                return false;
            }

            //Cyl value
            byte readin2 = 0;
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(),
                                                        ELStructFieldNames.num_cylinders),
                                           ref readin2))
            {
                return false;
            }
            // Both reads target the same num_cylinders field. The option reads as valid only when
            // the two reads return the same byte.
            return readin2 == readin;
        }
        protected override bool SaveToModelCore()
        {
            // Succeeds only if both writes succeed, and && skips the second write when the first
            // one fails.
            return (ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(),
                                              ELStructFieldNames.num_cylinders),
                                              Value)
                    &&
                    ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(),
                                                            ELStructFieldNames.num_cylinders),
                                               Value));
        }

        /// <summary>
        /// Builds the allowed counts up to a maximum, drawn from 1–6, 8, 10 and 12: for example, 10
        /// gives 1–6, 8 and 10. A maximum of 7, 9 or 11, or any value outside 1 to 12, throws
        /// ArgumentException.
        /// </summary>
        public static System.Collections.Generic.List<string> CalcValueStringSelections(byte maxCylinderCount)
        {
            switch (maxCylinderCount)
            {
                case 1:
                    return new System.Collections.Generic.List<string> { "1" };
                case 2:
                    return new System.Collections.Generic.List<string> { "1", "2" };
                case 3:
                    return new System.Collections.Generic.List<string> { "1", "2", "3" };
                case 4:
                    return new System.Collections.Generic.List<string> { "1", "2", "3", "4" };
                case 5:
                    return new System.Collections.Generic.List<string> { "1", "2", "3", "4", "5" };
                case 6:
                    return new System.Collections.Generic.List<string> { "1", "2", "3", "4", "5", "6" };
                case 8:
                    return new System.Collections.Generic.List<string> { "1", "2", "3", "4", "5", "6", "8" };
                case 10:
                    return new System.Collections.Generic.List<string> { "1", "2", "3", "4", "5", "6", "8", "10" };
                case 12:
                    return new System.Collections.Generic.List<string> { "1", "2", "3", "4", "5", "6", "8", "10", "12" };
                default:
                    throw new ArgumentException(string.Format("max cylinder count ({0}) is invalid", maxCylinderCount));
            }
        }
    }

    public class EngineCycleType : CalibrationOptionBase<EngineCycleTypes>
    {
        public const string NAME = "Engine Cycle Type";
        /// <summary>
        /// Stored as the enum's raw byte in the cycles field. An undefined byte read back falls to
        /// MinValue (TwoStroke) and is flagged for saving.
        /// </summary>
        public EngineCycleType(IOptionsContainer cal)
            : base(cal, NAME, EngineCycleTypes.TwoStroke, EngineCycleTypes.FourStroke, new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.EngineCycleTypesParser, ValueStringConverters.EngineCycleTypesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref EngineCycleTypes readin)
        {
            byte value = 0;
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.cycles), ref value))
                return false;
            readin = (EngineCycleTypes)value;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.cycles),
                                              (Byte)Value);
        }
    }
}
