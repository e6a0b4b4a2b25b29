using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Calibration option class for Trigger Offset
    /// </summary>
    public class TrigOffset : SingleCalibrationOptionFromNoOp
    {
        /// <summary>
        /// Name of Trigger Offset calibration option
        /// </summary>
        public const string NAME = "Trig Offset [degBTDC]";

        /// <summary>
        /// Small change in Value when IncreaseSmall is invoked, or when DecreaseSmall is invoked.
        /// </summary>
        private static readonly decimal SMALL_CHANGE = 0.5M;

        /// <summary>
        /// Large change in value when IncreaseLarge is invoked, or when DecreaseLarge is invoked.
        /// </summary>
        private static readonly decimal LARGE_CHANGE = 5;

        public const string PropertyName_CanIncreaseSmall = "CanIncreaseSmall";
        public const string PropertyName_CanIncreaseLarge = "CanIncreaseLarge";
        public const string PropertyName_CanDecreaseSmall = "CanDecreaseSmall";
        public const string PropertyName_CanDecreaseLarge = "CanDecreaseLarge";
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cal"></param>
        public TrigOffset(IOptionsContainer cal)
            : base(cal, NAME, 0, (float)719, "Ignition Sync", "TrigOffset [degBTDC]")
        {
            // Steps of 0.5 within the 0 to 719 range passed to the base.
            this.Resolution = 0.5F;
        }

        public override int CheckValueInRange(float testValue, out float nearestValue)
        {
            // A nonzero result from the base range check is returned unchanged.
            int b = base.CheckValueInRange(testValue, out nearestValue);
            if (b != 0)
            {
                return b;
            }
            // Scaled by 10, a valid value is a whole multiple of 5, which means a multiple of 0.5.
            // E.g. 12.5 gives 125 and passes; 12.3 gives 123 and fails, and nearestValue becomes
            // 12 by integer division.
            float val = NumericConverter.ToSingle(testValue * 10);
            bool isValid = ((int)val) - val == 0;
            if (isValid)
            {
                isValid = ((int)val) % 5 == 0;
            }
            if (isValid)
            {
                nearestValue = NumericConverter.ToSingle((int)val / (float)10);
            }
            else
            {
                nearestValue = NumericConverter.ToSingle((double)((int)val / 10));
            }
            return isValid ? 0 : -1;
        }

        protected override void OnAfterValueChanged(bool saveToModel)
        {
            // Each Can* property depends on Value, so all four are raised after every change.
            base.InvokePropertyChanged(PropertyName_CanIncreaseSmall);
            base.InvokePropertyChanged(PropertyName_CanIncreaseLarge);
            base.InvokePropertyChanged(PropertyName_CanDecreaseSmall);
            base.InvokePropertyChanged(PropertyName_CanDecreaseLarge);
        }

        public bool CanIncreaseSmall { get { return IsValueValid(NumericConverter.ToSingle(Convert.ToDecimal(this.Value) + SMALL_CHANGE)); } }
        public bool CanIncreaseLarge { get { return IsValueValid(NumericConverter.ToSingle(Convert.ToDecimal(this.Value) + LARGE_CHANGE)); } }
        public bool CanDecreaseSmall
        {
            get 
            {
                // Going below zero is allowed because DecreaseSmall wraps into the previous tooth
                // instead of going negative.
                if (NumericConverter.ToSingle(Convert.ToDecimal(this.Value) - SMALL_CHANGE) < 0)
                {
                    return true;
                }
                return IsValueValid(NumericConverter.ToSingle(Convert.ToDecimal(this.Value) - SMALL_CHANGE)); 
            }
        }
        public bool CanDecreaseLarge
        {
            get
            {
                if (NumericConverter.ToSingle(Convert.ToDecimal(this.Value) - LARGE_CHANGE) < 0)
                {
                    return true;
                }
                return IsValueValid(NumericConverter.ToSingle(Convert.ToDecimal(this.Value) - LARGE_CHANGE));
            }
        }

        /// <summary>
        /// Increases Trigger Offset by a small amount (0.5) and updates Value accordingly
        /// </summary>
        public void IncreaseSmall()
        {
            // The offset stays within one tooth spacing. Past it, whole teeth carry into Cam Sync
            // Adjustment and the offset keeps the remainder. E.g. 36 teeth give 10 degrees: going
            // from 10 to 10.5 adds 1 to cam sync and leaves 0.5. When cam sync reaches twice the
            // tooth count, 72 here, it wraps to 0.
            this.Value = NumericConverter.ToSingle(Convert.ToDecimal(this.Value) + SMALL_CHANGE);
            Calibration cal = WizardManager.GetInstance().Calibration;
            ICalibrationOptionBase option = cal.GetOption("Crank Teeth Count");
            // Integer division: 36 teeth give 10 and 7 teeth give 51. A tooth count of 0 throws
            // DivideByZeroException.
            int degreesBtwnEachTooth = 360 / Convert.ToInt32(option.ValueString);
            if (this.Value > degreesBtwnEachTooth)
            {
                cal.GetOption(CamSyncAdjust.NAME).ValueString = Convert.ToString(Convert.ToInt32(cal.GetOption(CamSyncAdjust.NAME).ValueString) + (Math.Floor(Convert.ToDouble(cal.GetOption(TrigOffset.NAME).ValueString) / degreesBtwnEachTooth)));
                if (cal.GetOption(CamSyncAdjust.NAME).ValueString == Convert.ToString(Convert.ToDecimal(cal.GetOption("Crank Teeth Count").ValueString) * 2))
                {
                    cal.GetOption(CamSyncAdjust.NAME).ValueString = "0";
                }
                this.Value = NumericConverter.ToSingle(Convert.ToDouble(cal.GetOption(TrigOffset.NAME).ValueString) % degreesBtwnEachTooth);
            }
        }

        /// <summary>
        /// Increases Trigger Offset by a large amount (5) and updates Value accordingly
        /// </summary>
        public void IncreaseLarge()
        {
            this.Value = NumericConverter.ToSingle(Convert.ToDecimal(this.Value) + LARGE_CHANGE);
            Calibration cal = WizardManager.GetInstance().Calibration;
            ICalibrationOptionBase option = cal.GetOption("Crank Teeth Count");
            int degreesBtwnEachTooth = 360 / Convert.ToInt32(option.ValueString);
            // A value equal to the spacing does not carry; only a strictly greater one does. E.g.
            // 9 plus 5 with 10-degree spacing gives 14, which carries 1 and leaves 4.
            if (this.Value > degreesBtwnEachTooth)
            {
                cal.GetOption(CamSyncAdjust.NAME).ValueString = Convert.ToString(Convert.ToInt32(cal.GetOption(CamSyncAdjust.NAME).ValueString) + (Math.Floor(Convert.ToDouble(cal.GetOption(TrigOffset.NAME).ValueString) / degreesBtwnEachTooth)));
                if (cal.GetOption(CamSyncAdjust.NAME).ValueString == Convert.ToString(Convert.ToDecimal(cal.GetOption("Crank Teeth Count").ValueString) * 2))
                {
                    cal.GetOption(CamSyncAdjust.NAME).ValueString = "0";
                }
                this.Value = NumericConverter.ToSingle(Convert.ToDouble(cal.GetOption(TrigOffset.NAME).ValueString) % degreesBtwnEachTooth);
            }
        }

        /// <summary>
        /// Decreases Trigger Offset by a small amount (0.5) and updates Value accordingly
        /// </summary>
        public void DecreaseSmall()
        {
            Calibration cal = WizardManager.GetInstance().Calibration;
            ICalibrationOptionBase option = cal.GetOption("Crank Teeth Count");
            int degreesBtwnEachTooth = 360 / Convert.ToInt32(option.ValueString);
            // At exactly 0 the offset wraps to the full spacing less the step and one is borrowed from cam sync.
            // A cam sync of 0 first becomes twice the tooth count. E.g. with 36 teeth, offset 0
            // and cam 0 become offset 9.5 and cam 71.
            if (NumericConverter.ToSingle((Convert.ToDecimal(this.Value))) == 0)
            {
                this.Value = NumericConverter.ToSingle(degreesBtwnEachTooth - SMALL_CHANGE);
                if (cal.GetOption(CamSyncAdjust.NAME).ValueString == "0")
                {
                    cal.GetOption(CamSyncAdjust.NAME).ValueString = Convert.ToString(Convert.ToDecimal(cal.GetOption("Crank Teeth Count").ValueString) * 2);
                }
                cal.GetOption(CamSyncAdjust.NAME).ValueString = Convert.ToString(Convert.ToInt32(cal.GetOption(CamSyncAdjust.NAME).ValueString) - 1);
                return;
            }
            this.Value = NumericConverter.ToSingle(Convert.ToDecimal(this.Value) - SMALL_CHANGE);
        }

        /// <summary>
        /// Decreases Trigger Offset by a large amount (5) and updates Value accordingly
        /// </summary>
        public void DecreaseLarge()
        {
            Calibration cal = WizardManager.GetInstance().Calibration;
            ICalibrationOptionBase option = cal.GetOption("Crank Teeth Count");
            int degreesBtwnEachTooth = 360 / Convert.ToInt32(option.ValueString);
            // Below 5 the offset wraps into the previous tooth and one is borrowed from cam sync. E.g.
            // offset 3 with 10-degree spacing becomes 8.
            if (NumericConverter.ToSingle(Convert.ToDecimal(this.Value)) < 5)
            {
                this.Value = NumericConverter.ToSingle(degreesBtwnEachTooth + Convert.ToDecimal(this.Value) - LARGE_CHANGE);
                if (cal.GetOption(CamSyncAdjust.NAME).ValueString == "0")
                {
                    cal.GetOption(CamSyncAdjust.NAME).ValueString = Convert.ToString(Convert.ToDecimal(cal.GetOption("Crank Teeth Count").ValueString) * 2);
                }
                cal.GetOption(CamSyncAdjust.NAME).ValueString = Convert.ToString(Convert.ToInt32(cal.GetOption(CamSyncAdjust.NAME).ValueString) - 1);
                return;
            }
            this.Value = NumericConverter.ToSingle(Convert.ToDecimal(this.Value) - LARGE_CHANGE);
        }
    }
}
