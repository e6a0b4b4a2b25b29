using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Stored per cylinder in its own array, separate from the start. The start option shows the
    /// sum of the two.
    /// </summary>
    public class KnockWindowWidth : CalibrationOptionBase<int>
    {
        public KnockWindowWidth(byte cylinderNumber, IOptionsContainer cal)
            : base(cal, FormatName(cylinderNumber), 0, 720, new[] { SetupWizardTypes.KnockSetup }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.Int32Parser, null, 1f)
        {
            CylinderNumber = cylinderNumber;
        }

        public override int CalcValueIncreasedByResolution(int value, int factor)
        {
            if (factor == 0) return value;
            return value + NumericConverter.ToInt32(Resolution*factor);
        }

        protected override bool ReadFromModelCore(ref int readin)
        {
            float[] array = null;
            if (!ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_widths), ref array))
                return false;

            var windowWidth = array[CylinderNumber];
            readin = (int) windowWidth;
            // A stored value with a fractional part fails the read, because it cannot be shown as
            // an integer.
            if (windowWidth != (int) windowWidth)
                return false;

            return true;
        }

        protected override bool SaveToModelCore()
        {
            float[] array = null;
            if (!ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_widths), ref array))
                return false;

            array[CylinderNumber] = this.Value;

            return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_widths), array);
        }

        /// <summary>
        /// Changing the width changes the start that must be stored, so the start is flagged for
        /// saving as well.
        /// </summary>
        protected override void OnAfterValueChanged(bool saveToModel)
        {
            // When this value is saved we need to ensure that it's related sibling option is flagged for save.
            // Because the knock window width is added to the start, we need to resave the window start value as well.
            if (IsReadingFromModel == false)
            {
                // Get the window start
                var windowStart = ParentCalibration.GetOptionAs<KnockWindowStart>(KnockWindowStart.FormatName(CylinderNumber));

                // Mark it for resaving
                windowStart.SaveToModelWithRestartPending = true;
            }
        }

        // Cylinder number is 0-based
        public byte CylinderNumber { get; private set; }

        public static string FormatName(byte cylinderNumber)
        {
            return $"Cylinder {cylinderNumber + 1} Knock Window Width (degBTDC)";
        }
    }
}
