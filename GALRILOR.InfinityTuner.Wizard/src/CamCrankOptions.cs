using System;
using System.Linq;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard
{
	/// <summary>
	/// Maps each cam to the field holding its harness pin number.
	/// </summary>
	public static class CamHelper
	{
        /// <summary>
        /// Returns the corresponding struct field name used to contain the harness pin number for a given cam
        /// </summary>
        /// <param name="cam">Cam type.</param>
        /// <returns>Returns the corresponding struct field name used to contain the harness pin number for a given cam</returns>
		public static ELStructFieldNames GetELStructFieldName (Cams cam)
		{
            switch (cam)
            {
                case Cams.Cam1:
                    return ELStructFieldNames.cam0;
                case Cams.Cam2:
                    return ELStructFieldNames.cam1;
                case Cams.Cam3:
                    return ELStructFieldNames.cam2;
                case Cams.Cam4:
                    return ELStructFieldNames.cam3;
                default:
                    // Only Cam1 to Cam4 are mapped. Any other value throws.
                    throw new NotImplementedException(cam.ToString());
            }
		}
	}

    public class CrankHarnessPin : CalibrationOptionBase<string>
    {
#region Constructor and destructor

        public const string NAME = "Crank Harness Pin";

#endregion

        public CrankHarnessPin(IOptionsContainer cal)
            : base(cal, NAME, string.Empty, string.Empty, new[] { SetupWizardTypes.CamCrank }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.StringParser)
        {
            DataType = OptionDataType.StringAsEnum;
            ValueStringSelections = cal.ModelInfo.CamCrankPinNameNumberDict.FirstValues.ToList();
        }

        /// <summary>
        /// Checks whether the value is within the acceptable range, if not it creates a nearest value.
        /// </summary>
        /// <param name="testValue">Test value.</param>
        /// <param name="nearestValue">The nearest value within range, same as <paramref name="testValue"/> if in range.</param>
        /// <returns>Returns 0 only when the value is in range, -1 when out of range.</returns>
        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            // Null or empty selections fall back to the first entry.
            if (string.IsNullOrEmpty(testValue) || !ValueStringSelections.Contains(testValue))
            {
                nearestValue = ValueStringSelections.First();
                return -1;
            }

            nearestValue = testValue;
            return 0;
        }
        /// <summary>
        /// Tries to read the data from the model without the ordinary checks done in <see cref="MatchByteValueInCollectionCalibrationOption.ReadFromModel"/>, unlike other calibration options.
        /// </summary>
        /// <param name="readin">Non-null value of what could be read if successful.</param>
        /// <returns>Returns True only if the read succeeds.</returns>
        protected override bool ReadFromModelCore(ref string readin)
        {
            var index = (byte)0;
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.harness_pin_number),
                                            ref index))
            {
                return false;
            }
            // A pin number with no name in the dictionary fails the read.
            if (!ParentCalibration.ModelInfo.CamCrankPinNameNumberDict.TryGetBySecond(index, out readin))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Tries to save the data to the model without the ordinary checks done in <see cref="MatchByteValueInCollectionCalibrationOption.SaveToModel"/>, unlike other calibration options.
        /// </summary>
        /// <returns>Returns True if the save is successful.</returns>
        protected override bool SaveToModelCore()
        {
            // The value must exist as a pin name. It is saved as its number in the trigger
            // harness-pin field.
            var index = ParentCalibration.ModelInfo.CamCrankPinNameNumberDict.GetByFirst(Value);
            return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.harness_pin_number), index);
        }
    }

    public class CrankNoiseCancellation : ByteTypeCalibrationOption
    {
#region Constructor and destructor

        public const string NAME = "Crank Noise Cancellation";

        /// <summary>
        /// Full byte range 0 to 255 is allowed.
        /// </summary>
        public CrankNoiseCancellation(IOptionsContainer cal)
            : base(cal, "Crank Noise Cancellation", 0, 255, new[] {"Cam/Crank"}, "Engine Description", 1f, null)
        {
        }

#endregion

        protected override bool ReadFromModelCore(ref byte readin)
        {
            return ELGenericItem.GetByteValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.noise_cancellation),
                ref readin);
        }
        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetByteValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.noise_cancellation),
                Value);
        }
    }

    public class CrankTeethCount : ByteTypeCalibrationOption
    {
#region Constructor and destructor

        public const string NAME = "Crank Teeth Count";

        /// <summary>
        /// The range starts at 1, so a wheel is never set to zero teeth.
        /// </summary>
        public CrankTeethCount(IOptionsContainer cal)
            : base(cal, "Crank Teeth Count", 1, 180, new[] { "Cam/Crank" }, "Engine Description", 1f, null)
        {
        }

#endregion

        protected override bool ReadFromModelCore(ref byte readin)
        {
            return ELGenericItem.GetByteValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.number_of_teeth),
                ref readin);
        }
        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetByteValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.number_of_teeth),
                Value);
        }
    }

    public class CrankEdgeTriggerType : CalibrationOptionBase<EdgeTriggerTypes>
    {
#region Constructor and destructor

        public const string NAME = "Crank Edge Trigger Type";

#endregion


        public CrankEdgeTriggerType(IOptionsContainer cal)
            : base(cal, NAME, EdgeTriggerTypes.RisingEdge, EdgeTriggerTypes.RisingAndFallingEdges, new[] { SetupWizardTypes.CamCrank }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.EdgeTriggerTypesParser, ValueStringConverters.EdgeTriggerTypesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref EdgeTriggerTypes readin)
        {
            byte value = 0;
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.edge_trigger), ref value))
                return false;
            readin = (EdgeTriggerTypes)value;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            // The enum is cast to a byte, so its values must fit in 0 to 255.
            return ELGenericItem.SetByteValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.crank, ELStructFieldNames.edge_trigger),
                (byte)Value);
        }
    }

    public class CamHarnessPin : CalibrationOptionBase<string>
    {
#region Constructor and destructor

        public const string NAME_CAM1 = "Cam 1 Harness Pin";
        public const string NAME_CAM2 = "Cam 2 Harness Pin";
        public const string NAME_CAM3 = "Cam 3 Harness Pin";
        public const string NAME_CAM4 = "Cam 4 Harness Pin";

#endregion

        public CamHarnessPin(Cams cam, IOptionsContainer cal)
            : base(cal, FormatName(cam), string.Empty, string.Empty, new[] { SetupWizardTypes.CamCrank }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.StringParser)
        {
            ELStructFieldName = CamHelper.GetELStructFieldName(cam);
            DataType = OptionDataType.StringAsEnum;
            ValueStringSelections = cal.ModelInfo.CamCrankPinNameNumberDict.FirstValues.ToList();
        }

        /// <summary>
        /// Checks whether the value is within the acceptable range, if not it creates a nearest value.
        /// </summary>
        /// <param name="testValue">Test value.</param>
        /// <param name="nearestValue">The nearest value within range, same as <paramref name="testValue"/> if in range.</param>
        /// <returns>Returns 0 only when the value is in range, -1 when out of range.</returns>
        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            if (string.IsNullOrEmpty(testValue) || !ValueStringSelections.Contains(testValue))
            {
                nearestValue = ValueStringSelections.First();
                return -1;
            }

            nearestValue = testValue;
            return 0;
        }
        /// <summary>
        /// Tries to read the data from the model without the ordinary checks done in <see cref="MatchByteValueInCollectionCalibrationOption.ReadFromModel"/>, unlike other calibration options.
        /// </summary>
        /// <param name="readin">Non-null value of what could be read if successful.</param>
        /// <returns>Returns True only if the read succeeds.</returns>
        protected override bool ReadFromModelCore(ref string readin)
        {
            var index = (byte)0;
            // The field is picked per cam by ELStructFieldName, which stays at its default unless
            // it is set elsewhere.
            if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.harness_pin_number),
                                            ref index))
            {
                return false;
            }
            if (!ParentCalibration.ModelInfo.CamCrankPinNameNumberDict.TryGetBySecond(index, out readin))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Tries to save the data to the model without the ordinary checks done in <see cref="MatchByteValueInCollectionCalibrationOption.SaveToModel"/>, unlike other calibration options.
        /// </summary>
        /// <returns>Returns True if the save is successful.</returns>
        protected override bool SaveToModelCore()
        {
            var index = ParentCalibration.ModelInfo.CamCrankPinNameNumberDict.GetByFirst(Value);
            return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.harness_pin_number), index);
        }

        /// <summary>
        /// Gives the option name used for each cam. Unknown cams throw.
        /// </summary>
        public static string FormatName(Cams cam)
        {
            switch (cam)
            {
                case Cams.Cam1:
                    return NAME_CAM1;
                case Cams.Cam2:
                    return NAME_CAM2;
                case Cams.Cam3:
                    return NAME_CAM3;
                case Cams.Cam4:
                    return NAME_CAM4;
                default:
                    throw new NotImplementedException(cam.ToString());
            }
        }

        private ELStructFieldNames ELStructFieldName { get; set; }
    }
}
