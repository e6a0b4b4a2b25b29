using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// The value shown is the start plus the width. For example, a stored start of 10 with a width
    /// of 20 shows as 30.
    /// </summary>
    public class KnockWindowStart : CalibrationOptionBase<int>
    {
        public KnockWindowStart(byte cylinderNumber, IOptionsContainer cal)
            : base(cal, FormatName(cylinderNumber), 0, 720, new[] { SetupWizardTypes.KnockSetup }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.Int32Parser, null, 1f)
        {
            CylinderNumber = cylinderNumber;
        }

        public override int CalcValueIncreasedByResolution(int value, int factor)
        {
            if (factor == 0)
                return value;
            // Resolution times factor is converted to an integer step before it is added.
            return value + NumericConverter.ToInt32(Resolution * factor);
        }

        protected override bool ReadFromModelCore(ref int readin)
        {
            float[] array = null;
            if (false == ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_timings), ref array))
                return false;

            var windowStart = array[CylinderNumber];
            readin = (int)windowStart;
            // A stored value with a fractional part fails the read, because it cannot be shown as
            // an integer.
            if (windowStart != (int)windowStart)
                return false;

            // The width is read first so that its Value is current before it is added.
            var windowWidth = ParentCalibration.GetOptionAs<KnockWindowWidth>(KnockWindowWidth.FormatName(CylinderNumber));
            windowWidth.ReadFromModel();

            // The value that we see in the UI is really the sum of the window width and start.
            readin = readin + windowWidth.Value;

            return true;
        }

        protected override bool SaveToModelCore()
        {
            float[] array = null;
            if (false == ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_timings), ref array))
                return false;

            // The value that we see in the UI is really the sum of the window width and start.
            // To actually write that, we have to take the value from the UI and subtract the window width.
            // So, as a hack, we need to run over to the window width option to get that value.
            var windowWidth = ParentCalibration.GetOptionAs<KnockWindowWidth>(KnockWindowWidth.FormatName(CylinderNumber));
            // The sum is split back into its parts: a shown value of 30 with a width of 20 stores
            // 10. This relies on the width option's Value already being current.
            array[CylinderNumber] = (this.Value - windowWidth.Value);

            return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_timings), array);
        }

        // Cylinder number is 0-based
        public byte CylinderNumber { get; private set; }

        public static string FormatName(byte cylinderNumber)
        {
            return $"Cylinder {cylinderNumber + 1} Knock Window Start (degBTDC)";
        }
    }
}
